/*
 * Plays the boss area through Play's text commands and checks the lines the stubs print and the
 * objects left afterwards. The tests cover the bow's nock, draw and release, the Basilisk's
 * timeline and skull throws, the health bar dropping per hit, the boss's death into its token, and
 * the skull's explosion. Each test starts from a fresh level via Play.Level, so no state carries
 * between them.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>
    /// One full shot: a right click nocks an arrow, then left down draws the bow and left up fires
    /// it, as the first test checks step by step.
    /// </summary>
    static readonly string[] Shoot = { "mouse 1 down", "mouse 1 up", "mouse 0 down", "mouse 0 up" };

    [Fact]
    public void BowNocksDrawsAndFiresAlongTheArrow()
    {
        Play.Level();
        Assert.Contains("show ShutBow", Play.Run("key B"));
        Assert.Contains("show NockedArrow", Play.Run("mouse 1 down", "mouse 1 up"));
        Assert.Contains("show OpenBow", Play.Run("mouse 0 down"));
        // Kept before the release because the fired arrow's velocity is compared with the nocked
        // arrow's facing.
        Transform nocked = Play.Find("NockedArrow").transform;
        Assert.Contains("sound ShootArrow", Play.Run("mouse 0 up"));
        Rigidbody arrow = Play.Get<Rigidbody>("Arrow(Clone)");
        // Speed 30, checked to 3 decimals, whatever the aim.
        Assert.Equal(30, arrow.velocity.magnitude, 3);
        Assert.Equal(1, Vector3.Dot(arrow.velocity.normalized, nocked.forward), 3);
        // Forcing the velocity straight down and waiting 0.1 s checks that the arrow turns to face
        // its flight: forward.y ends at -1.
        arrow.velocity = new Vector3(0, -30, 0);
        Play.Run("wait 0.1");
        Assert.Equal(-1, arrow.transform.forward.y, 3);
        Assert.Contains("hide ShutBow", Play.Run("key B"));
    }

    [Fact]
    public void BasiliskThrowsFightsAndDiesIntoItsToken()
    {
        Play.Level();
        Transform boss = Play.Find("Basilisk").transform, player = Play.Find("Player").transform;
        Assert.Contains("anim Basilisk: timeline from 0s", Play.Run("enter Basilisk", "wait 1.1"));
        Assert.Equal(1, Vector3.Dot(boss.forward, (player.position - boss.position).normalized), 3);
        float distance = (player.position - Play.Find("SkullSpawn").transform.position).magnitude;
        // The skull's speed equals its distance from SkullSpawn to the player, so it would arrive
        // in about one second.
        Assert.Equal(distance, Play.Get<Rigidbody>("Skull(Clone)").velocity.magnitude, 2);
        Assert.Contains("anim Basilisk: timeline from 3s", Play.Run("goto Basilisk", "wait 1"));
        // The bar's x scale starts at 3 (see the third test) and each hit takes one off: 3 to 2
        // here, 2 to 1 next; the third hit jumps the timeline to 7 s and the fourth changes no
        // bar.
        Assert.Contains("scale HpBar: (2.00, 1.00, 1.00)", Play.Run("key B", "wait 2", Shoot[0], Shoot[1], Shoot[2], Shoot[3], "hit Basilisk Arrow"));
        // The arrow that hits is swapped for a DeadArrow clone.
        Assert.NotNull(Play.Find("DeadArrow(Clone)"));
        Assert.Null(Play.Find("Arrow(Clone)"));
        Assert.Contains("scale HpBar: (1.00, 1.00, 1.00)", Play.Run("wait 2", Shoot[0], Shoot[1], Shoot[2], Shoot[3], "hit Basilisk Arrow"));
        Assert.Contains("anim Basilisk: timeline from 7s", Play.Run("wait 2", Shoot[0], Shoot[1], Shoot[2], Shoot[3], "hit Basilisk Arrow"));
        Assert.DoesNotContain("HpBar", Play.Run("wait 2", Shoot[0], Shoot[1], Shoot[2], Shoot[3], "hit Basilisk Arrow"));
        Assert.Contains("show HuoToken", Play.Run("wait 3"));
        Assert.Null(Play.Find("Basilisk"));
        Assert.Null(Play.Find("HpPanel"));
    }

    [Fact]
    public void HitsOutsideTheAreaDoNotCountAndLeavingHidesTheBar()
    {
        Play.Level();
        Play.Run("enter Basilisk");
        Assert.Contains("hide HpPanel", Play.Run("exit Basilisk"));
        // After leaving the area, hits are not counted and the bar stays at 3.
        string shot = Play.Run("key B", Shoot[0], Shoot[1], Shoot[2], Shoot[3], "hit Basilisk Arrow");
        Assert.DoesNotContain("HpBar", shot);
        Assert.Equal(3, Play.Find("HpBar").transform.localScale.x);
    }

    [Fact]
    public void SkullExplodesAndTheEffectGoes()
    {
        Play.Level();
        Assert.Contains("sound Explode", Play.Run("enter Basilisk", "wait 1.1", "hit Player Skull"));
        Assert.NotNull(Play.Find("Explosion(Clone)"));
        Play.Run("wait 3");
        // The explosion clone is gone 3 s after the hit.
        Assert.Null(Play.Find("Explosion(Clone)"));
    }
}
