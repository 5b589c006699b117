/*
 * Bobs the object up and down by range: it eases toward a target, and once within 1 unit of it,
 * flag alternates and sets the next target range units the other way.
 */
using UnityEngine;

public class MoveUpAndDown : MonoBehaviour
{
    public float range;
    int flag;
    Vector3 target;
    // Start is called before the first frame update
    void Start()
    {
        target = transform.position + Vector3.up * range;
    }

    // Update is called once per frame
    void Update()
    {
        // The new target is measured from where the object stopped, not from its start, so each
        // leg spans range units from that point.
        if (Vector3.Distance(transform.position, target) < 1f) {
            if (flag == 0)
            {
                flag = 1;
                target = transform.position - Vector3.up * range;
            }
            else
            {
                flag = 0;
                target = transform.position + Vector3.up * range;
            }
        }
        transform.position = Vector3.Lerp(transform.position,target, Time.deltaTime*10);
    }
}
