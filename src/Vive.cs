/*
 * Runs the game's menus, skills and level lifecycle. Awake calls Init, which builds a Controller
 * around this component, finds every UI element by hierarchy path and wires its handlers. Player
 * data such as coins, skill charges, unlocked skins and levels goes through the Controller, which
 * receives Initialize, SpeedBtn, PhysicsBtns, SkinUpdate and the level-page methods as callbacks.
 * IsPane is shared with ShopUI and keeps the shop, help and settings panels from opening over one
 * another. Update counts down the two skill cooldowns, while GameLoading and GameOver create and
 * remove a level's map, camera component and player skin, so they must be called in pairs.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 游戏主流程
/// </summary>
public class Vive : MonoBehaviour
{
    /// <summary>
    /// SetUI脚本
    /// </summary>
    private SetUI setUI;

    /// <summary>
    /// 当前的游戏语言 0是中文 1是英文
    /// </summary>
    public int LanguageIndex = 0;

    /// <summary>
    /// 当前处于第几关
    /// </summary>
    public int LevelIndex;

    /// <summary>
    /// 判断用户是进行无限惊喜模式还是进入当前新的游戏关卡
    /// </summary>
    public int IsGame = 0;//0 = 代表无限模式 1 = 代表新关卡模式

    /// <summary>
    /// 金币的数量
    /// </summary>
    public int MoneyCount = 0;

    /// <summary>
    /// 表示当前是否界面上存在面板
    /// </summary>
    public bool IsPane = false;

    /// <summary>
    /// 战斗界面ui脚本
    /// </summary>
    public OperationUI operationUI;

    /// <summary>
    /// 所有的皮肤物体
    /// </summary>
    public GameObject[] Player;

    /// <summary>
    /// 当前的皮肤下标
    /// </summary>
    public int PlayerIndex = 0;

    /// <summary>
    /// 游戏的地图
    /// </summary>
    private GameObject Map;

    /// <summary>
    /// 表示是否已经吃到钥匙了
    /// </summary>
    public bool PickUpKey = false;

    /// <summary>
    /// 游戏相机物体
    /// </summary>
    GameObject gameCamera;

    /// <summary>
    /// 负责游戏的整体控制
    /// </summary>
    public Controller controller;
    #region 游戏主页面
    /// <summary>
    /// 主页面的ui面板
    /// </summary>
    public GameObject MainBg;

    /// <summary>
    /// 进入游戏
    /// </summary>
    Button StartGame;

    /// <summary>
    /// 无限模式
    /// </summary>
    Button Endless;

    /// <summary>
    /// 关闭游戏背景声音
    /// </summary>
    Button Music;

    /// <summary>
    /// 进入游戏设置界面
    /// </summary>
    Button GameSet;

    /// <summary>
    /// 游戏帮助按钮
    /// </summary>
    Button HelpBtn;

    /// <summary>
    /// 游戏帮助面板
    /// </summary>
    GameObject HelpUI;

    /// <summary>
    /// 返回游戏主菜单
    /// </summary>
    Button GetBack;

    /// <summary>
    /// 主菜单的游戏玩家模型
    /// </summary>
    Image MainPlayer;

    /// <summary>
    /// 玩家皮肤一
    /// </summary>
    Toggle Player_1;

    /// <summary>
    /// 玩家皮肤二
    /// </summary>
    Toggle Player_2;

    /// <summary>
    /// 玩家皮肤三
    /// </summary>
    Toggle Player_3;

    /// <summary>
    /// 皮肤二的购买按钮
    /// </summary>
    Button Player2_Buy;

    /// <summary>
    /// 皮肤三的购买按钮
    /// </summary>
    Button Player3_Buy;

    /// <summary>
    /// 皮肤2的购买提示
    /// </summary>
    GameObject Player2_Hint;

    /// <summary>
    /// 皮肤2的购买确认
    /// </summary>
    Button Player2_Yes;

    /// <summary>
    /// 皮肤2的购买取消
    /// </summary>
    Button Player2_No;

    /// <summary>
    /// 皮肤3的购买提示
    /// </summary>
    GameObject Player3_Hint;

    /// <summary>
    /// 皮肤3的购买确认
    /// </summary>
    Button Player3_Yes;

    /// <summary>
    /// 皮肤3的购买取消
    /// </summary>
    Button Player3_No;

    #endregion

    #region 关卡选择相关
    /// <summary>
    /// 选择关卡的页面
    /// </summary>
    GameObject Level;

    /// <summary>
    /// 关卡的第一层到第四层
    /// </summary>
    List<Transform> LevelList;

    /// <summary>
    /// 每个关卡的实际进入按钮
    /// </summary>
    List<Button> LevelBtn;

    /// <summary>
    /// 向左切换层数按钮
    /// </summary>
    Button LeftLevel;

    /// <summary>
    /// 向右切换层数按钮
    /// </summary>
    Button RightLevel;

    /// <summary>
    /// 返回游戏主页界面
    /// </summary>
    Button BackHomepage;
    #endregion

    #region 技能相关
    #region 推 技能基础参数
    /// <summary>
    /// 加速技能
    /// </summary>
    Button SpeedUp;

    /// <summary>
    /// 加速技能的进度条
    /// </summary>
    Image Cooling;

    /// <summary>
    /// 技能的剩余次数
    /// </summary>
    public Text Count;
    #endregion

    /// <summary>
    /// 是否进入加速cd
    /// </summary>
    bool IsSpeed = false;

    /// <summary>
    /// 加速cd时间
    /// </summary>
    private float SpeedTime = 4;
    #endregion
    #region 拉 技能基础参数
    /// <summary>
    /// 物理型技能按钮
    /// </summary>
    Button Physics_Btn;

    /// <summary>
    /// 物理技能的cd进度条
    /// </summary>
    Image Phy_Cooling;

    /// <summary>
    /// 物理技能剩余次数
    /// </summary>
    Text Phy_Count;

    /// <summary>
    /// 判断是否使用物理技能
    /// </summary>
    bool IsPhysics;

    /// <summary>
    /// 物理型技能cd时间
    /// </summary>
    float PhysicsTime = 4;
    #endregion
    #region 商店页面相关
    /// <summary>
    /// 打开商店页面界面的按钮
    /// </summary>
    Button Shop;

    /// <summary>
    /// 商店页面的ui脚本
    /// </summary>
    ShopUI shopUI;

    #endregion
    #region 游戏设置相关
    /// <summary>
    /// 设置UI面板
    /// </summary>
    GameObject SetUI;

    /// <summary>
    /// 设置页面回退按钮
    /// </summary>
    Button SetReturn;

    /// <summary>
    /// 是否关闭背景音乐
    /// </summary>
    bool IsMute;

    #endregion
    /// <summary>
    /// 游戏一开始的入口函数
    /// </summary>
    private void Awake()
    {
        // Init runs in Awake, so all references and handlers exist before any component's Start.
        Init();
    }

    /// <summary>
    /// 游戏的初始化函数
    /// </summary>
    void Init()
    {
        // The Controller is built first because the handlers below and the final Initialize call
        // all go through it.
        controller = new Controller(this);
        // SetUI must be a component on this same object. Its Init runs now, but its UpdateData
        // runs only at the end, after controller.Initialize.
        setUI= GetComponent<SetUI>();//设置页面的初始化
        setUI.Init();
        IsPane = false;
        #region 商店界面相关
        Shop = transform.Find("MainBg/Shop").GetComponent<Button>();//获取商店页面按钮信息
        // The lambda reads shopUI only when clicked, so assigning it a few lines below is enough.
        // The same holds for HelpUI and the skin hint panels.
        Shop.onClick.AddListener(() =>
        {
            // IsPane allows one panel at a time. The shop, help and settings open only while it is
            // false, and each of their close handlers, including ShopUI's, sets it back.
            if (IsPane == false)
            {
                IsPane = true;
                shopUI.transform.DOLocalMoveY(0, 0.4f);
            }
        });

        shopUI = transform.Find("MainBg/ShopUI").GetComponent<ShopUI>();//商店页面的ui脚本
        #endregion
        #region 主菜单页面相关
        PlayerIndex = 0;//默认颜色为第一个
        IsGame = 0;//默认为无限模式
        // GameObject.Find only finds active objects, so the three skins must be active in the
        // scene when this runs; a missing one leaves null and the loop below throws. Array order
        // matches PlayerIndex 0 to 2. The skins stay hidden until GameLoading shows the one at
        // PlayerIndex.
        Player = new GameObject[] { GameObject.Find("Player1") ,GameObject.Find("Player2"),GameObject.Find("Player3")};//初始化所有的游戏角色样式
        foreach (var item in Player)
        {
            item.SetActive(false);
        }
        operationUI= transform.Find("CombatImg/OperationUI").GetComponent<OperationUI>();//战斗ui
        #endregion


        MainBg = transform.Find("MainBg").gameObject;//获取主页面
        PickUpKey = false;//是否获取游戏的钥匙
        gameCamera = GameObject.Find("Main Camera");
        StartGame = transform.Find("MainBg/StartGame").GetComponent<Button>();
        StartGame.onClick.AddListener(StartGameBtn);//开始游戏的按钮回调事件
        Endless = transform.Find("MainBg/Endless").GetComponent<Button>();
        Endless.onClick.AddListener(EndlessBtn);
        Music = transform.Find("MainBg/Music").GetComponent<Button>();
        Music.onClick.AddListener(MusicBtn);
        GameSet = transform.Find("MainBg/GameSet").GetComponent<Button>();
        GameSet.onClick.AddListener(GameSetBtn);
        #region 游戏设置页面
        SetUI= transform.Find("SetUI").gameObject;//获取设置相关ui
        SetReturn = SetUI.transform.Find("LoadMain").GetComponent<Button>();//设置页面返回游戏主页面按钮
        SetReturn.onClick.AddListener(() =>
        {
            IsPane = false;
            SetUI.transform.DOLocalMoveY(700, 0.3f);
        });
        #endregion
        #region 游戏帮助按钮
        HelpBtn = transform.Find("MainBg/HelpBtn").GetComponent<Button>();
        HelpBtn.onClick.AddListener(() =>
        {
            if (IsPane == false)
            {
                IsPane = true;
                HelpUI.transform.DOLocalMoveY(0, 0.3f);
            }
        });
        HelpUI = transform.Find("HelpUI").gameObject;//获取帮助ui面板
        // The help panel starts at y = 700, the parked position every sliding panel returns to;
        // opening it moves it to 0.
        HelpUI.transform.localPosition = new Vector2(0, 700);
        GetBack = HelpUI.transform.Find("GetBack").GetComponent<Button>();
        GetBack.onClick.AddListener(() =>
        {
            HelpUI.transform.DOLocalMoveY(700, 0.3f);
            IsPane= false;
        });
        #endregion
        #region 人物皮肤相关
        MainPlayer = transform.Find("MainBg/MainPlayer").GetComponent<Image>();//获取当前人物模型
        Player_1 = transform.Find("MainBg/Skin/Player_1").GetComponent<Toggle>();//第一个切换皮肤按钮初始化
        #endregion
        #region 技能相关
        SpeedUp = transform.Find("CombatImg/OperationUI/SpeedUp").GetComponent<Button>();//加速技能按钮
        // Setting IsSpeed starts the countdown in Update, and the button stays non-interactable
        // until that countdown ends. SpeedBtn, passed to the controller, is what updates the count
        // label and locks the button when no charge is left.
        SpeedUp.onClick.AddListener(() =>
        {
            IsSpeed = true;//进入cd
            controller.SpeedBtn(SpeedBtn, false, 0);//更新数据库
            SpeedUp.interactable = false;//按钮不响应状态
        });
        Cooling = transform.Find("CombatImg/OperationUI/SpeedUp/Cooling").GetComponent<Image>();//加速技能的cd进度条
        Count = transform.Find("CombatImg/OperationUI/SpeedUp/Count").GetComponent<Text>();//加速技能的剩余次数(住战斗模式的按钮中)
        IsSpeed = false;//判断是否在加速cd
        #region 新添加推拉挤等技能
        Physics_Btn = transform.Find("CombatImg/OperationUI/Physics").GetComponent<Button>();//物理技能按钮
        // Same flow as the speed skill, using IsPhysics, PhysicsTime and PhysicsBtns.
        Physics_Btn.onClick.AddListener(() =>
        {
            IsPhysics = true;//进入cd
            controller.PhysicsBtn(PhysicsBtns, false, 0);//更新数据库
            Physics_Btn.interactable = false;//按钮不响应状态
        });
        Phy_Cooling = transform.Find("CombatImg/OperationUI/Physics/Cooling").GetComponent<Image>();//物理技能的cd进度条
        Phy_Count = transform.Find("CombatImg/OperationUI/Physics/Count").GetComponent<Text>();//物理技能的剩余次数(战斗模式的底部)
        IsPhysics = false;//判断是否使用物理技能
        #endregion
        #endregion
        #region 人物皮肤相关控制
        // A toggle fires when turned on and when turned off; only turning one on acts. PlayerIndex
        // is 0-based while the number sent to the controller is 1-based: Player_2 sets PlayerIndex
        // 1 and passes 2. SkinUpdate is the callback that swaps the menu sprite.
        Player_1.onValueChanged.AddListener((bool IsOne) =>
        {
            if (IsOne == true)
            {
                PlayerIndex = 0;
                controller.SkinBtn(SkinUpdate, 1);//对皮肤进行存储和更换
            }
        });//主页面第一个皮肤
        Player_2= transform.Find("MainBg/Skin/Player_2").GetComponent<Toggle>();
        Player_2.onValueChanged.AddListener((bool IsOne) =>
        {
            if (IsOne == true)
            {
                PlayerIndex = 1;
                controller.SkinBtn(SkinUpdate, 2);//对皮肤进行存储和更换
            }
        });//主页面第二个皮肤
        Player_3= transform.Find("MainBg/Skin/Player_3").GetComponent<Toggle>();
        Player_3.onValueChanged.AddListener((bool IsOne) =>
        {
            if (IsOne == true)
            {
                PlayerIndex = 2;
                controller.SkinBtn(SkinUpdate, 3);//对皮肤进行存储和更换
            }
        });//主页面第三个皮肤
        // Buy only opens the confirm panel; the coin check happens when Yes is pressed.
        Player2_Buy = Player_2.transform.Find("Buy").GetComponent<Button>();//皮肤2购买按钮
        Player2_Buy.onClick.AddListener(() =>
        {
            Player2_Hint.SetActive(true);
        });
        Player2_Hint = Player_2.transform.Find("Hint").gameObject;//购买皮肤提示面板
        Player2_Hint.SetActive(false);
        Player2_Yes = Player_2.transform.Find("Hint/Yes").GetComponent<Button>();
        Player2_Yes.onClick.AddListener(() =>
        {
            // The price is checked against the controller's own coin total, not the cached
            // MoneyCount. Skin 2 needs 50, so 49 coins shows the not-enough hint and keeps the
            // panel open. Hints exist only for LanguageIndex 0 and 1; any other value shows
            // nothing.
            if (controller.model.person.MoneyCount >= 50)
            {
                controller.BuySkin(2);//存储数据库
                Player2_Hint.SetActive(false);
                if (LanguageIndex == 0)
                {
                    Hint.Instance.HintShow("成功购买皮肤");
                }
                else if (LanguageIndex == 1)
                {
                    Hint.Instance.HintShow("Successful skin purchase");
                }
            }
            else
            {
                if (LanguageIndex == 0)
                {
                    Hint.Instance.HintShow("金币不足无法购买");
                }
                else if (LanguageIndex == 1)
                {
                    Hint.Instance.HintShow("You can't buy enough gold");
                }
            }
        });
        Player2_No = Player_2.transform.Find("Hint/No").GetComponent<Button>();
        Player2_No.onClick.AddListener(() =>
        {
            Player2_Hint.SetActive(false);
        });
        Player3_Buy = Player_3.transform.Find("Buy").GetComponent<Button>();//皮肤3购买按钮
        Player3_Buy.onClick.AddListener(() =>
        {
            Player3_Hint.SetActive(true);
        });
        Player3_Hint = Player_3.transform.Find("Hint").gameObject;//购买皮肤提示面板
        Player3_Hint.SetActive(false);
        Player3_Yes = Player_3.transform.Find("Hint/Yes").GetComponent<Button>();
        Player3_Yes.onClick.AddListener(() =>
        {
            // Same as skin 2, with a threshold of 100 coins and skin number 3.
            if (controller.model.person.MoneyCount >= 100)
            {
                controller.BuySkin(3);//存储数据库
                Player3_Hint.SetActive(false);
                if (LanguageIndex == 0)
                {
                    Hint.Instance.HintShow("成功购买皮肤");
                }
                else if (LanguageIndex == 1)
                {
                    Hint.Instance.HintShow("Successful skin purchase");
                }
            }
            else
            {
                if (LanguageIndex == 0)
                {
                    Hint.Instance.HintShow("金币不足无法购买");
                }
                else if (LanguageIndex == 1)
                {
                    Hint.Instance.HintShow("You can't buy enough gold");
                }
            }
        });
        Player3_No = Player_3.transform.Find("Hint/No").GetComponent<Button>();
        Player3_No.onClick.AddListener(() =>
        {
            Player3_Hint.SetActive(false);
        });
        #endregion
        #region 玩家自己的选择层数的页面
        Level = transform.Find("Level").gameObject;//获取关卡选择页面

        BackHomepage = transform.Find("Level/BackHomepage").GetComponent<Button>();//返回游戏主界面的按钮
        // Screens are shown and hidden by scale rather than SetActive, so their handlers and
        // references stay live.
        BackHomepage.onClick.AddListener(() =>
        {
            Level.transform.localScale = Vector3.zero;//隐藏关卡选择页面
            MainBg.transform.localScale = Vector3.one;//游戏主页面显示
        });
        LevelList = new List<Transform>();//层数相关
        // Level_1 to Level_4 go into LevelList at indexes 0 to 3, the range that LeftLevelBtn and
        // RightLevelBtn index into.
        for (int i = 1; i < 5; i++)
        {
            Transform level = transform.Find("Level/Level_" + i);//获取相关数据的ui物体
            LevelList.Add(level);
        }
        #endregion

        #region 关卡相关

        // layer advances at levels 16, 31 and 46, so the pages hold levels 1 to 15, 16 to 30, 31
        // to 45 and 46 to 50. Level 20, for example, is found at Level/Level_2/_20.
        int layer = 1;//4层关卡

        LevelBtn = new List<Button>();
        for (int i = 1; i < 51; i++)//50个实际的关卡
        {
            if (i == 16)
            {
                layer++;
            }else if (i == 31)
            {
                layer++;
            }else if (i == 46)
            {
                layer++;
            }
            Button level = transform.Find("Level/Level_" + layer + "/_"+i).GetComponent<Button>();

            LevelBtn.Add(level);

            level.onClick.AddListener(() =>
            {
                // The level number comes from the selected object's name: "_20" splits on "_" into
                // "" and "20", giving 20. This relies on the EventSystem's selected object being
                // the clicked button when the handler runs.
                int index = int.Parse(Regex.Split(EventSystem.current.currentSelectedGameObject.name, "_")[1]);//获取因该是哪一关卡

                // The controller receives the parsed number and calls back with the level to load;
                // GameLoading runs before the transition animation starts.
                controller.LoadGames((int Index) =>
                {
                    GameLoading(Index);//关卡载入同事更新数据
                    Interim.Instance.InterimAnim(true);//过场动画
                }, index);

            });
        }

        // The controller picks the page index and passes it to LeftLevelBtn, or to RightLevelBtn
        // below.
        LeftLevel = transform.Find("Level/LeftLevel").GetComponent<Button>();//左切换按钮回调
        LeftLevel.onClick.AddListener(() =>
        {
            controller.LeftLevelBtn(LeftLevelBtn);//更换左侧层数
        });//切换页面按钮

        RightLevel = transform.Find("Level/RightLevel").GetComponent<Button>();//右切换按钮回调
        RightLevel.onClick.AddListener(() =>
        {
            controller.RightLevelBtn(RightLevelBtn);//更新右侧按钮
        });

        #endregion

        // This runs last because Initialize touches the skill, shop, skin and level references
        // assigned above; setUI.UpdateData follows it.
        controller.Initialize(Initialize);//初始化游戏所有的数据

        setUI.UpdateData();//初始化设置相关数据
    }

    /// <summary>
    /// 游戏每一帧更新
    /// </summary>
    private void Update()
    {
        #region 加速相关的技能
        //更换按钮状态
        if (IsSpeed == true)
        {
            // SpeedTime starts at 4 and falls by each frame's time. After 1 s it is 3, so the bar
            // shows 0.75.
            SpeedTime -= Time.deltaTime;

            // The fill is divided by 4, the length of every cooldown, so the bar starts full.
            Cooling.fillAmount = SpeedTime / 4;


            // At zero the button becomes usable again, and SpeedTime resets to 4 so the next use
            // starts a full cooldown.
            if (SpeedTime <= 0)
            {
                SpeedUp.interactable = true;//按键响应
                IsSpeed = false;//更新状态
                SpeedTime = 4;//更新cd
            }
        }
                #endregion
        #region 更新推拉技能cd时间的状态
        if(IsPhysics == true)
        {
            // Same countdown as the speed skill, applied to PhysicsTime.
            PhysicsTime -= Time.deltaTime;

            // Same scheme as the speed skill: fill is time/4 and every cooldown is 4 s.
            Phy_Cooling.fillAmount = PhysicsTime / 4;

            if(PhysicsTime <= 0)
            {
                Physics_Btn.interactable = true;
                IsPhysics=false;
                PhysicsTime = 4;
            }
        }
        #endregion
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="LevelIndex"></param>
    /// <param name="SpeedCount"></param>
    /// <param name="Phy_Count"></param>
    /// <param name="IsGame"></param>
    /// <param name="MoneyCount"></param>
    /// <param name="BuySkin"></param>
    /// <param name="LanguageIndex"></param>
    public void Initialize(int LevelIndex, int SpeedCount, int Phy_Count, int IsGame, int MoneyCount, int BuySkin, int LanguageIndex)
    {
        // With zero charges, the bar shows full and the button stays locked until the shop or a
        // pickup adds charges; then, unless it is cooling down, it is usable again with an empty bar.
        if (SpeedCount == 0)
        {
            Cooling.fillAmount = 1;
            SpeedUp.interactable = false;
        }
        else if (IsSpeed == false)
        {
            Cooling.fillAmount = 0;
            SpeedUp.interactable = true;
        }
        if (Phy_Count == 0)
        {
            Phy_Cooling.fillAmount = 1;
            Physics_Btn.interactable = false;
        }
        else if (IsPhysics == false)
        {
            Phy_Cooling.fillAmount = 0;
            Physics_Btn.interactable = true;
        }

        this.IsGame = IsGame;//无限模式还是新关卡
        //更新ui中的数据

        Count.text = SpeedCount.ToString();
        this.Phy_Count.text = Phy_Count.ToString();
        // The shop labels get the same counts as the skill buttons.
        shopUI.UpdateUI(SpeedCount, Phy_Count, MoneyCount);
        // ShopUI's buy buttons check this cached total, so it is only as current as the latest
        // Initialize call.
        this.MoneyCount = MoneyCount;
        this.LanguageIndex = LanguageIndex;


        #region 修改皮肤相关
        // BuySkin codes: 2 unlocks skin 2, 3 unlocks skin 3, and 4 unlocks both. Any other value
        // changes nothing, and this switch never re-shows a buy button.
        switch (BuySkin)
        {
            case 2:
                Player2_Buy.gameObject.SetActive(false);
                Player_2.interactable = true;
                break;
            case 3:
                Player3_Buy.gameObject.SetActive(false);
                Player_3.interactable = true;
                break;
            case 4:
                Player2_Buy.gameObject.SetActive(false);
                Player_2.interactable = true;
                Player3_Buy.gameObject.SetActive(false);
                Player_3.interactable = true;
                break;
        }
        #endregion

        #region 更新游戏可选关卡选择
        // Unlocks levels 1 to LevelIndex by hiding each button's first child. With LevelIndex 3,
        // buttons 0, 1 and 2 are unlocked and i = 3 returns; LevelIndex 0 unlocks none. The return
        // leaves Initialize entirely, so code placed after this loop would be skipped unless
        // LevelIndex is 50 or more.
        for (int i = 0; i < LevelBtn.Count; i++)
        {
            if (i+1 > LevelIndex)
            {
                return;
            }
            //把当前累计的关卡解锁掉
            Transform level = LevelBtn[i].transform.GetChild(0);
            level.gameObject.SetActive(false);
        }
        #endregion
    }

    /// <summary>
    /// 关卡管理
    /// </summary>
    /// <param name="index"></param>
    void LeftLevelBtn(int index)
    {
        // Shows only the page at index with a 0.3 s scale tween and collapses the others at once.
        // An index outside 0 to 3 makes the list indexer throw.
        foreach (Transform item in LevelList)
        {
            if (item == LevelList[index])
            {
                item.DOScale(Vector3.one, 0.3f);
            }
            else
            {
                item.localScale = Vector3.zero;
            }
        }
    }
    void RightLevelBtn(int index)
    {
        // Identical to LeftLevelBtn; the two differ only in which controller method supplies the
        // index.
        foreach (Transform item in LevelList)
        {
            if (item == LevelList[index])
            {
                item.DOScale(Vector3.one, 0.3f);
            }
            else
            {
                item.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// 开始游戏方法
    /// </summary>
    void StartGameBtn()
    {
        // Scale swaps the main page for level select instantly, with no tween.
        MainBg.transform.localScale = Vector3.zero;//开始游戏时候隐藏主页面
        Level.transform.localScale = Vector3.one;//显示关卡选择页面
    }

    /// <summary>
    /// 无限模式
    /// </summary>
    void EndlessBtn()
    {
        Hint.Instance.HintShow("敬请期待");//提示无法进入无限模式
    }

    /// <summary>
    /// 取消背景音乐
    /// </summary>
    void MusicBtn()
    {
        // IsMute tracks the state. Muting disables this object's AudioSource and shows the Music
        // button's first child; unmuting does the reverse. GetComponent requires an AudioSource on
        // this same object.
        if (IsMute == false)
        {
            Music.transform.GetChild(0).gameObject.SetActive(true);
            GetComponent<AudioSource>().enabled = false;
            IsMute = true;
        }
        else
        {
            IsMute = false;
            GetComponent<AudioSource>().enabled = true;
            Music.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 进入游戏设置界面
    /// </summary>
    void GameSetBtn()
    {
        // Opens settings only when no other panel is open; the settings return button clears
        // IsPane again.
        if (IsPane == false)
        {
            IsPane = true;
            SetUI.transform.DOLocalMoveY(0, 0.3f);//所有设置面板出现
        }
    }
    #region 关卡相关


    /// <summary>
    /// 加载关卡
    /// </summary>
    /// <param name="index"></param>
    public void GameLoading(int index)
    {
        LevelIndex = index;
        // Loads the prefab at MapList/Map_ followed by the index, so level 7 uses MapList/Map_7.
        // If no such resource exists, Resources.Load returns null and Instantiate throws. The new
        // map is kept in Map so GameOver can destroy it.
        Map = GameObject.Instantiate(Resources.Load<GameObject>("MapList/Map_" + index));//获取对应关卡

        //控制选择皮肤
        Player[PlayerIndex].SetActive(true);
        // The chosen skin is activated and placed at the world origin; PlayerIndex must be 0 to 2.
        Player[PlayerIndex].transform.position = Vector3.zero;
        GameLoadingBtn();
        // The key flag resets for each new level.
        PickUpKey = false;
    }

    void GameLoadingBtn()
    {
        MainBg.transform.DOScale(Vector3.zero, 0.05f);//隐藏主界面
        Level.transform.DOScale(Vector3.zero, 0.05f);//隐藏关卡页面
        // AddComponent adds a new GameCamera on every load, and GameOver destroys one. Each load
        // must therefore be matched by a GameOver, or extra components pile up on the camera.
        gameCamera.AddComponent<GameCamera>().enabled = true;//添加相机相关的东西
    }

    /// <summary>
    /// 游戏结束方法
    /// </summary>
    public void GameOver(bool IsGame)
    {
        // Undoes GameLoading: removes the camera component, moves and hides the skin at
        // PlayerIndex, and destroys the map. PlayerIndex must be unchanged since loading, or a
        // different skin is hidden.
        Destroy(gameCamera.GetComponent<GameCamera>());//删除相机上的游戏相机
        Player[PlayerIndex].transform.position = new Vector3(111, 0, 0);
        Player[PlayerIndex].SetActive(false);
        Destroy(Map);//删除地图
    }

    #endregion

    #region 皮肤相关
    /// <summary>
    /// 皮肤切换
    /// </summary>
    /// <param name="Skinindex"></param>
    void SkinUpdate(int Skinindex)
    {
        // Loads the sprite at SkinList/Skin_ followed by the index. If no sprite exists at that
        // path, Resources.Load returns null and the image is left with no sprite.
        MainPlayer.sprite = Resources.Load<Sprite>("SkinList/Skin_" + Skinindex);//更换角色的外观
    }
    #endregion

    #region 技能相关
    /// <summary>
    /// 加速技能
    /// </summary>
    /// <param name="IsUsed"></param>
    /// <param name="Count"></param>
    public void SpeedBtn(bool IsUsed, int Count)
    {
        // IsUsed false (no card was left) always locks the button and clears the cooldown. IsUsed
        // true (a card was used) only locks the button when that was the last one.
        if (IsUsed == false)
        {
            IsSpeed = false;
            SpeedUp.interactable = false;

            this.Count.text = Count.ToString();
        }
        else
        {
            // After a use with charges left, only the label changes, and Update re-enables the
            // button when the cooldown ends. With 0 left, clearing IsSpeed stops that countdown so
            // Update cannot re-enable the button.
            if (Count != 0)
            {
                this.Count.text = Count.ToString();
            }
            else
            {
                IsSpeed = false;
                SpeedUp.interactable = false;
                this.Count.text = Count.ToString();
            }
        }
    }
    /// <summary>
    /// 推开型技能
    /// </summary>
    /// <param name="IsUsed"></param>
    /// <param name="Count"></param>
    public void PhysicsBtns(bool IsUsed, int Count)
    {
        // Same rules as SpeedBtn, applied to the physics skill's button, count label and IsPhysics
        // flag.
        if (IsUsed == false)
        {
            IsPhysics = false;
            Physics_Btn.interactable = false;

            Phy_Count.text = Count.ToString();
        }
        else
        {
            if (Count != 0)
            {
                Phy_Count.text = Count.ToString();
            }
            else
            {
                IsPhysics = false;
                Physics_Btn.interactable = false;
                Phy_Count.text = Count.ToString();
            }
        }
    }
    #endregion
}
