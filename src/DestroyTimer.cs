using UnityEngine;

/// <summary>
/// Destroys its object after a set number of seconds.
/// </summary>
public class DestroyTimer : MonoBehaviour
{
    public float time = 2f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("destroy",time);
    }

    void destroy() {
        Destroy(gameObject);
    }

}
