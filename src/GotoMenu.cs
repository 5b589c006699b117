using UnityEngine;

/// <summary>
/// Loads the named scene after a delay, for example after a splash screen.
/// </summary>
public class GotoMenu : MonoBehaviour
{
    public float time;
    public string name;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("GotoApplication", time);
    }

    private void GotoApplication()
    {
        Application.LoadLevel(name);
    }
}
