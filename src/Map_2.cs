/*
 * Starts MapManager's shared loops: the vertical one on the child Lift and the horizontal one on
 * Lift_1.
 */
using UnityEngine;

public class Map_2 : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Init();
	}

    void Init()
    {
        Transform Lift = transform.Find("Lift");//这个是上下电梯
        Transform Lift_1 = transform.Find("Lift_1");//这个是前后电梯
        MapManager.Instance.LiftStart(Lift);
        MapManager.Instance.LiftStart_1(Lift_1);
    }
}
