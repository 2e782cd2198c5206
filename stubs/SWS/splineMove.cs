// Stand-in for the waypoint mover asset (SWS): it only reports that its object starts its path.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public void StartMove()
        {
            Debug.Log(gameObject.name + " starts its path");
        }
    }
}
