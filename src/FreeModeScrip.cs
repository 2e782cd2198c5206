/*
 * On Start, hides the time bar and arrow, shows the levels object, and places the car at the spawn
 * object's position and rotation.
 */
using UnityEngine;

public class FreeModeScrip : MonoBehaviour
{
    public GameObject Car;
    public GameObject LevelsObject;
    public GameObject SpawnPositionsObject;
    public GameObject TimeBar;
    public GameObject Arrow;

    // Start is called before the first frame update
    void Start()
    {
        TimeBar.SetActive(false);
        Arrow.SetActive(false);
        LevelsObject.SetActive(true);
        Car.transform.position = SpawnPositionsObject.transform.position;
        Car.transform.eulerAngles = SpawnPositionsObject.transform.eulerAngles;
    }

}
