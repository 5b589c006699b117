/*
 * Plays a randomly chosen clip from audios, then picks and plays again every 44 seconds by
 * re-invoking Start.
 */
using UnityEngine;

public class LoopingMusicChoose : MonoBehaviour
{
    public AudioClip[] audios;
    void Start()
    {
        gameObject.GetComponent<AudioSource>().clip = audios[Random.Range(0,audios.Length)];
        gameObject.GetComponent<AudioSource>().Play();
        Invoke("Start", 44f);
    }
}
