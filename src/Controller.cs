/*
 * Connects the Vive view to a Model whose person record holds level progress, cards, coins, skins
 * and language. Each handler changes model.person, then reports the new values through a callback
 * supplied by the caller or by calling vive.Initialize. The card, level, skin-purchase and
 * language handlers then pass the person to model.Save. The only exception is the early return
 * when a card count is zero. Wherever the seven values are sent, they go in the order LevelIndex,
 * SpeedCount, PhysicsCount, IsGame, MoneyCount, SkinCount, LanguageIndex.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class Controller
{

    public Vive vive { get; private set; }
    public Model model { get; private set; }
    /// <summary>
    /// Each Controller creates its own Model. The view passed in here is the one the purchase
    /// handlers refresh directly.
    /// </summary>
    public Controller(Vive vive)
    {
        this.vive = vive;
        this.model = new Model();
    }
    //进入关卡选择界面的时候调用届时把Model里面保存的关卡数或者价值数传出去
    public void Initialize(Action<int, int, int, int, int, int, int> action)
    {
        action(model.person.LevelIndex, model.person.SpeedCount, model.person.PhysicsCount, model.person.IsGame, model.person.MoneyCount, model.person.SkinCount, model.person.LanguageIndex);

    }
    //左键按钮点击
    public void LeftLevelBtn(Action<int> action)
    {
        if (model.person.LevelPage == 3)
        {
            model.person.LevelPage = 0;
        }
        else
        {
            model.person.LevelPage += 1;
        }
        action(model.person.LevelPage);
    }
    //右键按钮点击
    public void RightLevelBtn(Action<int> action)
    {
        if (model.person.LevelPage == 0)
        {
            model.person.LevelPage = 3;
        }
        else
        {
            model.person.LevelPage -= 1;
        }
        action(model.person.LevelPage);
    }
    //关卡选择界面中每个页面对应的关卡图标按钮
    public void LoadGames(Action<int> action, int index)
    {
        if (index <= model.person.LevelIndex)
        {
            action(index);
        }
        else
        {
            return;
        }

    }
    /// <summary>
    /// Stores and echoes the selected skin index without calling Save.
    /// </summary>
    public void SkinBtn(Action<int> action, int index)
    {
        model.person.SkinIndex = index;
        action(index);
    }
    //加速卡的购买与使用
    public void SpeedBtn(Action<bool, int> action, bool IsPickUp, int Count)
    {
        if (IsPickUp)
        {
            model.person.MoneyCount -= Count;
            model.person.SpeedCount += 1;
            vive.Initialize(model.person.LevelIndex, model.person.SpeedCount, model.person.PhysicsCount, model.person.IsGame, model.person.MoneyCount, model.person.SkinCount, model.person.LanguageIndex);
        }
        else
        {
            if (model.person.SpeedCount == 0)
            {
                action(false, 0);
                return;
            }
            model.person.SpeedCount -= 1;
            action(true, model.person.SpeedCount);
        }
        model.Save(model.person);
    }
    //特权卡的生成与使用
    public void PhysicsBtn(Action<bool, int> action, bool IsPickUp, int Count)
    {
        if (IsPickUp)
        {
            model.person.MoneyCount -= Count;
            model.person.PhysicsCount += 1;
            vive.Initialize(model.person.LevelIndex, model.person.SpeedCount, model.person.PhysicsCount, model.person.IsGame, model.person.MoneyCount, model.person.SkinCount, model.person.LanguageIndex);
        }
        else
        {
            if (model.person.PhysicsCount == 0)
            {
                action(false, 0);
                return;
            }
            model.person.PhysicsCount -= 1;
            action(true, model.person.PhysicsCount);
        }
        model.Save(model.person);
    }
    //一局游戏结束了调用传出去当前获得的关卡数和游戏金币
    public void LevelAdd(Action<int, int, int, int, int, int, int> action, int Level)
    {
        if (model.person.LevelIndex > Level)
        {
            model.person.MoneyCount += 2;
            action(model.person.LevelIndex, model.person.SpeedCount, model.person.PhysicsCount, model.person.IsGame, model.person.MoneyCount, model.person.SkinCount, model.person.LanguageIndex);
            model.Save(model.person);
            return;
        }
        model.person.MoneyCount += 2;
        model.person.LevelIndex += 1;
        model.person.IsGame = 1;
        action(model.person.LevelIndex, model.person.SpeedCount, model.person.PhysicsCount, model.person.IsGame, model.person.MoneyCount, model.person.SkinCount, model.person.LanguageIndex);
        model.Save(model.person);
    }

    /// <summary>
    /// 皮肤购买
    /// </summary>
    /// <param name="index"></param>
    public void BuySkin(int index)
    {
        switch (index)
        {
            case 2:
                if (model.person.SkinCount == 3)
                {
                    model.person.SkinCount = 4;
                    model.person.MoneyCount -= 50;
                }
                else
                {
                    model.person.SkinCount = 2;
                    model.person.MoneyCount -= 50;
                }
                break;
            case 3:
                if (model.person.SkinCount == 2)
                {
                    model.person.SkinCount = 4;
                    model.person.MoneyCount -= 100;
                }
                else
                {
                    model.person.SkinCount = 3;
                    model.person.MoneyCount -= 100;
                }
                break;
        }
        model.Save(model.person);
        vive.Initialize(model.person.LevelIndex, model.person.SpeedCount, model.person.PhysicsCount, model.person.IsGame, model.person.MoneyCount, model.person.SkinCount, model.person.LanguageIndex);

    }

    /// <summary>
    /// Stores the language and saves it; the view is not refreshed here.
    /// </summary>
    public void languageBtn(int Index)
    {
        model.person.LanguageIndex = Index;
        model.Save(model.person);
    }
}
