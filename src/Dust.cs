using UnityEngine;
using System.Collections;

/// <summary>
/// Emits both particle systems for three seconds each time a trigger collider enters.
/// </summary>
public class Dust : MonoBehaviour
{
    public ParticleEmitter leaf;

    IEnumerator DustShow()
    {
        GetComponent<ParticleEmitter>().emit = true;
        leaf.emit = true;
        yield return new WaitForSeconds(3);
        GetComponent<ParticleEmitter>().emit = false;
        leaf.emit = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Started by name, so a later entry stops the running burst and gets its full three
        // seconds.
        StopCoroutine("DustShow");
        StartCoroutine("DustShow");
    }
}
