/*
 * Wires the victory panel's two buttons. Both hide the panel, report the finished level through
 * the controller with Vive.Initialize as the callback, and end the round. One then returns to the
 * main menu; the other plays the transition and loads the next level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 管理游戏胜利界面
/// </summary>
public class VictoryUI : MonoBehaviour
{
    /// <summary>
    /// 加载主菜单呢界面
    /// </summary>
    Button LoadMain;

    /// <summary>
    /// 下一局游戏
    /// </summary>
    Button NextTime;

    Vive vive;

    private void Start()
    {
        vive = GetComponentInParent<Vive>();

        LoadMain = transform.Find("LoadMain").GetComponent<Button>();
        LoadMain.onClick.AddListener(() =>
        {
            transform.localScale = Vector3.zero;

            vive.controller.LevelAdd(vive.Initialize, vive.LevelIndex);//更新数据
            vive.GameOver(true);//游戏结束
            vive.MainBg.transform.localScale = Vector3.one;//游戏主页面的ui大小
        });

        NextTime = transform.Find("NextTime").GetComponent<Button>();
        NextTime.onClick.AddListener(() =>
        {
            //过场动画
            Interim.Instance.InterimAnim(true);
            transform.localScale = Vector3.zero;
            vive.controller.LevelAdd(vive.Initialize, vive.LevelIndex);//更新数据
            vive.GameOver(true);//游戏结束

            // The increment comes after LevelAdd so the controller gets the finished level. It
            // also comes after GameOver so the old map is destroyed before GameLoading creates the
            // next one; finishing level 4 leads to Map_5.
            vive.LevelIndex++;

            vive.GameLoading(vive.LevelIndex);
        });
    }
}
