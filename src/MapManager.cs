/*
 * Provides shared lift motions. Each tween moves a Transform to one end, and its completion starts
 * the opposite leg, giving an endless back-and-forth. LiftStart and LiftDown move local Y between
 * 10 and 1.5 over 9 seconds per leg. LiftStart_1 and Lift_1btn move local X between 4.6 and 3 over
 * 4 seconds per leg.
 */
using UnityEngine;
using DG.Tweening;
public class MapManager : MonoBehaviour {
    public static MapManager Instance;
    private void Start()
    {
        Instance = this;
    }
    public void LiftStart(Transform Target)
    {
        Target.DOLocalMoveY(10, 9f).OnComplete(() => {
            LiftDown(Target);
        });
    }
    public void LiftDown(Transform Target)
    {
        Target.DOLocalMoveY(1.5f, 9f).OnComplete(() => {
            LiftStart(Target);
        });
    }
    public void LiftStart_1(Transform Target)
    {
        Target.DOLocalMoveX(4.6f, 4).OnComplete(() => {
            Lift_1btn(Target);
        });
    }
    public void Lift_1btn(Transform Target)
    {
        Target.DOLocalMoveX(3, 4).OnComplete(() => {
            LiftStart_1(Target);
        });
    }
}
