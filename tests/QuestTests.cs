/*
 * Plays the quests that lead to the element tokens and the tower. It covers tokens and their
 * poles, the five-pole tower door, the tower ending the level, the magic square, the coconut shy,
 * and the element fires that switch the double door's trigger. State such as Game.lpState is read
 * or set directly where a test needs to skip steps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests
{
    /// <summary>
    /// Each digit goes to the next cell: Cells("27") gives enter Cell1, key Alpha2, exit Cell1,
    /// enter Cell2, key Alpha7, exit Cell2.
    /// </summary>
    static string[] Cells(string digits) =>
        digits.SelectMany((d, i) => new[] { "enter Cell" + (i + 1), "key Alpha" + d, "exit Cell" + (i + 1) }).ToArray();

    [Fact]
    public void TokenShowsItsIconAndMarksItsElement()
    {
        Play.Level();
        Assert.Contains("show JinIcon", Play.Run("enter JinToken"));
        // lpState is indexed by the WxType value of the token's element.
        Assert.True(Game.lpState[(int)WxType.Jin]);
        Assert.Null(Play.Find("JinToken"));
        Assert.Equal("你得到了一个金令牌", Play.Message);
    }

    [Fact]
    public void PoleNeedsItsTokenAndCountsOnce()
    {
        Play.Level();
        Play.Run("enter JinPole");
        Assert.Equal("需要得到金令牌，才能激活...", Play.Message);
        Assert.Contains("show JinPoleEffect", Play.Run("enter JinToken", "enter JinPole"));
        Play.Run("enter JinPole");
        // Entering an active pole again does not raise the count.
        Assert.Equal(1, Csz.activePoleCount);
    }

    [Fact]
    public void TowerDoorOpensAtFivePolesOnlyOnce()
    {
        Play.Level();
        Play.Run("enter TowerDoor");
        Assert.Equal("需要激活所有五行龙柱，才能进入传送塔...", Play.Message);
        // Marks every token as owned without collecting any, so that all five poles can light.
        Array.Fill(Game.lpState, true);
        Play.Run("enter JinPole", "enter MuPole", "enter ShuiPole", "enter HuoPole", "enter TuPole");
        Assert.Contains("show TowerEffect", Play.Run("enter TowerDoor", "wait 1.6"));
        // After 1.6 s the doors have slid to -1.6 and 1.6 and Statue1 faces 180 degrees.
        Assert.Equal(-1.6f, Play.Find("DoorL").transform.localPosition.x, 3);
        Assert.Equal(1.6f, Play.Find("DoorR").transform.localPosition.x, 3);
        Assert.Equal(180, Play.Find("Statue1").transform.rotation.eulerAngles.y, 1);
        // A second entry does not open the door again.
        Assert.DoesNotContain("TowerDoorOpen", Play.Run("enter TowerDoor"));
    }

    [Fact]
    public void TowerEndsTheLevel()
    {
        Play.Level();
        Play.Run("enter Tower");
        Assert.Equal("开始传送，恭喜过关...", Play.Message);
        // The scene changes between 2.9 and 3.1 s after entering.
        Assert.DoesNotContain("scene", Play.Run("wait 2.9"));
        Assert.Contains("scene Scenes/MainMenu", Play.Run("wait 0.2"));
    }

    [Fact]
    public void MagicSquareFinishesAndGivesItsToken()
    {
        Play.Level();
        Assert.Contains("show JggWin", Play.Run("enter MagicSquare"));
        // Cells 1 to 8 get 2 7 6 9 5 1 4 3; with 8 in Cell9 the rows 276, 951 and 438 each sum to
        // 15, a magic square.
        string played = Play.Run(Cells("27695143"));
        // A placed digit changes both the cell's texture and the matching Img sprite.
        Assert.Contains("texture Cell1: 2\nsprite Img1: 2", played);
        Assert.Contains("text R1: 15", played);
        Play.Run("enter Cell9", "key Alpha8");
        Assert.Equal("恭喜过关...", Play.Message);
        // Once finished, digit keys change no cell.
        Assert.DoesNotContain("texture", Play.Run("key Alpha1"));
        Assert.Contains("show TuToken", Play.Run("wait 3"));
        Assert.Null(Play.Find("JggWin"));
    }

    [Fact]
    public void MagicSquareMovesAPlacedDigitAndNeedsAMagicSquare()
    {
        Play.Level();
        Play.Run("enter MagicSquare");
        // The key goes to Cell2, entered while still in Cell1, because Cell1 was left before the
        // key was pressed.
        Assert.Contains("texture Cell2: 7", Play.Run("enter Cell1", "enter Cell2", "exit Cell1", "key Alpha7", "exit Cell2"));
        // Placing 5 in Cell2 after Cell1 moves it there and clears Cell1 to 0, so each digit sits
        // in one cell at most.
        Assert.Contains("texture Cell1: 0", Play.Run(Cells("55")));
        // 1 to 9 in order is not magic (the first row sums to 6), so the puzzle stays unfinished.
        Play.Run(Cells("123456789"));
        Assert.False(Play.Get<Jgg>("MagicSquare").isFinished);
        Assert.NotEqual("恭喜过关...", Play.Message);
    }

    [Fact]
    public void CoconutShyKnocksTargetsAndGivesItsToken()
    {
        Play.Level();
        // Before stepping on the Mat, a click throws nothing.
        Assert.DoesNotContain("sound Throw", Play.Run("mouse 0 down", "mouse 0 up"));
        Assert.Contains("show CrossHair", Play.Run("enter Mat"));
        Assert.Contains("sound Throw", Play.Run("mouse 0 down", "mouse 0 up"));
        Transform hand = Play.Find("RightHand").transform;
        // The coconut appears 0.5 in front of RightHand.
        Assert.Contains(Engine.objects, o => o.name == "Coconut(Clone)" && (o.transform.position - hand.position - hand.forward * 0.5f).magnitude < 0.01f);
        // Two hits on Target1, then 1 s later its holder is turned to 275 degrees; 5.6 s after
        // that it is back at local rotation 0.
        Play.Run("hit Target1 Coconut", "hit Target1 Coconut", "wait 1");
        Assert.Equal(275, Play.Find("Holder1").transform.rotation.eulerAngles.y, 1);
        Play.Run("wait 5.6");
        Assert.Equal(0, Play.Find("Holder1").transform.localRotation.y, 3);
        // Knocking all four targets gives the token, and throwing stops afterwards.
        Assert.Contains("show MuToken", Play.Run("hit Target1 Coconut", "hit Target2 Coconut", "hit Target3 Coconut", "hit Target4 Coconut"));
        Assert.DoesNotContain("sound Throw", Play.Run("mouse 0 down", "mouse 0 up"));
    }

    [Fact]
    public void ElementFiresOpenTheDoorOnlyForTheAnswer()
    {
        Play.Level();
        TgWx tg = Play.Get<TgWx>("TgWx");
        // The answer is the two elements whose Game.Han name matches the names of the two
        // materials' textures.
        WxType[] answer = new[] { tg.wxMat1, tg.wxMat2 }.Select(m => Enum.GetValues<WxType>().First(t => Game.Han(t) == m.mainTexture.name)).ToArray();
        Assert.Contains($"show {answer[0]}Flame", Play.Run($"enter {answer[0]}Fire", "key F"));
        Assert.Contains($"hide {answer[0]}Flame", Play.Run("key F"));
        // With answer[0] off and on again and answer[1] lit, the door trigger ends up enabled.
        Play.Run("key F", $"exit {answer[0]}Fire", $"enter {answer[1]}Fire", "key F", $"exit {answer[1]}Fire");
        Assert.True(tg.doorTrigger.enabled);
        WxType other = Enum.GetValues<WxType>().First(t => !answer.Contains(t));
        // Lighting any third element disables the trigger again.
        Play.Run($"enter {other}Fire", "key F");
        Assert.False(tg.doorTrigger.enabled);
    }
}
