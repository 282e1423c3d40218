/*
 * In Awake, starts MapManager's shared vertical lift loop on the child named Lift.
 */
using UnityEngine;

public class Map_1 : MonoBehaviour {

    private void Awake()
    {
        Init();
    }

    void Init()
    {
        Transform Lift = transform.Find("Lift");
        MapManager.Instance.LiftStart(Lift);
    }
}
