/*
 * Invokes inspector-set UnityEvents after their delays. Enable fires on every enable, OnStart once
 * after Start, Trigger when a 3D collider with the matching tag enters, and Disable immediately on
 * disable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class TriggerEvents : MonoBehaviour
{


    public string Tag = "Player";

    public float EnableTime;
    public UnityEvent Enable;

    public float StartTime;
    public UnityEvent OnStart;

    public float TriggerTime;
    public UnityEvent Trigger;

    public UnityEvent Disable;

    void OnEnable()
    {
        // The listener is added again on each enable; the empty listener does nothing.
        Enable.AddListener(empty);
        StartCoroutine(Enablewait());
    }

    IEnumerator Enablewait()
    {
        yield return new WaitForSeconds(EnableTime);
        Enable.Invoke();
    }

    void Start()
    {
         
        OnStart.AddListener(empty);
        Trigger.AddListener(empty);
        Disable.AddListener(empty);
        StartCoroutine(Startwait());
    }
    IEnumerator Startwait()
    {
        yield return new WaitForSeconds(StartTime);
        OnStart.Invoke();
    }

    /// <summary>
    /// Each matching entry starts its own delayed Trigger.
    /// </summary>
    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == Tag)
        {
            
            StartCoroutine(Triggerwait());

        }
    }

    IEnumerator Triggerwait()
    {
        yield return new WaitForSeconds(TriggerTime);
        Trigger.Invoke();

    }

    void OnDisable()
    {
        Disable.Invoke();
    }
    void empty()
    {

    }
}
