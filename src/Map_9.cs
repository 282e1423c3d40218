/*
 * Runs two lift loops under LiftList. Lift_2 moves local Y between 7 and 3.8, and Lift_3 moves
 * local X between -33 and -37, each taking 7 seconds per leg. No MapManager loop is used.
 */
using UnityEngine;
using DG.Tweening;
public class Map_9 : MonoBehaviour {
    private Transform Lift_2;
    private Transform Lift_3;
	void Start () {
         Lift_2 = transform.Find("LiftList/Lift_2");//这个是上下电梯
         Lift_3 = transform.Find("LiftList/Lift_3");//这个是前后电梯
        LiftStart_2();
        LiftStart_3();
    }
    void LiftStart_2()
    {
        Lift_2.DOLocalMoveY(7 , 7f).OnComplete(() => {
            Lift_2btn();
      });
    }
    void Lift_2btn()
    {
        Lift_2.DOLocalMoveY(3.8f , 7f).OnComplete(() => {
            LiftStart_2();
      });
    }
    void LiftStart_3()
    {
        Lift_3.DOLocalMoveX(-33, 7f).OnComplete(() => {
            Lift_3btn();
      });
    }
    void Lift_3btn()
    {
        Lift_3.DOLocalMoveX(-37, 7f ).OnComplete(() => {
            LiftStart_3();
      });
    }
}
