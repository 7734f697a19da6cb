using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Animator bools drive which menu panels and arrows are shown.
    /// </summary>
    static bool Anim(string path, string parameter) => Get<Animator>(path).GetBool(parameter);
    static string Sprite(string path) => Get<Image>(path).sprite?.name;
    /// <summary>
    /// Click sounds play from the second AudioSource on MenuManager.
    /// </summary>
    static AudioSource Clicks => GameObject.Find("MenuManager").GetComponents<AudioSource>()[1];

    [Fact]
    public void LevelPagesShowProgressAndLoadTheirLevels()
    {
        // A level opens when its level key is 1; levelm keys hold medals, 1 gold and 3 bronze.
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.SetInt("level3", 1);
        PlayerPrefs.SetInt("level21", 1);
        PlayerPrefs.SetInt("level41", 1);
        PlayerPrefs.SetInt("levelm1", 1);
        PlayerPrefs.SetInt("levelm2", 3);
        Run("scene menu");

        Assert.Equal(("levelacik", "1", "medalgold"), (Sprite("Canvas/levelSEC/1"), Get<Text>("Canvas/levelSEC/1/Text").text, Sprite("Canvas/levelSEC/1/medal")));
        Assert.Equal("medalbronze", Sprite("Canvas/levelSEC/2/medal"));
        // An open level with no stored medal shows the white one.
        Assert.Equal("medalwhite", Sprite("Canvas/levelSEC/3/medal"));
        // A locked level hides its number and its medal.
        Assert.Equal(("levellock", null, false), (Sprite("Canvas/levelSEC/4"), Get<Text>("Canvas/levelSEC/4/Text").text, Get<Image>("Canvas/levelSEC/4/medal").enabled));
        Assert.Equal("levelacik", Sprite("Canvas/levelSEC1/21"));
        // Level 42 stays locked although level 41 is open.
        Assert.Equal("levellock", Sprite("Canvas/levelSEC2/42"));

        // A locked button does nothing; on a first run page 1 opens the tutorial.
        Run("click Canvas/levelSEC/4");
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        // ilkacmaogren is not yet stored, so this open level loads the tutorial.
        Run("click Canvas/levelSEC/3");
        Assert.Equal("ogretici", SceneManager.GetActiveScene().name);

        PlayerPrefs.SetInt("ilkacmaogren", 0);
        // Each page sends its buttons to their own scenes.
        foreach (var (button, scene) in new[] { ("levelSEC/3", "level3"), ("levelSEC1/21", "level21"), ("levelSEC2/41", "level41") })
        {
            Run("scene menu", "click Canvas/" + button);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void PagesPanelsAndBackNavigate()
    {
        // Play opens page 1 of the level list with its forward and back controls.
        Run("click Canvas/Panel/Play");
        Assert.True(Anim("Canvas/levelSEC", "levelsec") && Anim("Canvas/ileri", "ileri") && Anim("Canvas/BackButton", "backbuton"));
        Assert.Equal(Vector3.one, GameObject.Find("Canvas/sayfa").transform.localScale);

        Run("click Canvas/ileri");
        Assert.Equal("2/3", Get<Text>("Canvas/sayfa").text);
        Assert.True(Anim("Canvas/levelSEC1", "levelsec") && Anim("Canvas/geri", "geri") && !Anim("Canvas/levelSEC", "levelsec"));
        // Forward on the last page leaves it at 3/3 and hides the forward arrow.
        Run("click Canvas/ileri", "click Canvas/ileri");
        Assert.Equal("3/3", Get<Text>("Canvas/sayfa").text);
        Assert.True(Anim("Canvas/levelSEC2", "levelsec") && !Anim("Canvas/ileri", "ileri"));
        Run("click Canvas/geri");
        Assert.Equal("2/3", Get<Text>("Canvas/sayfa").text);

        // Escape closes the open page and starts the next Play from page 1.
        Run("key Escape");
        Assert.False(Anim("Canvas/levelSEC1", "levelsec") || Anim("Canvas/Panel/Play", "play2") || Anim("Canvas/BackButton", "backbuton"));
        Assert.Equal(("1/3", 0f), (Get<Text>("Canvas/sayfa").text, GameObject.Find("Canvas/sayfa").transform.localScale.x));
        // Back on the first page stays at 1/3.
        Run("click Canvas/geri");
        Assert.Equal("1/3", Get<Text>("Canvas/sayfa").text);

        // In English the Settings button opens the en panel, not the Turkish one.
        Run("click Canvas/Panel/Settings");
        Assert.True(Anim("Canvas/Settingspanelen", "settings1"));
        Assert.False(Anim("Canvas/Settingspanel", "settings1"));
        // The back button closes settings; Escape closes info.
        Run("click Canvas/BackButton");
        Assert.False(Anim("Canvas/Settingspanelen", "settings1"));

        Run("click Canvas/fbibuttons/info");
        Assert.True(Anim("Canvas/infopanel", "info"));
        Run("key Escape");
        Assert.False(Anim("Canvas/infopanel", "info"));
    }

    [Fact]
    public void SettingsAreStoredAndShown()
    {
        // Music off stores 0 and stops the menu music; a second click plays it again.
        Run("click Canvas/Settingspanelen/music");
        Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
        Assert.False(Get<AudioSource>("MenuManager").isPlaying);
        Run("click Canvas/Settingspanelen/music");
        Assert.True(Get<AudioSource>("MenuManager").isPlaying);

        // Turning vibration off stores 0 without vibrating; turning it on stores 1 and vibrates
        // once.
        Run("click Canvas/Settingspanelen/vibration");
        Assert.Equal((0, "off"), (PlayerPrefs.GetInt("vibrate", 1), Sprite("Canvas/Settingspanelen/vibration")));
        Assert.DoesNotContain(AndroidJavaObject.calls, c => c.EndsWith("vibrate()"));
        Run("click Canvas/Settingspanelen/vibration");
        Assert.Equal((1, "on"), (PlayerPrefs.GetInt("vibrate", 1), Sprite("Canvas/Settingspanelen/vibration")));
        Assert.Single(AndroidJavaObject.calls, c => c.EndsWith("vibrate()"));

        // The control button flips kontrol from 1 to 0 and shows kontrol1.
        Run("click Canvas/Settingspanelen/kontrol");
        Assert.Equal((0, "kontrol1"), (PlayerPrefs.GetInt("kontrol", 1), Sprite("Canvas/Settingspanelen/kontrol")));

        // With sound off the clicks are silent.
        Run("click Canvas/Settingspanelen/sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        int clicks = Clicks.oneShots.Count;
        // With sound off, neither a settings click nor Play adds a click sound; kontrol still
        // flips back to 1.
        Run("click Canvas/Settingspanelen/kontrol", "click Canvas/Panel/Play");
        Assert.Equal(clicks, Clicks.oneShots.Count);
        Assert.Equal(1, PlayerPrefs.GetInt("kontrol", 0));

        // A new start shows every stored value.
        PlayerPrefs.SetInt("kontrol", 0);
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("vibrate", 0);
        // Toggles and sprites read the stored values at scene start; the music stays off.
        Run("scene menu");
        Assert.False(Get<Toggle>("Canvas/Settingspanelen/sound").isOn || Get<Toggle>("Canvas/Settingspanelen/music").isOn);
        Assert.Equal(("off", "kontrol1"), (Sprite("Canvas/Settingspanelen/vibration"), Sprite("Canvas/Settingspanelen/kontrol")));
        Assert.False(Get<AudioSource>("MenuManager").isPlaying);
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("sound", 1), PlayerPrefs.GetInt("music", 1)));
    }

    [Fact]
    public void FacebookButtonOpensThePage()
    {
        Run("click Canvas/fbibuttons/facebook");
        // The address opened is read from the printed log.
        Assert.Contains("[url] opening fb://page/100000000000001", Printed);
    }

    [Fact]
    public void TurkishSystemGetsTurkishTextsAndWidgets()
    {
        Assert.Equal(("PLAY", "SETTINGS"), (Get<Text>("Canvas/Panel/Play/Text").text, Get<Text>("Canvas/Panel/Settings/Text").text));
        // The language is read when the scene loads, so the menu is reloaded after changing it.
        Application.systemLanguage = SystemLanguage.Turkish;
        Run("scene menu");
        Assert.Equal(("OYNA", "AYARLAR"), (Get<Text>("Canvas/Panel/Play/Text").text, Get<Text>("Canvas/Panel/Settings/Text").text));
        // Turkish uses the Settingspanel widgets with their acik and kapali sprites.
        Assert.Equal("acik", Sprite("Canvas/Settingspanel/vibration"));
        Run("click Canvas/Panel/Settings", "click Canvas/Settingspanel/vibration");
        Assert.True(Anim("Canvas/Settingspanel", "settings1"));
        Assert.Equal("kapali", Sprite("Canvas/Settingspanel/vibration"));
    }
}
