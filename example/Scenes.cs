// The scenes of the game as the host builds them when SceneManager loads one: the objects that the
// scripts look up by name and path, their components with the fields the scene gives, and the
// prefabs. Art and sounds are blank placeholders named after the fields that hold them.
using System.Linq;
using System.Text.RegularExpressions;
using Alrelix;
using Lean.Touch;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Build is called through SceneManager.sceneLoaded and picks a layout by scene name. The helpers
/// at the bottom return what they make, so calls can nest.
/// </summary>
public static class Scenes
{
    /// <summary>The scene's Lean Touch tap event: the handlers a finger tap calls.</summary>
    public static UnityEvent<LeanFinger> Tap { get; private set; } = new UnityEvent<LeanFinger>();

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        // A fresh event on each load drops the tap listeners of the previous scene's objects
        // before the new scene adds its own.
        Tap = new UnityEvent<LeanFinger>();
        // The pattern takes 1 to 99 without a leading zero, and the check below caps it at 60.
        // 'level60' builds level 60, while 'level61', 'level0' and 'level05' fall through to the
        // message.
        Match level = Regex.Match(scene.name, "^level([1-9][0-9]?)$");
        if (scene.name == "menu")
            Menu();
        else if (scene.name == "ogretici")
            Level(scene.name, 1);
        else if (level.Success && int.Parse(level.Groups[1].Value) <= 60)
            Level(scene.name, int.Parse(level.Groups[1].Value));
        else if (scene.name == "waypoints")
            Waypoints();
        else
            System.Console.WriteLine("no scene named " + scene.name + "; scenes: menu, ogretici, level1..level60, waypoints");
    }

    public static void Menu()
    {
        GameObject canvas = Ui("Canvas", null);
        var holder = new GameObject("MenuManager");
        // Art gives each public Sprite and AudioClip field of MenuManager a named placeholder
        // before any button is wired to its methods.
        MenuManager menu = Art(holder.AddComponent<MenuManager>());
        // Two audio sources sit on one holder: the first gets the music clip, and the second is
        // left without one.
        holder.AddComponent<AudioSource>().clip = new AudioClip("menu music");
        holder.AddComponent<AudioSource>();
        new GameObject("sceneManager").AddComponent<LoadingSceneDemo>();
        new GameObject("reklam").AddComponent<reklam>();

        GameObject panel = Ui("Panel", canvas);
        // Anim and Labeled hand back what they receive, so Play gets an Animator, a Text child and
        // its click action, and the Button itself lands in playbuton.
        menu.playbuton = Labeled(Anim(Press("Play", panel, menu.Play), "play2"));
        menu.settingsbuton = Labeled(Anim(Press("Settings", panel, menu.Settings), "settings2"));
        Anim(Ui("Image", canvas), "logo2");
        Anim(Press("BackButton", canvas, menu.GeriButon), "backbuton");
        GameObject fbi = Anim(Ui("fbibuttons", canvas), "fbi");
        Press("facebook", fbi, menu.facebook);
        Press("info", fbi, menu.infoPanel);
        Anim(Press("ileri", canvas, menu.ileri), "ileri");
        Anim(Press("geri", canvas, menu.geri), "geri");
        // Its zero x and y scale makes Host's click report it as hidden, while its text stays
        // '1/3'.
        Label("sayfa", canvas, "1/3").transform.localScale = new Vector3(0, 0, 1);
        foreach (int page in new[] { 0, 1, 2 })
        {
            // Three pages of twenty buttons: page 0 holds 1 to 20 under levelSEC, page 1 holds 21
            // to 40 under levelSEC1, and page 2 holds 41 to 60 under levelSEC2.
            GameObject levels = Anim(Ui(page == 0 ? "levelSEC" : "levelSEC" + page, canvas), "levelsec");
            for (int n = page * 20 + 1; n <= page * 20 + 20; n++)
            {
                // Each number button carries an Image, a Text child and a medal Image, with null
                // given as its click action.
                Button button = Pictured(Press(n.ToString(), levels, null));
                Label("Text", button.gameObject);
                Ui("medal", button.gameObject).AddComponent<Image>();
            }
        }
        // Two settings panels share one layout. The one ending in 'en' fills the fields ending in
        // en, and only its vibration button takes a different handler, Titresimen.
        GameObject tr = Anim(Ui("Settingspanel", canvas), "settings1");
        menu.settingspanel = tr;
        menu.toggleSound = Switch("sound", tr, menu.sound);
        menu.toggleMusic = Switch("music", tr, menu.music);
        menu.vibration = Pictured(Press("vibration", tr, menu.Titresim));
        menu.kontrolbuton = Pictured(Press("kontrol", tr, menu.KontrolButon));
        GameObject en = Anim(Ui("Settingspanelen", canvas), "settings1");
        menu.toggleSoundEn = Switch("sound", en, menu.sound);
        menu.toggleMusicen = Switch("music", en, menu.music);
        menu.vibrationen = Pictured(Press("vibration", en, menu.Titresimen));
        menu.kontrolbutonen = Pictured(Press("kontrol", en, menu.KontrolButon));
        Anim(Ui("infopanel", canvas), "info");
        Anim(Ui("infopaneltr", canvas), "info");
    }

    /// <summary>"ogretici" and "level1".."level60": one layout; GameManager reads the level from the
    /// scene name.</summary>
    public static void Level(string name, int level)
    {
        GameObject canvas = Ui("Canvas", null);
        var holder = new GameObject("GameManager");
        GameManager game = Art(holder.AddComponent<GameManager>());
        holder.AddComponent<AudioSource>();
        holder.AddComponent<AudioSource>().clip = new AudioClip("level music");
        LoadingSceneDemo loader = new GameObject("sceneManager").AddComponent<LoadingSceneDemo>();
        // Each action goes through LoadingSceneDemo.LoadScene, which loads by name, so Build runs
        // again for the new scene.
        UnityAction toMenu = () => loader.LoadScene("menu"), retry = () => loader.LoadScene(name);
        // After level 59 comes level60, and after level 60 the menu. ogretici passes level 1, so
        // its next scene is level2.
        UnityAction next = () => loader.LoadScene(level < 60 ? "level" + (level + 1) : "menu");

        // These panels are built at scale 0, so pause, game-over and victory start hidden from
        // click until something scales them up.
        GameObject pause = Ui("Pausepanel", canvas, 0);
        Label("baslik", pause);
        Labeled(Press("menu", pause, toMenu));
        Labeled(Press("tekrar", pause, retry));
        GameObject over = Ui("GameOver", canvas, 0);
        Label("baslik", over);
        Labeled(Press("menu", over, toMenu));
        Labeled(Press("tekrar", over, retry));
        GameObject victory = Ui("Victory", canvas, 0);
        Label("baslik", victory);
        Labeled(Press("menu", victory, toMenu));
        Labeled(Press("tekrar", victory, retry));
        Labeled(Press("ileri", victory, next));
        foreach (string score in new[] { "levelskor", "canskor", "killskor", "toplamskor", "levelyazi", "canyazi", "killyazi", "toplamyazi" })
            Label(score, victory);
        Ui("madalya", victory).AddComponent<Image>();
        Anim(Label("fight", canvas), "fight");
        GameObject lives = Ui("panelcan", canvas);
        // The three life icons share one placeholder sprite and are handed to GameManager in
        // order, as can1, can2 and can3.
        Image[] icons = new[] { "can1", "can2", "can3" }.Select(n => Ui(n, lives).AddComponent<Image>()).ToArray();
        foreach (Image icon in icons)
            icon.sprite = new Sprite("tank");
        (game.can1, game.can2, game.can3) = (icons[0], icons[1], icons[2]);
        Label("LEVELL", canvas);
        Press("Pause", canvas, game.pause);
        foreach (string counter in new[] { "Sayac1", "Sayac2", "Sayac3" })
            Anim(Ui(counter, canvas), "sayac");
        // The tutorial panel also starts at scale 0; its Button calls game.anladim.
        GameObject tutorial = Ui("ogretici", canvas, 0);
        Labeled(Press("Button", tutorial, game.anladim));
        Label("Text", tutorial).gameObject.AddComponent<trengdilci>();

        // The camera sits at z -10, and tanktakip moves its x and y onto the object named Tank
        // each LateUpdate, leaving z alone.
        GameObject camera = Thing("Main Camera", null, 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<tanktakip>();

        // Both particle objects go through Engine.Prefab, and then each shell stores them in its
        // particleMermi and particlepatlama fields.
        GameObject puff = Engine.Prefab(Thing("particleMermi", null, 0, 0));
        puff.AddComponent<ParticleSystem>();
        GameObject blast = Engine.Prefab(Thing("patlama", null, 0, 0));
        blast.AddComponent<ParticleSystem>();
        // Both shell prefabs are the same 0.2 box tagged mermi, with a Rigidbody2D, and differ
        // only in their script; playerfollow sets that body's velocity when it fires.
        GameObject shell = Shell<mermiManager>("mermi", puff, blast);
        GameObject enemyShell = Shell<enemyMermiManager>("enemyMermi", puff, blast);

        GameObject player = Thing("Player", null, 0, 0);
        // Tank sits 3 below its Player parent, tagged player, with Move and its own JoystickUI.
        // The turret is a separate child of Player, not of Tank.
        GameObject tank = Box(Thing("Tank", player, 0, -3), "player", 1, 1);
        tank.AddComponent<Rigidbody2D>();
        tank.AddComponent<Move>();
        tank.AddComponent<JoystickUI>();
        playerfollow turret = Turret<playerfollow>(player, tank, shell);
        // Taps reach the player turret's dokunma through this scene's fresh Tap event.
        Tap.AddListener(turret.dokunma);
        Enemy<enemyfollow>("Enemy1", -4, 3, enemyShell);
        // Only Enemy2 gets side muzzles, at x -0.2 and 0.2, which fill spawnPos1 and spawnPos2.
        Enemy<enemyfollow2>("Enemy2", 0, 3, enemyShell, -0.2f, 0.2f);
        Enemy<enemyfollow3>("Enemy3", 4, 3, enemyShell);

        // The walls, all tagged lego, stand at x -7 and 7 on the sides and y 6 on top, with a 1 by
        // 2 piece at (2,-3). sinir at y -7 is a trigger rather than a solid wall.
        GameObject walls = Thing("Walls", null, 0, 0);
        Box(Thing("lego1", walls, -7, 0), "lego", 1, 13);
        Box(Thing("lego2", walls, 7, 0), "lego", 1, 13);
        Box(Thing("lego3", walls, 0, 6), "lego", 15, 1);
        Box(Thing("lego4", walls, 2, -3), "lego", 1, 2);
        Box(Thing("sinir", walls, 0, -7), "lego", 15, 1).GetComponent<BoxCollider2D>().isTrigger = true;
        // kutu is a child of Block at Block's spot, (-3,-1), and carries carpincaYokol with an
        // untagged 1 by 1 collider.
        Box(Thing("kutu", Thing("Block", null, -3, -1), 0, 0), "Untagged", 1, 1).AddComponent<carpincaYokol>();
    }

    /// <summary>The waypoint kit and deneme: a car that clicks send along path "yol1" (or along the
    /// unknown "yok"), a tap that drops a box, and the kit's timer set for 3 seconds.</summary>
    public static void Waypoints()
    {
        GameObject camera = Thing("Main Camera", null, 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        GameObject holder = Thing("WaypointManager", null, 0, 0);
        holder.AddComponent<Collider>();
        WaypointManager manager = holder.AddComponent<WaypointManager>();
        var path = new PathData { pathName = "yol1" };
        // The four corners of yol1 in order. Of these, the one nearest the car's start (-6,-3) is
        // (-5,-3), at index 0.
        path.waypoints.AddRange(new[] { new Vector3(-5, -3, 0), new Vector3(-5, 3, 0), new Vector3(5, 3, 0), new Vector3(5, -3, 0) });
        manager.pathList.Add(path);
        GameObject car = Thing("Araba", null, -6, -3);
        // tikla is a 4 by 4 box at the origin that uses yol1. tikla2 is a 1 by 1 box at (5.5,-3)
        // whose path name, yok, is not in pathList.
        foreach (var (name, pathName, x, y, size) in new[] { ("tikla", "yol1", 0f, 0f, 4f), ("tikla2", "yok", 5.5f, -3f, 1f) })
        {
            MouseClickDemo demo = Box(Thing(name, null, x, y), "Untagged", size, size).AddComponent<MouseClickDemo>();
            demo.target = car.transform;
            demo.pathName = pathName;
        }
        // deneme's a field gets the kutu prefab, and its denemme handler joins the Tap event.
        deneme spawner = Thing("deneme", null, 0, 0).AddComponent<deneme>();
        spawner.a = Engine.Prefab(Thing("kutu", null, 0, 0));
        Tap.AddListener(spawner.denemme);
        Cooltimer.Set(manager, 3, () => Debug.Log("Cooltimer: 3 s geçti"));
    }

    /// <summary>
    /// UI objects get a RectTransform, which makes Host's show omit their world position; a scale
    /// of 0 builds them hidden.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, float scale = 1)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent?.transform);
        go.transform.localScale = new Vector3(scale, scale, scale);
        return go;
    }

    /// <summary>
    /// Plain objects are placed by local position, so x and y are relative to the parent, and z is
    /// 0.
    /// </summary>
    static GameObject Thing(string name, GameObject parent, float x, float y)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Sets the tag and a BoxCollider2D of the given size, and returns the same object so calls can
    /// nest.
    /// </summary>
    static GameObject Box(GameObject go, string tag, float width, float height)
    {
        go.tag = tag;
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The click action becomes an onClick listener, and Host's click command invokes onClick.
    /// </summary>
    static Button Press(string name, GameObject parent, UnityAction click)
    {
        Button button = Ui(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static Button Pictured(Button button)
    {
        button.gameObject.AddComponent<Image>();
        return button;
    }

    static Button Labeled(Button button)
    {
        Label("Text", button.gameObject);
        return button;
    }

    static Toggle Switch(string name, GameObject parent, UnityAction changed)
    {
        Toggle toggle = Ui(name, parent).AddComponent<Toggle>();
        // The toggle's new bool is dropped, because changed takes no argument.
        toggle.onValueChanged.AddListener(_ => changed());
        return toggle;
    }

    static T Anim<T>(T holder, string parameter) where T : Object
    {
        // Accepts a GameObject or a Component. The Animator gets the named bool set to false.
        GameObject go = holder as GameObject ?? (holder as Component).gameObject;
        go.AddComponent<Animator>().SetBool(parameter, false);
        return holder;
    }

    /// <summary>Fills the script's empty sprite and sound fields with blank placeholders.</summary>
    static T Art<T>(T script)
    {
        // Fields come from the static type T, public ones only. Every Sprite or AudioClip field is
        // overwritten with a placeholder named after it; for example, playerfollow's shotSes gets
        // a clip named shotSes.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(Sprite))
                field.SetValue(script, new Sprite(field.Name));
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip(field.Name));
        return script;
    }

    /// <summary>
    /// Needs a public field of that name: otherwise GetField returns null, and calling SetValue on
    /// it throws NullReferenceException.
    /// </summary>
    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    static GameObject Shell<T>(string name, GameObject puff, GameObject blast) where T : MonoBehaviour, new()
    {
        GameObject shell = Box(Thing(name, null, 0, 0), "mermi", 0.2f, 0.2f);
        shell.AddComponent<Rigidbody2D>();
        T script = shell.AddComponent<T>();
        Set(script, "particleMermi", puff);
        Set(script, "particlepatlama", blast);
        return Engine.Prefab(shell);
    }

    /// <summary>A turret on the carrier's spot, its muzzle 0.8 ahead; side muzzles at the given x.</summary>
    static T Turret<T>(GameObject parent, GameObject carrier, GameObject shell, params float[] sideMuzzles) where T : MonoBehaviour, new()
    {
        // The turret copies the carrier's local position under the same parent: for the player
        // that is Tank's (0,-3) under Player, and for an enemy it is the Hull's (0,0).
        GameObject turret = Thing("Turret", parent, carrier.transform.localPosition.x, carrier.transform.localPosition.y);
        turret.AddComponent<AudioSource>();
        // Only the player's turret gets a JoystickUI, the aim stick that playerfollow reads.
        if (typeof(T) == typeof(playerfollow))
            turret.AddComponent<JoystickUI>();
        T script = Art(turret.AddComponent<T>());
        Set(script, "mermi", shell);
        // The carrier goes into followingTank for playerfollow and into followingEnemy for the
        // enemy scripts.
        Set(script, typeof(T) == typeof(playerfollow) ? "followingTank" : "followingEnemy", carrier.transform);
        Set(script, "spawnPos", Thing("spawnPos", turret, 0, 0.8f));
        // Side muzzle i becomes spawnPos(i+1), at that x and 0.8 ahead. For Enemy2 that gives
        // spawnPos1 at (-0.2,0.8) and spawnPos2 at (0.2,0.8).
        for (int i = 0; i < sideMuzzles.Length; i++)
            Set(script, "spawnPos" + (i + 1), Thing("spawnPos" + (i + 1), turret, sideMuzzles[i], 0.8f));
        // ates and duman get particle systems at the main muzzle's spot, 0.8 ahead.
        Set(script, "ates", Thing("ates", turret, 0, 0.8f).AddComponent<ParticleSystem>());
        Set(script, "duman", Thing("duman", turret, 0, 0.8f).AddComponent<ParticleSystem>());
        return script;
    }

    /// <summary>
    /// The enemy root holds a Hull tagged enemy with a 1 by 1 collider, and that Hull is the
    /// carrier its turret rides.
    /// </summary>
    static void Enemy<T>(string name, float x, float y, GameObject shell, params float[] sideMuzzles) where T : MonoBehaviour, new()
    {
        GameObject enemy = Thing(name, null, x, y);
        Turret<T>(enemy, Box(Thing("Hull", enemy, 0, 0), "enemy", 1, 1), shell, sideMuzzles);
    }
}
