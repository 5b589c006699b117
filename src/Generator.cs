/*
 * Spawns a random enemy at this object's position on a timer whose range shrinks over time. When
 * canGenearteNewGenrator is set, it also drops a gift box every 30 to 60 s. Once spawning has sped
 * up fully, it adds extra generators at the generatorpos slots. UpdateLevel first runs after 2 s,
 * then every 10 to 14 s, because Random.Range with ints excludes 15; each run calls ReduceTime.
 */
using UnityEngine;

public class Generator : MonoBehaviour
{
    public GameObject[] enemies;
    int counts;
    public Transform[] generatorpos;
    public bool canGenearteNewGenrator;
    public GameObject generatorGameobject;
    public GameObject giftBox;
    float minTime = 1f;
    float maxTime = 5f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("NewEnemy", Random.Range(minTime, maxTime));
        Invoke("UpdateLevel", 2f);
        if (canGenearteNewGenrator) {
            Invoke("Gift", Random.Range(30f,60f));
        }
    }

    private void NewEnemy(){

        Instantiate(enemies[Random.Range(0,enemies.Length)], transform.position, Quaternion.identity);
        Invoke("NewEnemy", Random.Range(minTime,maxTime));
    }

    private void ReduceTime() {
        if (minTime > 0.8f) {
            minTime = minTime - 0.1f;
        }
        // maxTime falls 5→4→3→2 over the first three level-ups. From the fourth on, each level-up
        // places one new generator at the next generatorpos slot, until every slot is used.
        if (maxTime > 2f)
        {
            maxTime = maxTime-1;
        }
        else
        {
            if (canGenearteNewGenrator && counts <= generatorpos.Length-1)
            {
                Instantiate(generatorGameobject, generatorpos[counts]);
                counts++;
            }
        }
    }
    private void Gift() {
        Instantiate(giftBox, transform.position, Quaternion.identity);
        Invoke("Gift", Random.Range(30f, 60f));
    }

    private void UpdateLevel() {
        ReduceTime();
        Invoke("UpdateLevel", Random.Range(10, 15));
    }
}
