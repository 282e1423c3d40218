/*
 * Runs two lift loops. LiftList/Lift_2 moves local Y between -20 and -9.15 over 10 seconds per
 * leg. LiftList/Lift_1, held in the field Lift_3, moves local X between -1 and -10.5 over 11
 * seconds per leg.
 */
using UnityEngine;
using DG.Tweening;
public class Map_12 : MonoBehaviour {

    private Transform Lift_2;
    private Transform Lift_3;
	void Start () {
        Lift_2 = transform.Find("LiftList/Lift_2");
        Lift_3 = transform.Find("LiftList/Lift_1");
        LiftStart_2();
        LiftStart_3();
    }
    private void LiftStart_2()
    {
        Lift_2.DOLocalMoveY(-20, 10f).OnComplete(() => {
            Lift_2btn();
        });
    }
    private void Lift_2btn()
    {
        Lift_2.DOLocalMoveY(-9.15f, 10f).OnComplete(() => {
            LiftStart_2();
        });
    }
    private void LiftStart_3()
    {
        Lift_3.DOLocalMoveX(-1, 11f).OnComplete(() => {
            Lift_3btn();
        });
    }
    private void Lift_3btn()
    {
        Lift_3.DOLocalMoveX(-10.5f, 11f).OnComplete(() => {
            LiftStart_3();
        });
    }
}
