using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// The first shell clone found; the tests set its rotation before a wall hit and check it
    /// after.
    /// </summary>
    static GameObject Shell => GameObject.Find("enemyMermi(Clone)");
    /// <summary>
    /// One shot sound per volley, so a three-shell spread still counts as one shot.
    /// </summary>
    static int Shots(string enemy) => Get<AudioSource>(enemy + "/Turret").oneShots.Count;

    /// <summary>Plays level1 with only the given enemy left.</summary>
    static void Only(string enemy)
    {
        Play("level1");
        foreach (string other in new[] { "Enemy1", "Enemy2", "Enemy3" }.Where(e => e != enemy))
            Object.Destroy(GameObject.Find(other));
    }

    [Fact]
    public void SingleShotTurretFiresWhenItsRayMeetsThePlayer()
    {
        Only("Enemy1");
        Transform turret = GameObject.Find("Enemy1/Turret").transform, hull = GameObject.Find("Enemy1/Hull").transform;
        // Waits frame by frame for the first volley, so every later wait is timed from that shot.
        Frames.Until(() => Shots("Enemy1") == 1);
        Assert.Equal(1, Count("enemyMermi(Clone)"));
        // Shells leave along their own up axis at speed 6.
        Assert.Equal(Shell.transform.up * 6, (Vector3)Shell.GetComponent<Rigidbody2D>().velocity);
        Assert.True(Get<ParticleSystem>("Enemy1/Turret/ates").isPlaying);
        Run("wait 0.05");
        // Recoil: 0.05 s after firing, the turret sits 0.07 away from the hull; by 0.15 s it is
        // back.
        Assert.Equal(0.07f, Vector3.Distance(turret.position, hull.position), 3);
        Run("wait 0.1");
        Assert.Equal(hull.position, turret.position);
        // The second shot comes between 1.4 and 1.5 s after the first.
        Run("wait 1.25");
        Assert.Equal(1, Shots("Enemy1"));
        Run("wait 0.1");
        Assert.Equal(2, Shots("Enemy1"));

        // Two seconds of pause bring no shot.
        Run("click Canvas/Pause", "wait 2");
        Assert.Equal(2, Shots("Enemy1"));
        Run("click Canvas/Pause");

        // Something between the turret and the tank blocks the shot.
        GameObject.Find("Walls/lego4").transform.position = new Vector3(-2, 0, 0);
        Run("wait 3");
        Assert.Equal(2, Shots("Enemy1"));
    }

    [Fact]
    public void SpreadTurretFiresThreeShells()
    {
        Only("Enemy2");
        Frames.Until(() => Shots("Enemy2") == 1);
        float angle = GameObject.Find("Enemy2/Turret").transform.rotation.eulerAngles.z;
        var shells = Engine.Roots.Where(o => o.name == "enemyMermi(Clone)").Select(o => o.transform.rotation.eulerAngles.z).ToArray();
        // One shell straight ahead and one 10 degrees to each side of the turret.
        Assert.Equal(new[] { angle, angle + 10, angle - 10 }, shells, (a, b) => System.Math.Abs(a - b) < 0.01f);
        Run("wait 0.6");
        Assert.Equal(1, Shots("Enemy2"));
        Run("wait 0.15");
        // The next volley comes between 0.6 and 0.75 s after the first; two volleys of three make
        // 6 shells.
        Assert.Equal((2, 6), (Shots("Enemy2"), Count("enemyMermi(Clone)")));
    }

    [Fact]
    public void BurstTurretFiresTwoShellsThenWaits()
    {
        Only("Enemy3");
        Frames.Until(() => Shots("Enemy3") == 1);
        // The second shell of a burst comes between 0.15 and 0.25 s after the first, each with its
        // own sound.
        Run("wait 0.15");
        Assert.Equal(1, Shots("Enemy3"));
        Run("wait 0.1");
        Assert.Equal((2, 2), (Shots("Enemy3"), Count("enemyMermi(Clone)")));
        // The next burst starts between 0.85 and 1.05 s after the first.
        Run("wait 0.6");
        Assert.Equal(2, Shots("Enemy3"));
        Run("wait 0.2");
        Assert.Equal(3, Shots("Enemy3"));
    }

    [Fact]
    public void EnemyShellsBounceAndCostLives()
    {
        Only("Enemy2");
        // Two spread volleys give six shells to spend on the hits below.
        Frames.Until(() => Shots("Enemy2") == 2);
        Shell.transform.rotation = Quaternion.Euler(0, 0, 30);
        Run("hit enemyMermi(Clone) Walls/lego1 -6.5 0");
        // A side wall mirrors the angle: 30 becomes 330.
        Assert.Equal(330f, Shell.transform.rotation.eulerAngles.z, 2);
        Run("hit enemyMermi(Clone) Walls/lego3 0 5.5");
        // The second wall hit removes the shell and leaves one particle effect.
        Assert.Equal((5, 1), (Count("enemyMermi(Clone)"), Count("particleMermi(Clone)")));
        // The outer border removes a shell on its first hit.
        Run("hit enemyMermi(Clone) Walls/sinir");
        Assert.Equal(4, Count("enemyMermi(Clone)"));

        Get<Rigidbody2D>("Tank").velocity = new Vector2(1, 1);
        Run("hit enemyMermi(Clone) Tank");
        // Each hit on the tank costs a life (3 to 2), removes that shell, stops the tank and
        // vibrates once.
        Assert.Equal((2, 3), (Game.can, Count("enemyMermi(Clone)")));
        Assert.Equal(0f, Get<Rigidbody2D>("Tank").velocity.magnitude);
        Assert.Single(AndroidJavaObject.calls, c => c.EndsWith("vibrate()"));

        PlayerPrefs.SetInt("vibrate", 0);
        // With vibrate stored as 0, a hit still costs a life but adds no vibration call.
        Run("hit enemyMermi(Clone) Tank");
        Assert.Equal(1, Game.can);
        Assert.Single(AndroidJavaObject.calls, c => c.EndsWith("vibrate()"));

        // The last life destroys the player, spawns one explosion with its sound, and ends the
        // game.
        Run("hit enemyMermi(Clone) Tank");
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal(1, Count("patlama(Clone)"));
        Assert.Contains(Get<AudioSource>("GameManager").oneShots, clip => clip.name == "patlama");
        Assert.True(Game.gameOver);
    }
}
