/*
 * After a 1.5-second scaled-time delay, stops the GameHandler X-ray's sprite animation, shows the
 * skeleton sprite in its place and enables the X-ray machine's collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XrayNoise : MonoBehaviour
{
    GameHandler gh;

    // Use this for initialization
    void Start()
    {
        gh = GameHandler._instance;
        StartCoroutine(xrayNoiseDelay());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator xrayNoiseDelay()
    {
        // With timeScale at 0, this wait stalls.
        yield return new WaitForSeconds(1.5f);
        gh.Xray.GetComponent<SpriteAnimation>().enabled = false;
        gh.Xray.GetComponent<UnityEngine.UI.Image>().sprite = gh.skeleton;
        gh.XrayMachine.GetComponent<BoxCollider2D>().enabled = true;
    }
}
