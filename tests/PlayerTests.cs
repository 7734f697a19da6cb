/*
 * Drives a tank level through scripted input strings and checks where the tank, turret and shells
 * end up. Stick drags move and turn the hull, taps aim and fire, and shell collisions bounce,
 * remove or destroy objects. Each test starts a level with Play, or sets PlayerPrefs before it,
 * then alternates Run steps with assertions, so the order of the Run calls is the order of events
 * in the game.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerTests : GameTest
{
    static Transform Tank => GameObject.Find("Tank").transform;
    static Transform Turret => GameObject.Find("Player/Turret").transform;
    /// <summary>
    /// Found afresh on every read, so once one shell is removed it returns another live clone, or
    /// null when none is left.
    /// </summary>
    static GameObject Shell => GameObject.Find("mermi(Clone)");

    [Fact]
    public void LeftStickMovesAndTurnsTheTank()
    {
        Play("level1");
        Run("drag Tank 100 0", "wait 0.5");
        Assert.Equal(3.1f, Tank.position.x, 3);
        Assert.Equal(-3f, Tank.position.y, 3);
        Assert.InRange(Tank.rotation.eulerAngles.z, 269, 275);
        // The turret must sit exactly on the hull after the move.
        Assert.Equal(Tank.position, Turret.position);
        Run("release Tank", "wait 0.5");
        Assert.Equal(3.1f, Tank.position.x, 3);

        Get<JoystickUI>("Tank").hareketModu = HareketModu.SadeceY;
        Run("drag Tank 100 -50", "release Tank");
        // From (3.1, -3), the drag's -50 moves only y, to -3.05, and its 100 in x is dropped; the
        // next drag checks the opposite mode the same way.
        Assert.Equal((3.1f, -3.05f), (Tank.position.x, Tank.position.y), new Near());
        Get<JoystickUI>("Tank").hareketModu = HareketModu.SadeceX;
        Run("drag Tank 50 100", "release Tank");
        Assert.Equal((3.15f, -3.05f), (Tank.position.x, Tank.position.y), new Near());

        // Against a wall the tank moves in the physics steps, 50 a second, not in the 60 frames.
        Get<JoystickUI>("Tank").hareketModu = HareketModu.XveY;
        Tank.position = new Vector3(-6, -3, 0);
        Run("hit Tank Walls/lego1 -6.5 -3", "drag Tank 0 100", "wait 1");
        Assert.InRange(Tank.position.y, 1.9f, 2.15f);

        // Nothing moves while paused or once the game is lost.
        Run("release Tank", "click Canvas/Pause", "drag Tank 100 0", "wait 0.5");
        Assert.Equal(-6f, Tank.position.x, 3);
        Run("release Tank", "click Canvas/Pause");
        // The test relies on three of these calls losing the game, after which the drag must leave
        // y inside the same band as before.
        Game.vuruldum();
        Game.vuruldum();
        Game.vuruldum();
        Run("drag Tank 0 -100", "wait 0.5");
        Assert.InRange(Tank.position.y, 1.9f, 2.15f);
    }

    [Fact]
    public void TapFiresTowardTheTappedPoint()
    {
        Play("level1");
        Run("tap 740 460");
        Assert.Equal(1, Count("mermi(Clone)"));
        // Tapping (740, 460) aims the turret at 315 degrees, and the shell's velocity (4.24, 4.24)
        // has length 6, the same speed that shows as -6 in the aim-stick test.
        Assert.Equal(315f, Turret.rotation.eulerAngles.z, 2);
        Assert.Equal((4.24f, 4.24f), (Shell.GetComponent<Rigidbody2D>().velocity.x, Shell.GetComponent<Rigidbody2D>().velocity.y), new Near());
        Assert.True(Get<ParticleSystem>("Player/Turret/ates").isPlaying && Get<ParticleSystem>("Player/Turret/duman").isPlaying);
        Assert.Single(Get<AudioSource>("Player/Turret").oneShots);

        // With sound off, the single recorded one-shot must still be the first shot's, and the tap
        // while paused must not add a shell.
        PlayerPrefs.SetInt("sound", 0);
        Run("click Canvas/Pause", "tap 640 960");
        Assert.Equal(1, Count("mermi(Clone)"));
        Run("click Canvas/Pause", "tap 640 960");
        Assert.Equal(2, Count("mermi(Clone)"));
        Assert.Single(Get<AudioSource>("Player/Turret").oneShots);
    }

    [Fact]
    public void AimStickTurnsTheTurretWhenKontrolIsZero()
    {
        PlayerPrefs.SetInt("kontrol", 0);
        Play("level1");
        // After a 100-unit left drag on the aim stick, the turret holds 90 degrees, and the later
        // tap fires along that angle instead of turning toward the tapped point.
        Run("drag Player/Turret -100 0", "release Player/Turret");
        Assert.Equal(90f, Turret.rotation.eulerAngles.z, 2);
        Run("tap 640 960");
        Assert.Equal(90f, Turret.rotation.eulerAngles.z, 2);
        Assert.Equal(-6f, Shell.GetComponent<Rigidbody2D>().velocity.x, 2);
    }

    [Fact]
    public void ShellsBounceVanishAndDestroyEnemies()
    {
        Play("level2");
        Run("tap 640 960", "tap 640 960", "tap 640 960", "tap 640 960");
        Shell.transform.rotation = Quaternion.Euler(0, 0, 30);
        Run("hit mermi(Clone) Walls/lego3 0 5.5");
        // A hit on lego3 turns 30 degrees into 150 (180 − 30); the hit on lego1 below turns 30
        // into 330 (360 − 30).
        Assert.Equal(150f, Shell.transform.rotation.eulerAngles.z, 2);
        Run("hit mermi(Clone) Walls/lego3 0 5.5");
        // The second wall hit removes that shell and leaves one particleMermi clone, taking four
        // shells to three.
        Assert.Equal((3, 1), (Count("mermi(Clone)"), Count("particleMermi(Clone)")));

        Shell.transform.rotation = Quaternion.Euler(0, 0, 30);
        Run("hit mermi(Clone) Walls/lego1 -6.5 0");
        Assert.Equal(330f, Shell.transform.rotation.eulerAngles.z, 2);
        // A hit on sinir removes the shell at once, with no bounce first.
        Run("hit mermi(Clone) Walls/sinir");
        Assert.Equal((2, 2), (Count("mermi(Clone)"), Count("particleMermi(Clone)")));

        Run("hit mermi(Clone) Enemy2/Hull");
        Assert.Null(GameObject.Find("Enemy2"));
        Assert.Equal((1, 1), (Count("mermi(Clone)"), Count("patlama(Clone)")));
        Assert.Equal(1, Game.tankVurma);
        Assert.Contains(Get<AudioSource>("GameManager").oneShots, clip => clip.name == "patlama");

        // Ten seconds on, the blast is back in its pool and hidden, though its shell is gone.
        Object.Destroy(GameObject.Find("Enemy1"));
        Object.Destroy(GameObject.Find("Enemy3"));
        Run("wait 10.1");
        // GameObject.Find skips inactive objects, so the hidden blast is looked up among the
        // engine roots instead.
        Assert.False(System.Linq.Enumerable.Single(Engine.Roots, o => o.name == "patlama(Clone)").activeSelf);
    }

    [Fact]
    public void ShellRemovesABlock()
    {
        Play("level1");
        Run("tap 640 960", "hit mermi(Clone) Block/kutu");
        Assert.Null(GameObject.Find("Block"));
    }
}

class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
{
    public bool Equals((float, float) a, (float, float) b) => System.Math.Abs(a.Item1 - b.Item1) < 0.01f && System.Math.Abs(a.Item2 - b.Item2) < 0.01f;
    /// <summary>
    /// Every pair hashes alike, so each comparison falls through to the 0.01 tolerance in Equals,
    /// which a real hash could not honour.
    /// </summary>
    public int GetHashCode((float, float) value) => 0;
}
