/*
 * Attaches an Enemy component whose Start and Update run no code.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
