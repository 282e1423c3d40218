/*
 * Moves the child LiftList/Lift_2 up and down without end. It travels to local Y 1.8, then to -8
 * and back, taking ten seconds per leg.
 */
using UnityEngine;
using DG.Tweening;
public class Map_11 : MonoBehaviour {
    private Transform Lift_2;
    void Start () {
        Lift_2 = transform.Find("LiftList/Lift_2");
        LiftStart_2();
    }
    private void LiftStart_2()
    {
        Lift_2.DOLocalMoveY(1.8f, 10f).OnComplete(() => {
            Lift_2btn();
        });
    }
    private void Lift_2btn()
    {
        Lift_2.DOLocalMoveY(-8, 10f).OnComplete(() => {
            LiftStart_2();
        });
    }
}
