/*
 * Runs the shop panel. Start finds the Vive component above it, caches the count labels through
 * Init, and wires two buy buttons and a close area. Each buy button checks the coin total cached
 * on Vive and, at 3 or more, hands the purchase to Vive's controller along with Vive's matching
 * skill-refresh method. The close area slides the panel away and clears Vive's shared IsPane flag.
 * Vive pushes the current counts in through UpdateUI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 管理商店ui脚本
/// </summary>
public class ShopUI : MonoBehaviour
{
    /// <summary>
    /// 游戏主脚本引用
    /// </summary>
    private Vive vive;

    /// <summary>
    /// 加速技能的购买按钮
    /// </summary>
    Button SpeedBuy;
    /// <summary>
    /// 推拉技能的购买按钮
    /// </summary>
    Button ShieldBuy;

    /// <summary>
    /// 物体被商店界面遮挡时，点击空白色域返回游戏界面
    /// </summary>
    Button BackHomepage;

    /// <summary>
    /// 加速技能的当前持有数量
    /// </summary>
    Text SpeedCount;
    /// <summary>
    /// 推拉技能的当前持有数量
    /// </summary>
    Text ShieldCount;

    /// <summary>
    /// 金币数量
    /// </summary>
    Text MoneyCount;


    private void Start()
    {
        // GetComponentInParent starts at the parent itself, so Vive may sit on the parent or on
        // any ancestor above it.
        vive = transform.parent.GetComponentInParent<Vive>();//获取全局游戏主物体

        Init();//初始化所有数据相关的信息

        SpeedBuy = transform.Find("SpeedUp/Buy").GetComponent<Button>();
        SpeedBuy.onClick.AddListener(() =>
        {
            // The check reads Vive's cached MoneyCount, which only Vive.Initialize refreshes. With
            // 5 coins the purchase goes to the controller with Vive.SpeedBtn as its callback; with
            // 2 coins nothing happens and no hint is shown.
            if (vive.MoneyCount >= 3)//金币达到3以上时
            {
                vive.controller.SpeedBtn(vive.SpeedBtn, true, 3);
                Hint.Instance.HintShow("恭喜您获取火箭飞速~");
            }
        });

        ShieldBuy = transform.Find("Shield/Buy").GetComponent<Button>();
        ShieldBuy.onClick.AddListener(() =>
        {
            if (vive.MoneyCount >= 3)//金币达到3以上时
            {
                vive.controller.PhysicsBtn(vive.PhysicsBtns, true, 3);
                Hint.Instance.HintShow("恭喜您获取防御护盾~");
            }
        });


        BackHomepage = transform.Find("BackHomepage").GetComponent<Button>();
        BackHomepage.onClick.AddListener(() =>
        {
            // Sliding to y = 700 parks the panel where Vive's Shop button expects it. Clearing
            // IsPane lets the shop, help or settings panel open again.
            transform.DOLocalMoveY(700, 0.4f);
            vive.IsPane = false;
        });
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    void Init()
    {
        SpeedCount = transform.Find("SpeedUp/Count").GetComponent<Text>();
        ShieldCount = transform.Find("Shield/Count").GetComponent<Text>();
        MoneyCount = transform.Find("Money/MonetCount").GetComponent<Text>();
    }

    /// <summary>
    /// 更新商店界面的按键信息
    /// </summary>
    /// <param name="SpeedCount"></param>
    /// <param name="ShieldCount"></param>
    /// <param name="MoneyCount"></param>
    public void UpdateUI(int SpeedCount, int ShieldCount,int MoneyCount)
    {
        // Init runs again so the Text references exist even when this is called before Start has
        // run. The parameters shadow the fields, hence the this. prefixes below.
        Init();
        this.SpeedCount.text = SpeedCount.ToString();
        this.ShieldCount.text = ShieldCount.ToString();
        this.MoneyCount.text = MoneyCount.ToString();
    }
}
