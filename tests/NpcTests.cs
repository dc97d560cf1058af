/*
 * Checks the NPC dialogue and the map it unlocks. The test reads group 0 of Npc/DialogueData.xml
 * and expects each line in TxtPlayer or TxtNpc according to its Person attribute. It also checks
 * that a player facing away starts nothing, and that the map camera's zoom stays within its
 * limits.
 */
using System.Xml;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class NpcTests
{
    [Fact]
    public void TalkShowsEachLineThenUnlocksTheMap()
    {
        Play.Level();
        XmlDocument xml = new XmlDocument();
        xml.Load(Application.dataPath + "/Npc/DialogueData.xml");
        XmlNodeList lines = xml.SelectNodes("Dialogues/Dialogue[@Group=0]");
        Assert.Contains("show DialogueWin", Play.Run("goto NPC"));
        Assert.False(Play.Get<FirstPersonController>("Player").enabled);
        for (int i = 0; i < lines.Count; i++)
        {
            // The first line shows on arrival; each later line needs one left click.
            if (i > 0) Play.Run("mouse 0 down", "mouse 0 up");
            string box = lines[i].Attributes["Person"].Value == "Player" ? "TxtPlayer" : "TxtNpc";
            Assert.Equal(lines[i].Attributes["Text"].Value, Play.Get<UnityEngine.UI.Text>(box).text);
        }
        // One more click after the last line closes the window, sets the NPC's Judge bool false,
        // gives back control and unlocks the map.
        string last = Play.Run("mouse 0 down", "mouse 0 up");
        Assert.Contains("hide DialogueWin", last);
        Assert.Contains("anim NPC: Judge False", last);
        Assert.True(Play.Get<FirstPersonController>("Player").enabled);
        Assert.True(MapWin.isUnlocked);
    }

    [Fact]
    public void PlayerLookingAwayStartsNothing()
    {
        Play.Level();
        Transform player = Play.Find("Player").transform;
        // Standing there turned 180 degrees, half a second passes with no dialogue.
        player.position = new Vector3(0, 0, -52);
        player.rotation = Quaternion.Euler(0, 180, 0);
        Assert.DoesNotContain("DialogueWin", Play.Run("wait 0.5"));
        Assert.False(MapWin.isUnlocked);
    }

    [Fact]
    public void MapOpensOnlyAfterTheTalkAndZoomsWithinItsBounds()
    {
        Play.Level();
        Assert.DoesNotContain("MapWindow", Play.Run("key M"));
        Play.Run("goto NPC", "wait 0.1", "mouse 0 down", "mouse 0 up", "mouse 0 down", "mouse 0 up", "mouse 0 down", "mouse 0 up",
            "mouse 0 down", "mouse 0 up", "mouse 0 down", "mouse 0 up", "mouse 0 down", "mouse 0 up");
        // The window and its camera show together, in that order.
        Assert.Contains("show MapWindow\nshow MapCamera", Play.Run("key M"));
        Camera cam = Play.Get<Camera>("MapCamera");
        // Holding Equals stops the size at 30 and holding Minus stops it at 240, however long
        // either is held.
        Play.Run("hold Equals 30");
        Assert.Equal(30, cam.orthographicSize);
        Play.Run("hold Minus 30");
        Assert.Equal(240, cam.orthographicSize);
        Assert.Contains("hide MapWindow\nhide MapCamera", Play.Run("key M"));
    }
}
