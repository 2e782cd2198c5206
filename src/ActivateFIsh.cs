/*
 * Keeps this object's children hidden until a Player-tagged collider is inside its trigger. It
 * shows them and starts any spline movers while the player is inside, and hides them again on
 * exit; a hide also runs five seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateFIsh : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Hides the children five seconds after start, even if they were shown by an earlier
        // trigger entry.
        StartCoroutine(hide(5));
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            ShowAll();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            HideAll();
        }
    }
    private void HideAll()
    {
        int count = transform.childCount;

        for (int i = 0; i < count; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    private void ShowAll()
    {
        int count = transform.childCount;
        for (int i = 0; i < count; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);     
            SWS.splineMove spm= transform.GetChild(i).gameObject.GetComponent<SWS.splineMove>();
            if (spm != null)
            {
                // Children without a splineMove component are only shown; nothing is moved.
                spm.StartMove();
            }
        }
    }
    IEnumerator hide(float delay)
    {
        yield return new WaitForSeconds(delay);
        HideAll();
    }
}
