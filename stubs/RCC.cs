// Stand-in for the car controller asset (RCC): the car's controller holds the speed the host
// drives at, and the camera switches between its simple and in-car views.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}

public class RCC_Camera : Behaviour
{
    bool inCar;

    public void ChangeCamera()
    {
        inCar = !inCar;
        Debug.Log(inCar ? "camera: in-car view" : "camera: simple view");
        if (inCar)
        {
            RCCExtensionScript.FPSArrowPosition?.Invoke();
        }
        else
        {
            RCCExtensionScript.SimpleArrowPosition?.Invoke();
        }
    }
}
