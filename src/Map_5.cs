/*
 * Drives two lifts under LiftList. Lift_1 uses MapManager's shared horizontal loop, moving X
 * between 4.6 and 3. Lift_2 runs its own vertical loop between local Y 7 and 3.8, taking 7 seconds
 * per leg.
 */
using UnityEngine;
using DG.Tweening;
public class Map_5 : MonoBehaviour {
    private Transform Lift_2;
    // Use this for initialization
    void Start () {
        Lift_2 = transform.Find("LiftList/Lift_2");//这个是上下电梯
         Transform Lift_1 = transform.Find("LiftList/Lift_1");//这个是前后电梯

        MapManager.Instance.LiftStart_1(Lift_1);
        LiftStart_2();
    }
    void LiftStart_2()
    {
        Lift_2.DOLocalMoveY(7 , 7f).OnComplete(()=> {
            Lift_2btn();
        });
    }
    void Lift_2btn()
    {
        Lift_2.DOLocalMoveY(3.8f , 7f).OnComplete(()=> {
            LiftStart_2();
        });
    }
}
