/*
 * Drives the level's trigger areas and props through Play's commands and checks printed lines, the
 * on-screen message and positions. The tests cover the shichen gates, teleport doors, wells,
 * doors, underwater blur, eyes, the view camera, fires and the coconut thrower. The last test
 * builds its own small hierarchy, outside the level, to pin down FindChildByRecursive's search
 * order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests
{
    [Fact]
    public void OneShichenGateLetsThePlayerThrough()
    {
        Play.Level();
        int through = 0;
        // One gate per ShiChen name, named "Gate" plus the name, e.g. "Gate" + the first enum
        // name.
        foreach (string gate in Enum.GetNames<ShiChen>().Select(s => "Gate" + s))
        {
            Play.Run("enter " + gate);
            // A passed gate is removed; a refused one stays and sends the player back to
            // ReturnPos.
            if (Play.Find(gate) == null)
            {
                through++;
                Assert.Equal("欢迎来到龙城堡！", Play.Message);
            }
            else
            {
                Assert.Equal("时辰错误，请重新进去其它门", Play.Message);
                Assert.Equal(Play.Find("ReturnPos").transform.position, Play.Find("Player").transform.position);
            }
        }
        // Exactly one gate in the whole set lets the player through.
        Assert.Equal(1, through);
    }

    [Fact]
    public void TeleportDoorPutsThePlayerAtTheOtherDoor()
    {
        Play.Level();
        Assert.Contains("sound Teleport", Play.Run("enter TransDoor1"));
        // The player lands on the Target child of the other door, not on the door itself.
        Assert.Equal(Play.Find("TransDoor2").transform.Find("Target").position, Play.Find("Player").transform.position);
    }

    [Fact]
    public void FiveWaterSpiritsUnlockTheWoodHouse()
    {
        Play.Level();
        Play.Run("enter WoodHouse");
        Assert.Equal("请收集足够的水灵气", Play.Message);
        // While locked, leaving plays no close-door animation.
        Assert.DoesNotContain("close door", Play.Run("exit WoodHouse"));
        // Entering the same well twice counts once, since the well is removed after the first
        // entry.
        Play.Run("enter Well1", "enter Well1");
        Assert.Equal("水灵气加1，当前值为1", Play.Message);
        Assert.Null(Play.Find("Well1"));
        Play.Run("enter Well2", "enter Well3", "enter Well4", "enter Well5");
        Assert.Equal("你已收集五个水灵气，木屋门已经解锁", Play.Message);
        Assert.Contains("anim WoodHouse: open door", Play.Run("enter WoodHouse"));
        Assert.Contains("anim WoodHouse: close door", Play.Run("exit WoodHouse"));
    }

    [Fact]
    public void VillageDoorAndNotice()
    {
        Play.Level();
        Assert.Contains("anim VillageDoor: opendoor", Play.Run("enter VillageDoor"));
        Assert.Contains("anim VillageDoor: shutdoor", Play.Run("exit VillageDoor"));
        Play.Run("enter VillageNotice");
        Assert.Equal("前面发现一个村庄！", Play.Message);
        Assert.Null(Play.Find("VillageNotice"));
    }

    [Fact]
    public void DoubleDoorOpensShutsAndFollowsThePlayer()
    {
        Play.Level();
        // LeafR's local y angle in degrees: 0 shut, 90 open.
        Func<float> leaf = () => Play.Find("LeafR").transform.localRotation.eulerAngles.y;
        Play.Run("enter DoubleDoor");
        // Before doorTrigger is enabled (QuestTests enables it through the element fires),
        // entering leaves the door shut.
        Assert.Equal(0, leaf(), 1);
        Play.Get<TgWx>("TgWx").doorTrigger.enabled = true;
        // The leaf turns at about 75 degrees a second: 45 after 0.6 s, 90 after 1.2 s, and closing
        // takes the same 1.2 s.
        Play.Run("enter DoubleDoor", "wait 0.6");
        Assert.Equal(45, leaf(), 1);
        Play.Run("wait 0.6");
        Assert.Equal(90, leaf(), 1);
        Play.Run("exit DoubleDoor", "wait 1.2");
        Assert.Equal(0, leaf(), 1);
        // A short visit, 0.5 s in and then out, still ends fully shut.
        Play.Run("enter DoubleDoor", "wait 0.5", "exit DoubleDoor", "wait 2.5");
        Assert.Equal(0, leaf(), 1);
        // Re-entering while the door closes does not bring it to 90 within 0.7 s; it reaches 90
        // only after 1.3 s more.
        Play.Run("enter DoubleDoor", "wait 1.3", "exit DoubleDoor", "wait 0.5", "enter DoubleDoor", "wait 0.7");
        Assert.NotEqual(90, leaf(), 1);
        Play.Run("wait 1.3");
        Assert.Equal(90, leaf(), 1);
    }

    [Fact]
    public void BlurIsOnOnlyUnderWater()
    {
        Play.Level();
        BlurOptimized blur = Play.Get<BlurOptimized>("Camera");
        Assert.False(blur.enabled);
        // Going down 3 turns the blur on, and coming back up by only 1 already turns it off.
        Play.Run("move 0 -3 0");
        Assert.True(blur.enabled);
        Assert.Contains("BlurOptimized,", Play.Run("print Camera"));
        Play.Run("move 0 1 0");
        Assert.False(blur.enabled);
    }

    [Fact]
    public void EyesShowWhileInside()
    {
        Play.Level();
        string shown = Play.Run("enter Eyes");
        // All four eyes show on entry; leaving hides at least Eye4.
        Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.Contains("show Eye" + i, shown));
        Assert.Contains("hide Eye4", Play.Run("exit Eyes"));
    }

    [Fact]
    public void CameraLooksAtItsTarget()
    {
        Play.Level();
        Transform cam = Play.Find("ViewCamera").transform, player = Play.Find("Player").transform;
        // After one frame and again after a move, the camera's forward points at the player to 4
        // decimals.
        foreach (string move in new[] { "wait 0.1", "move 5 0 3" })
        {
            Play.Run(move);
            Assert.Equal(1, Vector3.Dot(cam.forward, (player.position - cam.position).normalized), 4);
        }
    }

    [Fact]
    public void PlainFireTogglesOnlyInRange()
    {
        Play.Level();
        Assert.Contains("show Fire2Flame", Play.Run("enter Fire2", "key F"));
        Assert.Contains("hide Fire2Flame", Play.Run("key F"));
        // Outside Fire2's area, F no longer changes the flame.
        Assert.DoesNotContain("Fire2Flame", Play.Run("exit Fire2", "key F"));
    }

    [Fact]
    public void CoconutThrowerThrowsForward()
    {
        Play.Level();
        Play.Run("key LeftControl", "mouse 0 down");
        GameObject[] thrown = Engine.objects.Where(o => o.name == "Coconut(Clone)").ToArray();
        // LeftControl then left down leaves two coconut clones; the second moves at 20 along z.
        Assert.Equal(2, thrown.Length);
        Assert.Equal(20, thrown[1].GetComponent<Rigidbody>().velocity.z, 3);
    }

    [Fact]
    public void FindChildByRecursivePrefersShallowThenDepthFirst()
    {
        Transform root = new GameObject("root").transform, a = Child("A", root), b = Child("B", root);
        Transform deep = Child("X", Child("C", a));
        Child("X", b);
        // A/C/X wins over the shallower B/X because A's whole subtree is searched before B's.
        Assert.Same(deep, root.FindChildByRecursive("X"));
        Transform direct = Child("X", root);
        // A direct child of root is found ahead of any deeper match.
        Assert.Same(direct, root.FindChildByRecursive("X"));
        Assert.Null(root.FindChildByRecursive("Y"));
    }

    /// <summary>
    /// Makes a named object under parent; SetParent keeps its zero local position.
    /// </summary>
    static Transform Child(string name, Transform parent)
    {
        Transform t = new GameObject(name).transform;
        t.SetParent(parent);
        return t;
    }
}
