using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// The level music is the second AudioSource on GameManager.
    /// </summary>
    static AudioSource Music => GameObject.Find("GameManager").GetComponents<AudioSource>()[1];
    static tanktakip Ads => Get<tanktakip>("Main Camera");
    static float Scale(string path) => GameObject.Find(path).transform.localScale.x;
    /// <summary>
    /// Paused means both the game flag and a time scale of 0.
    /// </summary>
    static bool Frozen => Game.paused && Time.timeScale == 0;

    [Fact]
    public void CountdownStartsTheLevel()
    {
        Run("scene level7");
        Assert.Equal("LEVEL 07", Get<Text>("Canvas/LEVELL").text);
        Assert.Equal(3, Game.levelMax);
        // The countdown runs with the game frozen and the pause button disabled.
        Assert.True(Frozen);
        Assert.False(Get<Button>("Canvas/Pause").enabled);
        Assert.True(Get<Animator>("Canvas/Sayac1").GetBool("sayac"));
        // Escape during the countdown leaves the pause panel closed.
        Run("key Escape", "wait 1");
        Assert.True(Get<Animator>("Canvas/Sayac2").GetBool("sayac"));
        Assert.Equal(0, Scale("Canvas/Pausepanel"));
        // The fight starts three seconds in: time runs, pause works, music plays, the ad shows.
        Run("wait 2");
        Assert.True(Get<Animator>("Canvas/fight").GetBool("fight"));
        Assert.False(Game.paused);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<Button>("Canvas/Pause").enabled && Music.isPlaying);
        Assert.True(Ads.reklamObjesi.Shown);

        // A stored music setting of 0 keeps the level silent after the countdown.
        PlayerPrefs.SetInt("music", 0);
        Application.systemLanguage = SystemLanguage.Turkish;
        Play("level12");
        Assert.Equal(("LEVEL 12", "SAVAŞ"), (Get<Text>("Canvas/LEVELL").text, Get<Text>("Canvas/fight").text));
        Assert.False(Music.isPlaying);
    }

    [Fact]
    public void TutorialWaitsForItsOkButton()
    {
        PlayerPrefs.SetInt("kontrol", 0);
        // With kontrol at 0 the tutorial opens frozen and waits for OK.
        Play("ogretici");
        Assert.Equal(1, Scale("Canvas/ogretici"));
        Assert.True(Frozen);
        Assert.Equal(("OK", "Use the left joystick to move your tank. Use the right joystick to aim. Tap on the right joystick to fire."),
            (Get<Text>("Canvas/ogretici/Button/Text").text, Get<Text>("Canvas/ogretici/Text").text));
        Run("click Canvas/ogretici/Button");
        Assert.False(Game.paused);
        // OK stores ilkacmaogren as 0, so the menu's level buttons go straight to their levels.
        Assert.Equal((0, 0f), (PlayerPrefs.GetInt("ilkacmaogren", 1), Scale("Canvas/ogretici")));

        Run("scene menu", "click Canvas/levelSEC/1");
        Assert.Equal("level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PauseButtonAndEscapeFreezeAndResume()
    {
        Play("level1");
        // Pausing swaps the lives panel for the pause panel and stops the music; Escape undoes
        // both.
        Run("click Canvas/Pause");
        Assert.True(Frozen);
        Assert.Equal((1f, 0f), (Scale("Canvas/Pausepanel"), Scale("Canvas/panelcan")));
        Assert.False(Music.isPlaying);
        Run("key Escape");
        Assert.False(Game.paused);
        Assert.Equal((0f, 1f), (Scale("Canvas/Pausepanel"), Scale("Canvas/panelcan")));
        Assert.True(Music.isPlaying);

        // Restart loads the same level again.
        Run("click Canvas/Pausepanel/tekrar");
        Assert.Equal("level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ThirdHitEndsTheGame()
    {
        Play("level2");
        Game.vuruldum();
        // Lives empty one by one: the first hit greys can1.
        Assert.Equal(("tank_bg", "tank"), (Game.can1.sprite.name, Game.can2.sprite.name));
        Game.vuruldum();
        Game.vuruldum();
        Assert.Equal("tank_bg", Game.can3.sprite.name);
        Run("wait 0.9");
        // The game-over panel shows between 0.9 and 1.1 s after the third hit.
        Assert.Equal(0, Scale("Canvas/GameOver"));
        Run("wait 0.2");
        Assert.Equal(1, Scale("Canvas/GameOver"));
        Assert.True(Frozen);
        Assert.False(Ads.reklamObjesi.Shown);
        Assert.True(Ads.victoryOver.Shown && Ads.gecis.Shown);
        // A loss does not unlock the next level.
        Assert.Equal(0, PlayerPrefs.GetInt("level3", 0));
        // Once the game is over, Escape leaves the pause panel closed.
        Run("key Escape");
        Assert.Equal(0, Scale("Canvas/Pausepanel"));

        // The extra full-screen ad is for even levels only.
        Play("level3");
        Game.vuruldum();
        Game.vuruldum();
        Game.vuruldum();
        Run("wait 1.1");
        Assert.True(Ads.victoryOver.Shown);
        Assert.False(Ads.gecis.Shown);
    }

    [Fact]
    public void LastKillWinsTheLevel()
    {
        // levelm1 holds the best medal; a lower number is a better medal, 2 being silver.
        PlayerPrefs.SetInt("levelm1", 2);
        Play("level1");
        // Won after one hit taken.
        Game.vuruldum();
        Game.tankVurdu();
        Run("wait 1.9");
        // The victory panel shows between 1.9 and 2.1 s after the last kill.
        Assert.Equal(0, Scale("Canvas/Victory"));
        Run("wait 0.2");
        Assert.Equal(1, Scale("Canvas/Victory"));
        Assert.True(Frozen);
        // The total counts up over time and ends at 100 + 600 + 500 = 1200.
        Assert.Equal(("100", "600", "500", "medalSilver"), (Get<Text>("Canvas/Victory/levelskor").text, Get<Text>("Canvas/Victory/canskor").text,
            Get<Text>("Canvas/Victory/killskor").text, Get<Image>("Canvas/Victory/madalya").sprite.name));
        Assert.NotEqual("1200", Get<Text>("Canvas/Victory/toplamskor").text);
        Run("wait 3");
        Assert.Equal("1200", Get<Text>("Canvas/Victory/toplamskor").text);
        // Winning level1 unlocks level2; levelm1 stays 2 for silver.
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("level2", 0), PlayerPrefs.GetInt("levelm1", 0)));
        Run("key Escape");
        Assert.Equal(0, Scale("Canvas/Pausepanel"));

        Run("click Canvas/Victory/menu");
        // The menu shows level2 open and the stored silver medal on level1.
        Assert.Equal("levelacik", Get<Image>("Canvas/levelSEC/2").sprite.name);
        Assert.Equal("medalsilver", Get<Image>("Canvas/levelSEC/1/medal").sprite.name);

        // A worse medal keeps the stored one; a defeat in the two seconds cancels the victory.
        Play("level1");
        Game.vuruldum();
        Game.vuruldum();
        Game.tankVurdu();
        Run("wait 2.1");
        Assert.Equal(("medalBronze", 2), (Get<Image>("Canvas/Victory/madalya").sprite.name, PlayerPrefs.GetInt("levelm1", 0)));
        Play("level5");
        Game.tankVurdu();
        Game.vuruldum();
        Game.vuruldum();
        Game.vuruldum();
        Run("wait 2.1");
        Assert.Equal((0f, 1f), (Scale("Canvas/Victory"), Scale("Canvas/GameOver")));
        Assert.Equal(0, PlayerPrefs.GetInt("level6", 0));
    }
}
