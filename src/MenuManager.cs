/*
 * Builds and drives a main menu with Unity UI. Start runs once and fixes the state of everything:
 * it unlocks, labels and wires three pages of level buttons from saved PlayerPrefs flags, sets
 * localized button text, and restores the vibration, control, music and sound settings. The rest
 * are click handlers that play click sounds, flip saved settings and drive Animator bools that
 * show or hide panels. They share the play/settings/info flags, which record the open panel so
 * that GeriButon or Escape can close it, and sayfa, the visible level page. Start must run before
 * any handler, because the handlers play clicks through audioSource, which Start fills.
 */
using UnityEngine;
using UnityEngine.UI;



public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Returns a click handler that loads scene "level" + sceneNumber through the LoadingSceneDemo
    /// on the "sceneManager" object, which is looked up only at click time. The number is passed in
    /// as a parameter rather than read from the loop variable. A C# for-loop shares one variable
    /// across iterations, so a lambda that captured j would see its final value. For example,
    /// artikyukle(5) always loads "level5".
    /// </summary>
    public UnityEngine.Events.UnityAction artikyukle(int sceneNumber)
    {
        return () =>
        {
            GameObject.Find("sceneManager").GetComponent<LoadingSceneDemo>().LoadScene("level" + sceneNumber);

        };

    }
    //visual
    public Toggle toggleSound;
    public Toggle toggleMusic;
    /// <summary>
    /// The En/en toggles replace toggleSound and toggleMusic when the system language is not
    /// Turkish, and only the pair for the current language is read or written.
    /// </summary>
    public Toggle toggleSoundEn;
    public Toggle toggleMusicen;

    //animasyon
    private bool play, settings, info;

  
    /// <summary>
    /// Control-button sprite: kontrol1 shows when the "kontrol" pref is 0, kontrol2 when it is 1,
    /// in both languages.
    /// </summary>
    public Sprite kontrol1;
    public Sprite kontrol2;
    /// <summary>
    /// Background sprites of a level button: levelacik when it can be played, levellock when it is
    /// locked.
    /// </summary>
    public Sprite levelacik;
    public Sprite levellock;
    /// <summary>
    /// Medal sprites picked from the "levelm"+name pref: 1 gold, 2 silver, 3 bronze, and any other
    /// value (including the default 0) white.
    /// </summary>
    public Sprite medalwhite;
    public Sprite medalgold;
    public Sprite medalsilver;
    public Sprite medalbronze;
    /// <summary>
    /// The Turkish vibration button uses acik/kapali and the other-language button uses on/off, for
    /// "vibrate" 1/0.
    /// </summary>
    public Sprite acik;
    public Sprite kapali;
    public Sprite on;
    public Sprite off;
    public Button kontrolbuton;
    public Button vibration;
    public Button playbuton;
    public Button settingsbuton;
    public Button vibrationen;
    public Button kontrolbutonen;
    /// <summary>
    /// Filled by Start from every AudioSource on this object. Index 1 plays clicks, so the object
    /// needs at least two sources. The first source, reached through GetComponent, plays the music.
    /// </summary>
    AudioSource[] audioSource;
    /// <summary>
    /// click1 sounds for setting changes and external links; click2 sounds for navigation (page
    /// arrows, opening and closing panels).
    /// </summary>
    public AudioClip click1;
    public AudioClip click2;
    public GameObject settingspanel;
    /// <summary>
    /// While true, sound() and music() skip their click; each clears it when it returns. Start sets
    /// it before assigning the toggles, so the first of those calls after Start stays silent.
    /// </summary>
    bool baslangic=false;
    /// <summary>
    /// When true, every level button on all three pages is treated as unlocked.
    /// </summary>
    bool Dmode;



    /// <summary>
    /// Current level page, 1 to 3. ileri and geri move it one step, and GeriButon or Escape reset
    /// it to 1.
    /// </summary>
    int sayfa = 1;

    /// <summary>
    /// Setup runs once per menu load, so each button keeps the listener chosen here until the scene
    /// reloads. The three level loops differ only in their container and the scene-number offset.
    /// </summary>
    void Start()
    {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null).HandleNotificationOpened(HandleNotificationOpened).EndInit();

        // First page (levelSEC). Child index j maps to scene number j+1, while the button's label
        // and pref keys come from the child's name. Children must be ordered so that child 0 is
        // named "1", child 1 "2", and so on.
        for (int j=0; j < GameObject.Find("Canvas/levelSEC").transform.childCount; j++)
        {
            
            // A button is unlocked if its "level"+name pref is 1, if it is named "1" (the first
            // level is always open), or if Dmode is set. The first two keys default to 0 when
            // missing.
            if (PlayerPrefs.GetInt("level"+GameObject.Find("Canvas/levelSEC").transform.GetChild(j).name,0) == 1 || GameObject.Find("Canvas/levelSEC").transform.GetChild(j).name=="1"  || Dmode)
            {
               
                // While "ilkacmaogren" is 1, which is also its default, every unlocked first-page
                // button loads "ogretici" instead of its level. Because the check runs only here,
                // the choice is fixed until the menu reloads.
                if (PlayerPrefs.GetInt("ilkacmaogren",1) == 1)
                    
                {
                   
                    GameObject.Find("Canvas/levelSEC").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(() => {
                        
                        GameObject.Find("sceneManager").GetComponent<LoadingSceneDemo>().LoadScene("ogretici");
                        
                    }
                    );
                }
                else { 
                // Otherwise child j loads level j+1. For example, child 0 loads "level1".
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(artikyukle(j + 1)); 
                }
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).GetComponent<Image>().sprite = levelacik;
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = GameObject.Find("Canvas/levelSEC").transform.GetChild(j).name;
                // Child 1 of the button is the medal image, and child 0 is the label text.
                if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC").transform.GetChild(j).name, 0) == 1)
                {
                    GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalgold;
                }
                else if(PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC").transform.GetChild(j).name, 0) == 2)
                {
                    GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalsilver;
                }
                else if(PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC").transform.GetChild(j).name, 0) == 3)
                {
                    GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalbronze;
                }
                else
                {
                    GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalwhite;
                }

            }
            else
            {
                
                // A locked button shows the lock sprite, an empty label and no medal.
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).GetComponent<Image>().sprite = levellock;
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = null;
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().enabled = false;
                GameObject.Find("Canvas/levelSEC").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(null);
            }
        }
        // Second page (levelSEC1) uses the same rules with offset 21: child j loads level j+21, so
        // its third child (j=2) loads "level23". There is no tutorial redirect on this page.
        for (int j = 0; j < GameObject.Find("Canvas/levelSEC1").transform.childCount; j++)
        {


            if (PlayerPrefs.GetInt("level" + GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).name, 0) == 1 || GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).name=="1" || Dmode)
            {
               

                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(artikyukle(j + 21));
                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).GetComponent<Image>().sprite = levelacik;
                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).name;
                if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).name, 0) == 1)
                {
                    GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalgold;
                }
                else if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).name, 0) == 2)
                {
                    GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalsilver;
                }
                else if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).name, 0) == 3)
                {
                    GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalbronze;
                }
                else
                {
                    GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalwhite;
                }
            }
            else
            {
                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).GetComponent<Image>().sprite = levellock;
                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = null;
                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().enabled = false;
                GameObject.Find("Canvas/levelSEC1").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(null);
            }
        }
        // Third page (levelSEC2): child j loads level j+41, so child 0 loads "level41".
        for (int j = 0; j < GameObject.Find("Canvas/levelSEC2").transform.childCount; j++)
        {

            
            if (PlayerPrefs.GetInt("level" + GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).name, 0) == 1 || GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).name=="1"||Dmode)
            {
               

                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(artikyukle(j + 41));
                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).GetComponent<Image>().sprite = levelacik;
                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).name;
                if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).name, 0) == 1)
                {
                    GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalgold;
                }
                else if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).name, 0) == 2)
                {
                    GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalsilver;
                }
                else if (PlayerPrefs.GetInt("levelm" + GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).name, 0) == 3)
                {
                    GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalbronze;
                }
                else
                {
                    GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().sprite = medalwhite;
                }
            }
            else
            {
                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).GetComponent<Image>().sprite = levellock;
                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(0).GetComponent<Text>().text = null;
                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).transform.GetChild(1).GetComponent<Image>().enabled = false;
                GameObject.Find("Canvas/levelSEC2").transform.GetChild(j).GetComponent<Button>().onClick.AddListener(null);
            }
        }
       
        
        
        
        
        
        // The screen does not dim while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;




        // Any system language other than Turkish gets the English labels.
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            playbuton.GetComponentInChildren<Text>().text = "OYNA";
            settingsbuton.GetComponentInChildren<Text>().text = "AYARLAR";
        }
        else
        {
            playbuton.GetComponentInChildren<Text>().text = "PLAY";
            settingsbuton.GetComponentInChildren<Text>().text = "SETTINGS";
        }
        
        // "vibrate" defaults to 1 (on). Only the button for the current language gets a sprite,
        // and values other than 0 or 1 leave it unchanged.
        if (PlayerPrefs.GetInt("vibrate", 1) == 1)
        {
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                vibration.GetComponent<Image>().sprite = acik;
            }
            else
            {
                vibrationen.GetComponent<Image>().sprite = on;
            }
        }
        else if (PlayerPrefs.GetInt("vibrate", 1) == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                vibration.GetComponent<Image>().sprite = kapali;
            }
            else
            {
                vibrationen.GetComponent<Image>().sprite = off;
            }
        }
        // Click handlers index this array, so they rely on Start having reached this line.
        audioSource = GetComponents<AudioSource>();
        // "kontrol" defaults to 1, which shows kontrol2.
        if (PlayerPrefs.GetInt("kontrol", 1) == 0)
        {

            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                kontrolbuton.GetComponent<Image>().sprite = kontrol1;
            }
            else
            {
                kontrolbutonen.GetComponent<Image>().sprite = kontrol1;
            }
        }
        else if (PlayerPrefs.GetInt("kontrol", 1) == 1)
        {
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                kontrolbuton.GetComponent<Image>().sprite = kontrol2;
            }
            else
            {
                kontrolbutonen.GetComponent<Image>().sprite = kontrol2;
            }
        }
        // baslangic is set before each toggle assignment so that a resulting sound() or music()
        // call plays no click.
        if (PlayerPrefs.GetInt("music", 1) == 0)
        {
            baslangic = true;
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                toggleMusic.isOn = false;
            }
            else
            {
                toggleMusicen.isOn = false;
            }
            // GetComponent returns the first AudioSource, the music source; the clicks use
            // audioSource[1].
            GetComponent<AudioSource>().Stop();
        }
        else if (PlayerPrefs.GetInt("music", 1) == 1)
        {
            baslangic = true;
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                toggleMusic.isOn = true;
            }
            else
            {
                toggleMusicen.isOn = true;
            }
            GetComponent<AudioSource>().Play();
        }
        // Only the toggle here changes; the "sound" pref itself is read by every handler before it
        // plays a click.
        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            baslangic = true;
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                toggleSound.isOn = false;
            }
            else
            {
                toggleSoundEn.isOn = false;
            }
        }
        else if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            baslangic = true;
            if(Application.systemLanguage == SystemLanguage.Turkish)
            {
                toggleSound.isOn = true;
            }
            else
            {
                toggleSoundEn.isOn = true;
            }
        
        }
       

    }
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }
    /// <summary>
    /// Moves forward one page: 1→2 swaps the page animators and reveals the back arrow, and 2→3
    /// also hides the forward arrow. On page 3 it only plays the click. The counter text follows as
    /// "n/3".
    /// </summary>
    public void ileri()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click2);
        }
        if (sayfa == 1)
        {
            sayfa = 2;
            GameObject.Find("Canvas/levelSEC").GetComponent<Animator>().SetBool("levelsec", false);
            GameObject.Find("Canvas/levelSEC1").GetComponent<Animator>().SetBool("levelsec", true);
            GameObject.Find("Canvas/geri").GetComponent<Animator>().SetBool("geri", true);
            GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "2/3";
        }
        else if (sayfa == 2)
        {
            sayfa = 3;
            GameObject.Find("Canvas/levelSEC1").GetComponent<Animator>().SetBool("levelsec", false);
            GameObject.Find("Canvas/levelSEC2").GetComponent<Animator>().SetBool("levelsec", true);
            GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", false);
            GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "3/3";
        }
    }
    /// <summary>
    /// Mirror of ileri: 3→2 brings the forward arrow back, and 2→1 hides the back arrow. On page 1
    /// it only plays the click.
    /// </summary>
    public void geri()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click2);
        }
        if (sayfa == 3)
        {
            sayfa = 2;
            GameObject.Find("Canvas/levelSEC2").GetComponent<Animator>().SetBool("levelsec", false);
            GameObject.Find("Canvas/levelSEC1").GetComponent<Animator>().SetBool("levelsec", true);
            GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", true);
            GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "2/3";
        }
        else if (sayfa == 2)
        {
            GameObject.Find("Canvas/levelSEC1").GetComponent<Animator>().SetBool("levelsec", false);
            GameObject.Find("Canvas/levelSEC").GetComponent<Animator>().SetBool("levelsec", true);
            GameObject.Find("Canvas/geri").GetComponent<Animator>().SetBool("geri", false);
            sayfa = 1;
            GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
        }
    }
    /// <summary>
    /// Flips "kontrol" between 0 and 1 and shows the matching sprite. The else-if reads the pref
    /// before the first branch's write can matter, so one click flips it once. For example, 0
    /// becomes 1 and shows kontrol2. A missing pref counts as 1, so the first click stores 0.
    /// </summary>
    public void KontrolButon()
    {
        if (PlayerPrefs.GetInt("kontrol", 1) == 0)
        {
            PlayerPrefs.SetInt("kontrol", 1);

            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                kontrolbuton.GetComponent<Image>().sprite = kontrol2;
            }
            else
            {
                kontrolbutonen.GetComponent<Image>().sprite = kontrol2;
            }
        }

        else if (PlayerPrefs.GetInt("kontrol", 1) == 1)
        {
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                kontrolbuton.GetComponent<Image>().sprite = kontrol1;
            }
            else
            {
                kontrolbutonen.GetComponent<Image>().sprite = kontrol1;
            }
            PlayerPrefs.SetInt("kontrol", 0);
        }
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click1);
        }


    }
    /// <summary>
    /// Opens the link, then plays click1 if sound is enabled.
    /// </summary>
    public void facebook()
    {
        Application.OpenURL("fb://page/100000000000001");
        btnSesCal();
    }
    /// <summary>
    /// Marks info as the open panel, so GeriButon and Escape close the info panel. It slides the
    /// language-specific info panel in and moves the main buttons, logo and social buttons aside
    /// with the same bools that Play and Settings use.
    /// </summary>
    public void infoPanel()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click2);
        }
        play = false;
        settings = false;
        info = true;
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            GameObject.Find("Canvas/infopaneltr").GetComponent<Animator>().SetBool("info", true);
        }
        else
        {
            GameObject.Find("Canvas/infopanel").GetComponent<Animator>().SetBool("info", true);
        }
        GameObject.Find("Canvas/Panel/Play").GetComponent<Animator>().SetBool("play2", true);
        GameObject.Find("Canvas/Panel/Settings").GetComponent<Animator>().SetBool("settings2", true);
        GameObject.Find("Canvas/Image").GetComponent<Animator>().SetBool("logo2", true);
        GameObject.Find("Canvas/BackButton").GetComponent<Animator>().SetBool("backbuton", true);
        GameObject.Find("Canvas/fbibuttons").GetComponent<Animator>().SetBool("fbi", true);

    }
    /// <summary>
    /// Plays click1 if the "sound" pref is 1; also used by facebook.
    /// </summary>
    public void btnSesCal()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click1);
        }
    }
    /// <summary>
    /// Reverses whichever of Play, Settings or infoPanel opened last, chosen by the flags in that
    /// order. The main buttons, logo and social buttons come back in every case. The Escape branch
    /// of Update repeats these steps without the click.
    /// </summary>
    public void GeriButon()
    {
       
        GameObject.Find("Canvas/Panel/Play").GetComponent<Animator>().SetBool("play2", false);
        GameObject.Find("Canvas/fbibuttons").GetComponent<Animator>().SetBool("fbi", false);

        GameObject.Find("Canvas/Panel/Settings").GetComponent<Animator>().SetBool("settings2", false);
        GameObject.Find("Canvas/Image").GetComponent<Animator>().SetBool("logo2", false);
        if (settings)
        {

            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                GameObject.Find("Canvas/Settingspanel").GetComponent<Animator>().SetBool("settings1", false);
            }
            else
            {
                GameObject.Find("Canvas/Settingspanelen").GetComponent<Animator>().SetBool("settings1", false);
            }
        }
        else if (play)
        {
            if (sayfa == 1)
            {
                GameObject.Find("Canvas/levelSEC").GetComponent<Animator>().SetBool("levelsec", false);
                GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", false);
                GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
            }
            else if (sayfa == 2)
            {
                GameObject.Find("Canvas/levelSEC1").GetComponent<Animator>().SetBool("levelsec", false);
                GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", false);
                GameObject.Find("Canvas/geri").GetComponent<Animator>().SetBool("geri", false);
                GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
            }
            else if (sayfa == 3)
            {
                GameObject.Find("Canvas/levelSEC2").GetComponent<Animator>().SetBool("levelsec", false);
                GameObject.Find("Canvas/geri").GetComponent<Animator>().SetBool("geri", false);
                GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
            }
            // A zero scale hides the page counter until Play restores it. The page is reset to 1,
            // so the next Play opens on the first page.
            GameObject.Find("Canvas/sayfa").transform.localScale=new Vector3(0, 0, 1);
            sayfa = 1;
        }
        else if(info)
        {
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                GameObject.Find("Canvas/infopaneltr").GetComponent<Animator>().SetBool("info", false);
            }
            else
            {
                GameObject.Find("Canvas/infopanel").GetComponent<Animator>().SetBool("info", false);
            }
        }
        GameObject.Find("Canvas/BackButton").GetComponent<Animator>().SetBool("backbuton", false);
        // info is not cleared here; Play, Settings and infoPanel each set all three flags, so a
        // stale value is overwritten on the next open.
        play = false;
        settings = false;

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click2);
        }

    }

    /// <summary>
    /// Flips "vibrate" between 1 and 0 and updates the vibration button's sprite, checking the pref
    /// once per branch as in KontrolButon. A missing pref counts as 1, so the first click turns
    /// vibration off.
    /// </summary>
    public void Titresim()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click1);
        }

        //Titreşim buton Visual
        if (PlayerPrefs.GetInt("vibrate", 1) == 1)
        {
            PlayerPrefs.SetInt("vibrate", 0);
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                vibration.GetComponent<Image>().sprite = kapali;
            }
            else
            {
                vibration.GetComponent<Image>().sprite = off;
            }
        }
        else if (PlayerPrefs.GetInt("vibrate", 1) == 0)
        {
            PlayerPrefs.SetInt("vibrate", 1);
            if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                vibration.GetComponent<Image>().sprite = acik;
            }
            else
            {
                vibration.GetComponent<Image>().sprite = on;
            }

            // Turning vibration on vibrates once as feedback; turning it off does not.
            Vibration.Vibrate();

        }
    }
    /// <summary>
    /// Same flip as Titresim, but for the non-Turkish button, which always uses the on/off sprites.
    /// </summary>
    public void Titresimen()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click1);
        }

        //Titreşim buton Visual
        if (PlayerPrefs.GetInt("vibrate", 1) == 1)
        {
            PlayerPrefs.SetInt("vibrate", 0);

            vibrationen.GetComponent<Image>().sprite = off;

        }
        else if (PlayerPrefs.GetInt("vibrate", 1) == 0)
        {
            PlayerPrefs.SetInt("vibrate", 1);

            vibrationen.GetComponent<Image>().sprite = on;

            Vibration.Vibrate();

        }
    }
    /// <summary>
    /// Opens level selection on whatever page sayfa holds, which is 1 after any close. It sets play
    /// alone among the three flags, so the back actions close the level pages.
    /// </summary>
    public void Play()
    {

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click2);
        }
        play = true;
        settings = false;
        info = false;

        GameObject.Find("Canvas/Panel/Play").GetComponent<Animator>().SetBool("play2", true);
        GameObject.Find("Canvas/Panel/Settings").GetComponent<Animator>().SetBool("settings2", true);
        GameObject.Find("Canvas/Image").GetComponent<Animator>().SetBool("logo2", true);
        GameObject.Find("Canvas/levelSEC").GetComponent<Animator>().SetBool("levelsec", true);
        GameObject.Find("Canvas/BackButton").GetComponent<Animator>().SetBool("backbuton", true);
        GameObject.Find("Canvas/fbibuttons").GetComponent<Animator>().SetBool("fbi", true);
        GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", true);
        // Undoes the zero scale set when the level pages are closed, making the "n/3" counter
        // visible again.
        GameObject.Find("Canvas/sayfa").transform.localScale = new Vector3(1,1, 1);

    }
    /// <summary>
    /// Opens the settings panel for the current language and sets settings alone among the flags,
    /// so the back actions slide it out.
    /// </summary>
    public void Settings()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audioSource[1].PlayOneShot(click2);
        }
        play = false;
        settings = true;
        info = false;
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            GameObject.Find("Canvas/Settingspanel").GetComponent<Animator>().SetBool("settings1", true);
        }
        else
        {
            GameObject.Find("Canvas/Settingspanelen").GetComponent<Animator>().SetBool("settings1", true);
        }
        GameObject.Find("Canvas/Panel/Play").GetComponent<Animator>().SetBool("play2", true);
        GameObject.Find("Canvas/Panel/Settings").GetComponent<Animator>().SetBool("settings2", true);
        GameObject.Find("Canvas/Image").GetComponent<Animator>().SetBool("logo2", true);
        GameObject.Find("Canvas/BackButton").GetComponent<Animator>().SetBool("backbuton", true);
        GameObject.Find("Canvas/fbibuttons").GetComponent<Animator>().SetBool("fbi", true);
    }

    /// <summary>
    /// Saves the visible language's sound toggle into "sound" (1 on, 0 off). The click check reads
    /// the pref before the save, so switching sound on stays silent and switching it off still
    /// clicks once.
    /// </summary>
    public void sound()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1 && baslangic==false)
        {
            audioSource[1].PlayOneShot(click1);
        }
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {


            if (toggleSound.isOn)
            {
                PlayerPrefs.SetInt("sound", 1);
            }
            else if (!toggleSound.isOn)
            {
                PlayerPrefs.SetInt("sound", 0);
            }
        }
        else if (toggleSoundEn.isOn)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else if (!toggleSoundEn.isOn)
        {
            PlayerPrefs.SetInt("sound", 0);
        }
        // Clearing here lets only the first call after Start skip its click.
        baslangic = false;

    }
    /// <summary>
    /// Saves the music toggle into "music" and starts or stops the first AudioSource to match. The
    /// click depends on the "sound" pref, not on music.
    /// </summary>
    public void music()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1 && baslangic == false)
        {
            audioSource[1].PlayOneShot(click1);
        }

        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            if (toggleMusic.isOn)
            {
                GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("music", 1);
            }
            else if (!toggleMusic.isOn)
            {
                GetComponent<AudioSource>().Stop();
                PlayerPrefs.SetInt("music", 0);
            }
        }
        else if (toggleMusicen.isOn)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("music", 1);
        }
        else if (!toggleMusicen.isOn)
        {
            GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetInt("music", 0);
        }
        baslangic = false;
    }

    /// <summary>
    /// A key-up of Escape, which the Android back button also sends, does the same as GeriButon
    /// without the click sound. It closes the panel recorded in the flags and restores the main
    /// menu.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {

            GameObject.Find("Canvas/Panel/Play").GetComponent<Animator>().SetBool("play2", false);
            GameObject.Find("Canvas/Panel/Settings").GetComponent<Animator>().SetBool("settings2", false);
            GameObject.Find("Canvas/Image").GetComponent<Animator>().SetBool("logo2", false);
            GameObject.Find("Canvas/fbibuttons").GetComponent<Animator>().SetBool("fbi", false);

            if (settings)
            {

                if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    GameObject.Find("Canvas/Settingspanel").GetComponent<Animator>().SetBool("settings1", false);
                }
                else
                {
                    GameObject.Find("Canvas/Settingspanelen").GetComponent<Animator>().SetBool("settings1", false);
                }
            }
            else if (play)
            {
                if (sayfa == 1)
                {
                    GameObject.Find("Canvas/levelSEC").GetComponent<Animator>().SetBool("levelsec", false);
                    GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", false);
                    GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
                }
                else if (sayfa == 2)
                {
                    GameObject.Find("Canvas/levelSEC1").GetComponent<Animator>().SetBool("levelsec", false);
                    GameObject.Find("Canvas/ileri").GetComponent<Animator>().SetBool("ileri", false);
                    GameObject.Find("Canvas/geri").GetComponent<Animator>().SetBool("geri", false);
                    GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
                }
                else if (sayfa == 3)
                {
                    GameObject.Find("Canvas/levelSEC2").GetComponent<Animator>().SetBool("levelsec", false);
                    GameObject.Find("Canvas/geri").GetComponent<Animator>().SetBool("geri", false);
                    GameObject.Find("Canvas/sayfa").GetComponent<Text>().text = "1/3";
                }
                GameObject.Find("Canvas/sayfa").transform.localScale = new Vector3(0, 0, 1);
                sayfa = 1;
            }
            else if (info)
            {
                if (Application.systemLanguage == SystemLanguage.Turkish)
                {
                    GameObject.Find("Canvas/infopaneltr").GetComponent<Animator>().SetBool("info", false);
                }
                else
                {
                    GameObject.Find("Canvas/infopanel").GetComponent<Animator>().SetBool("info", false);
                }
            }
            GameObject.Find("Canvas/BackButton").GetComponent<Animator>().SetBool("backbuton", false);
            play = false;
            settings = false;
        }
    }
}
