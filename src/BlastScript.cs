/*
 * Waits one second, spawns the missile prefab at (0, 10, 0), then destroys its own object.
 */
using UnityEngine;

public class BlastScript : MonoBehaviour {
    public GameObject missile;
	void Start () {
        Invoke("StartMissile", 1);		
	}
	
	void StartMissile()
    {
        Instantiate(missile, new Vector3(0, 10, 0), Quaternion.identity);
        Destroy(gameObject);
    }
}
