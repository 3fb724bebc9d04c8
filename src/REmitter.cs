using UnityEngine;
using System.Collections;

/// <summary>
/// Плавно включает и выключает систему частиц
/// </summary>
public class REmitter : MonoBehaviour
{
    private ParticleSystem pS;
    private bool isReady;

    /// <summary>
    /// На сколько секунд минимально будет включаться/выключаться
    /// </summary>
    public int minSec = 1;
    
    /// <summary>
    /// На сколько секунд максимум будет включаться/выключаться
    /// </summary>
    public int maxSec = 12;
       
    void Start()
    {
        pS = GetComponent<ParticleSystem>();
        StartCoroutine(Timer());
        // Holder polls every 1.5 s and starts a cycle only after both waits finish, so cycles
        // never overlap.
        InvokeRepeating("Holder",0f,1.5f);
    }

    IEnumerator Timer()
    {
        isReady = false;
        pS.Play(true);
        // Integer Random.Range excludes maxSec, so each phase lasts minSec to maxSec - 1 whole
        // seconds.
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        pS.Stop(true);
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        isReady = true;
    }

    void Holder()
    {
        if (isReady)
            StartCoroutine(Timer());
    }
}
