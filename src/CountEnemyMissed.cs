using UnityEngine;

/// <summary>
/// Counts the enemies that get past the player and reach the left edge.
/// </summary>
public class CountEnemyMissed : MonoBehaviour
{
    public int enemyMissed;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "enemy")
        {
            enemyMissed++;
        }
    }
}
