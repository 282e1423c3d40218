/*
 * Localises the interface. Init finds 25 Text components spread over the Canvas hierarchy: main
 * menu, shop, settings, help, pause shade, victory and losing panels. English, Chinese and
 * Japanese each write every one of them, so a switch leaves no text from the previous language.
 * The Language dropdown and UpdateData choose which method runs and keep vive.LanguageIndex and
 * the dropdown in step. Init must run first, because each language method writes to these fields
 * and they are null until Init assigns them.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class SetUI : MonoBehaviour
{
    private Vive vive;

    private Dropdown Language;

    #region 主页面文本
    private Text StartGameText;
    private Text EndlessText;
    private Text SkinText;
    private Text PlayerBuy_2;
    private Text HintText_2;
    private Text YesText_2;
    private Text NoText_2;
    private Text PlayerBuy_3;
    private Text HintText_3;
    private Text YesText_3;
    private Text NoText_3;
    private Text ShopUILogoText;
    private Text SpeedBuy;
    private Text ShieldBuy;
    private Text Connection;
    private Text Give;
    #endregion

    #region 帮助文本
    private Text HelpText;
    #endregion

    #region 游戏关卡文本
    private Text GameShade;
    #endregion

    #region 挑战结算UI文本
    private Text Logo;
    private Text LoadText;
    private Text NextText;
    private Text Award;
    private Text NoLogo;
    private Text NoLogoText;
    private Text NoNextText;
    #endregion
    /// <summary>
    /// Matches dropdown option 1 and LanguageIndex 1.
    /// </summary>
    public void English()
    {
        #region 主页面文本
        StartGameText.text = "StartGame";
        EndlessText.text = "Endless Mode";
        SkinText.text = "Skin";
        PlayerBuy_2.text = "Buy";
        // The prices in these texts are only displayed; nothing in this class reads or charges
        // them.
        HintText_2.text = "Whether to pay 50 gold pieces for skin";
        YesText_2.text = "Yes";
        NoText_2.text = "No";
        PlayerBuy_3.text = "Buy";
        HintText_3.text = "Whether to pay 100 gold pieces for skin";
        YesText_3.text = "Yes";
        NoText_3.text = "No";
        ShopUILogoText.text = "Shop";
        SpeedBuy.text = "Buy";
        ShieldBuy.text = "Buy";
        Connection.text = "Contact us:support@mail.example";
        Give.text = "Exceptional WeChat:player_helper";
        #endregion
        #region 帮助文本
        HelpText.text = "Hi ~ little blue bug I guess at the moment you just downloaded the game, but also do not know how to operate, let me teach you, the rules of the game is very simple, you need to find the key and the door in a limited time, then break through the palace, go to play!";
        #endregion
        #region 游戏关卡文本
        GameShade.text = "While the game is paused, press the upper right button to continue the game";
        #endregion
        #region 挑战结算UI文本
        Logo.text = "Bluebug: Congratulations on your success";
        LoadText.text = "Return to the home page";
        NextText.text = "The next level";
        Award.text = "Reward two gold pieces";
        NoLogo.text = "I'm sorry to have failed";
        NoLogoText.text = "Return to the home page";
        NoNextText.text = "To challenge";
        #endregion
    }

    /// <summary>
    /// Matches dropdown option 0 and LanguageIndex 0, which is also the saved default.
    /// </summary>
    public void Chinese()
    {
        #region 主页面文本
        StartGameText.text = "开始游戏";
        EndlessText.text = "无尽模式";
        SkinText.text = "皮肤：";
        PlayerBuy_2.text = "购买";
        HintText_2.text = "是否花金币50购买皮肤";
        YesText_2.text = "确定";
        NoText_2.text = "取消";
        PlayerBuy_3.text = "购买";
        HintText_3.text = "是否花金币100购买皮肤";
        YesText_3.text = "确定";
        NoText_3.text = "取消";
        ShopUILogoText.text = "商店";
        SpeedBuy.text = "购买";
        ShieldBuy.text = "购买";
        Connection.text = "联系我们：support@mail.example";
        Give.text = "打赏微信：player_helper";
        #endregion
        #region 帮助文本
        HelpText.text = "   hi~ 小蓝虫 我猜此刻的你刚刚下载游戏，还不会如何操作，就让我来教你吧，游戏规则很简单，你需要在有限的时间内，找到钥匙和大门则闯出宫殿，快去游玩吧！";
        #endregion
        #region 游戏关卡文本
        GameShade.text = "游戏暂停中,按右上按钮 继续游戏";
        #endregion
        #region 挑战结算UI文本
        Logo.text = "小蓝虫：恭喜您闯关成功";
        LoadText.text = "返回主页";
        NextText.text = "下一关";
        Award.text = "奖励两个金币";
        NoLogo.text = "很遗憾 闯关失败";
        NoLogoText.text = "返回主页";
        NoNextText.text = "重新挑战";
        #endregion
    }

    /// <summary>
    /// Matches dropdown option 2. UpdateData also falls back to it for any index other than 0 or 1.
    /// </summary>
    public void Japanese()
    {
        #region 主页面文本
        StartGameText.text = "ゲームを始める";
        EndlessText.text = "無限モード";
        SkinText.text = "はだ：";
        PlayerBuy_2.text = "求め";
        HintText_2.text = "大判50枚でお肌を買うかどうか";
        YesText_2.text = "さだま·る";
        NoText_2.text = "とりけし";
        PlayerBuy_3.text = "求め";
        HintText_3.text = "大判100枚でお肌を買うか";
        YesText_3.text = "さだま·る";
        NoText_3.text = "とりけし";
        ShopUILogoText.text = "しょうてん";
        SpeedBuy.text = "求め";
        ShieldBuy.text = "求め";
        Connection.text = "私達に連絡します:support@mail.example";
        Give.text = "微信を賞する：player_helper";
        #endregion
        #region 帮助文本
        HelpText.text = "今のあなたはゲームをダウンロードして、まだどのように操作することができないと思って、私に教えに来て、ゲームの規則はとても簡単で、あなたは限られた時間の内に、鍵と門を見つけて宮殿に侵入して、早く遊びに行きましょう!";
        #endregion
        #region 游戏关卡文本
        GameShade.text = "ゲームタイム中、右上ボタンを押してゲームを継続する";
        #endregion
        #region 挑战结算UI文本
        Logo.text = "小藍虫:ご成功おめでとうございます";
        LoadText.text = "ホームに戻る";
        NextText.text = "次の関門";
        Award.text = "2枚の金貨";
        NoLogo.text = "関ジャニの失敗は残念です";
        NoLogoText.text = "ホームに戻る";
        NoNextText.text = "再挑戦";
        #endregion

    }

    /// <summary>
    /// The paths are relative to the object that holds Vive, so this component has to sit on that
    /// same object. Transform.Find returns null for a missing child, and the GetComponent call on
    /// that result then throws.
    /// </summary>
    public void Init()
    {
        vive = GetComponent<Vive>();
        Language = transform.Find("SetUI/Language").GetComponent<Dropdown>();
        // Picking an option rewrites the texts, stores the index on vive and passes it to
        // vive.controller.languageBtn. An index outside 0 to 2 changes nothing.
        Language.onValueChanged.AddListener((Value) =>
        {
            if (Value == 0)
            {
                Chinese();
                vive.LanguageIndex = 0;
                vive.controller.languageBtn(0);

            }
            else if (Value == 1)
            {
                English();
                vive.LanguageIndex = 1;
                vive.controller.languageBtn(1);

            }
            else if (Value == 2)
            {
                Japanese();
                vive.LanguageIndex = 2;
                vive.controller.languageBtn(2);
            }
        });
        #region 主页面文本初始化
        StartGameText = transform.Find("MainBg/StartGame/Text").GetComponent<Text>();
        EndlessText = transform.Find("MainBg/Endless/Text").GetComponent<Text>();
        SkinText = transform.Find("MainBg/Skin/Text").GetComponent<Text>();
        PlayerBuy_2 = transform.Find("MainBg/Skin/Player_2/Buy/Text").GetComponent<Text>();
        HintText_2 = transform.Find("MainBg/Skin/Player_2/Hint/Text").GetComponent<Text>();
        YesText_2 = transform.Find("MainBg/Skin/Player_2/Hint/Yes/Text").GetComponent<Text>();
        NoText_2 = transform.Find("MainBg/Skin/Player_2/Hint/No/Text").GetComponent<Text>();
        PlayerBuy_3 = transform.Find("MainBg/Skin/Player_3/Buy/Text").GetComponent<Text>();
        HintText_3 = transform.Find("MainBg/Skin/Player_3/Hint/Text").GetComponent<Text>();
        YesText_3 = transform.Find("MainBg/Skin/Player_3/Hint/Yes/Text").GetComponent<Text>();
        NoText_3 = transform.Find("MainBg/Skin/Player_3/Hint/No/Text").GetComponent<Text>();
        ShopUILogoText = transform.Find("MainBg/ShopUI/Logo").GetComponent<Text>();
        SpeedBuy = transform.Find("MainBg/ShopUI/SpeedUp/Buy/Text").GetComponent<Text>();
        ShieldBuy = transform.Find("MainBg/ShopUI/Shield/Buy/Text").GetComponent<Text>();
        Connection = transform.Find("SetUI/Connection").GetComponent<Text>();
        Give = transform.Find("SetUI/Give").GetComponent<Text>();
        #endregion
        #region 帮助文本
        HelpText = transform.Find("HelpUI/Text").GetComponent<Text>();
        #endregion
        #region 游戏关卡文本
        // This is the text of the same GameShade overlay that OperationUI shows while paused.
        GameShade = transform.Find("CombatImg/OperationUI/GameShade/Text").GetComponent<Text>();
        #endregion
        #region 挑战结算UI文本
        Logo = transform.Find("VictoryUI/Logo").GetComponent<Text>();
        LoadText = transform.Find("VictoryUI/LoadMain/Text").GetComponent<Text>();
        NextText = transform.Find("VictoryUI/NextTime/Text").GetComponent<Text>();
        // Award is the plain text directly under VictoryUI, not a button label.
        Award = transform.Find("VictoryUI/Text").GetComponent<Text>();
        NoLogo = transform.Find("LosingUI/Logo").GetComponent<Text>();
        // NoNextText labels LosingUI's NextTime button, which reloads the lost level; NoLogoText
        // labels LoadMain, which returns to the main menu.
        NoNextText = transform.Find("LosingUI/NextTime/Text").GetComponent<Text>();
        NoLogoText = transform.Find("LosingUI/LoadMain/Text").GetComponent<Text>();
        #endregion
    }

    public void UpdateData()
    {
        // The texts are refreshed from vive.LanguageIndex, e.g. a stored 1 gives English.
        if (vive.LanguageIndex == 0)
        {
            Chinese();
        }
        else if (vive.LanguageIndex == 1)
        {
            English();
        }
        else
        {
            Japanese();
        }

        // Setting Dropdown.value fires onValueChanged when the value differs. The listener above
        // then applies the same language again and calls languageBtn, so the dropdown, vive and
        // the texts end up agreeing.
        Language.value = vive.LanguageIndex;
    }
}
