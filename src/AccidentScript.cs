/*
 * When a collider tagged Player enters the trigger, plays the "Strike" animation and a hit sound,
 * then deactivates this object after a wait as long as that clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AccidentScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            gameObject.GetComponent<Animation>().Play("Strike");
            SoundManager.PlayHumenHit();
            StartCoroutine(HideObject(gameObject.GetComponent<Animation>()["Strike"].length));
        }
    }
    IEnumerator HideObject(float delay)
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
