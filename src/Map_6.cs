/*
 * Drives three lifts under LiftList. The child Lift, held in the local variable Lift_1, takes
 * MapManager's horizontal loop. Lift_2 moves local Y between 7 and 3.8, and Lift_3 moves local X
 * between -19 and -23. Each of these two local loops takes 7 seconds per leg.
 */
using UnityEngine;
using DG.Tweening;
public class Map_6 : MonoBehaviour {
    private Transform Lift_2;
    private Transform Lift_3;
	// Use this for initialization
	void Start () {
         Lift_2 = transform.Find("LiftList/Lift_2");//这个是上下电梯
        Lift_3 = transform.Find("LiftList/Lift_3");//这个是前后电梯
        Transform Lift_1 = transform.Find("LiftList/Lift");//这个是前后电梯
        MapManager.Instance.LiftStart_1(Lift_1);
        LiftStart_2();
        LiftStart_3();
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
    void LiftStart_3()
    {
        Lift_3.DOLocalMoveX(-19, 7f).OnComplete(()=> {
            Lift_3btn();
      });
    }
    void Lift_3btn()
    {
        Lift_3.DOLocalMoveX(-23, 7 ).OnComplete(()=> {
            LiftStart_3();
      });
    }
}
