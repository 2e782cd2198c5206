// Stand-in for the iTween animation asset: MoveBy moves an object along x over game time, then
// sends the "oncomplete" message to the "oncompletetarget" object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    void Update()
    {
        float time = Convert.ToSingle(args["time"]);
        float step = Math.Min(Time.deltaTime, time - elapsed);
        elapsed += step;
        transform.position += new Vector3(Convert.ToSingle(args["x"]) * step / time, 0, 0);
        if (elapsed < time) return;
        enabled = false;
        ((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
    }
}
