/*
 * Checks the main menu's buttons and the in-level pause window. It covers the scene loads in click
 * order, quitting, Escape toggling the pause window along with the controller and cursor, and
 * Escape being ignored while a dialogue is active.
 */
using Example;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuLoadsHelpLevelAndQuits()
    {
        Host.Start();
        // Splitting at "texture" keeps only the scene lines printed before the level starts
        // drawing.
        Assert.Equal("scene Scenes/Help\nscene Scenes/MainMenu\nscene Scenes/WXM\n",
            Play.Run("click BtnHelp", "click Btnreturn", "click BtnStrat").Split("texture")[0]);
        Host.Start();
        Assert.Contains("log Quit game", Play.Run("click BtnQuit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Play.Level();
        FirstPersonController fpc = Play.Get<FirstPersonController>("Player");
        Assert.Contains("show PauseWin", Play.Run("key Escape"));
        Assert.False(fpc.enabled);
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
        Assert.Contains("hide PauseWin", Play.Run("key Escape"));
        Assert.True(fpc.enabled);
        // Resuming locks the cursor again and hides it.
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Play.Run("key Escape");
        Assert.Contains("hide PauseWin", Play.Run("click BtnContinue"));
        Assert.True(fpc.enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Play.Run("key Escape");
        Assert.Contains("scene Scenes/MainMenu", Play.Run("click BtnReturn"));
    }

    [Fact]
    public void EscapeDoesNothingDuringDialogue()
    {
        Play.Level();
        // Set directly so that no dialogue has to be played first.
        NpcDialogue.isActive = true;
        Assert.DoesNotContain("PauseWin", Play.Run("key Escape"));
        Assert.True(Play.Get<FirstPersonController>("Player").enabled);
    }
}
