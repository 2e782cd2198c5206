/*
 * Runs a level's checkpoints, which are this object's children. Awake hides them all, records
 * their count as the remaining total, and shows the first one. Each NextPoint call shows the next
 * child and points the arrow at it. The call after the last child has been shown disables the
 * camera script and raises GameComplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelHAndlerScript : MonoBehaviour
{
    public delegate void nextpoint();
    public static nextpoint NextPoint;
    /// <summary>
    /// Static, so it is shared by every instance; Awake resets it to 0.
    /// </summary>
    private static int currentIndex;
    public Transform target;
    public Transform Arrow;
    public RCC_Camera RCC_Cam_Script;
    private void OnEnable()
    {
        NextPoint += ActivatePoint;
       
    }
    private void OnDisable()
    {
        NextPoint -= ActivatePoint;
    }
    void Awake()
    {
        HideAll();
        currentIndex = 0;
        ActivatePoint();
    }

    // Update is called once per frame
    void Update()
    {
        // Arrow
        if (target != null)
        {
            // Vector3.down is passed as the up direction for the arrow's rotation.
            Arrow.LookAt(target,Vector3.down);
        }

    }

       private void HideAll()
    {
        int count = gameObject.transform.childCount;
        GameConstants.totalCheckPoints = count;

        for (int i = 0; i < count; i++)
        {
           gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    private void ActivatePoint()
    {
        // With 3 children: Awake shows child 0, two calls show 1 and 2, and the fourth activation
        // completes the level.
        if (gameObject.transform.childCount > currentIndex)
        {
            gameObject.transform.GetChild(currentIndex).gameObject.SetActive(true);
            // target
            target = gameObject.transform.GetChild(currentIndex);
            currentIndex++;
        }
        else
        {
            Debug.Log("Level COmplete");
            RCC_Cam_Script.enabled = false;
            GamePlayManagerScript.GameComplete();
        }
        
    }
}
