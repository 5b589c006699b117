/*
 * Fires missiles from shootPosition on a timer that reschedules itself. The first shot comes after
 * 2 to 3 s and later ones every 0.3 to 1 s, each shifted up or down by up to 2 units.
 */
using UnityEngine;

public class EnemyShoot : MonoBehaviour
{
    public GameObject missile;
    public Transform shootPosition;
    public GameObject shootGas;
    SkateBoard skateBoard;
    float minTime = 0.3f;
    float maxTime = 1f;
    void Start()
    {
        Invoke("Shoot", Random.Range(2f, 3f));
    }

    private void Shoot()
    {
        Instantiate(missile, shootPosition.position + Vector3.up * Random.Range(-2f,2f), shootPosition.rotation);
        // Deactivating and then reactivating shootGas re-runs its enable logic, so its effect
        // restarts with each shot.
        shootGas.gameObject.active = false;
        shootGas.gameObject.active = true;
        Invoke("Shoot", Random.Range(minTime,maxTime));
    }
}
