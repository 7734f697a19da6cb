/*
 * Runs one level of a tank game. Start localizes the canvas labels, looks up per-level targets and
 * scores by scene name, then freezes time and starts a four-step countdown coroutine before play
 * begins. During play, vuruldum lowers can and ends the round through GameOver, while tankVurdu
 * counts calls toward levelMax and schedules Victory. Victory scores the round, records progress
 * and a medal grade in PlayerPrefs, and Update counts the total up on the victory panel. The flags
 * paused, gameOver and victory, together with Time.timeScale, are the state these methods share,
 * and every method that plays audio needs Start to have filled audioSource first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// All UI access goes through GameObject.Find with fixed Canvas paths and child indices, so
/// renaming or reordering those objects in the scene breaks the lookups.
/// </summary>
public class GameManager : MonoBehaviour {

    /// <summary>
    /// Set by vuruldum as soon as can reaches 0, one second before GameOver runs; it is read by
    /// Update and Victory.
    /// </summary>
    public bool gameOver;
    /// <summary>
    /// True whenever play is frozen: during the countdown, while the pause or ogretici panel is up,
    /// and after victory or game over. Every method here that sets it also sets Time.timeScale to
    /// match.
    /// </summary>
    public bool paused;
    /// <summary>
    /// Set to true by pause() on each resume; this class does not reset it.
    /// </summary>
    public bool pauseilkkaldir;
    /// <summary>
    /// Set by Victory. While it is true, Update counts the score display up and Escape no longer
    /// pauses.
    /// </summary>
    public bool victory;
    /// <summary>
    /// Starts at 3 and drops by one per vuruldum call. Its value at victory picks canskor and the
    /// medal, and reaching 0 ends the round.
    /// </summary>
    public int can = 3;

    /// <summary>
    /// One-shot clips all play through audioSource[0], each gated on the "sound" preference, which
    /// defaults to 1 when the key is absent.
    /// </summary>
    public AudioClip patlama;
    public AudioClip buttondoing;
    public AudioClip gameOverSound;
    public AudioClip victorySound;
    public AudioClip count;

    /// <summary>
    /// Number of tankVurdu calls needed to win; Start sets it from the scene name.
    /// </summary>
    public int levelMax;
    /// <summary>
    /// Filled in Start from this object's AudioSource components. Index 0 plays one-shot effects
    /// and index 1 is the music track, so at least two components are needed.
    /// </summary>
    AudioSource[] audioSource;
    /// <summary>
    /// Counts tankVurdu calls; victory is scheduled when it equals levelMax exactly.
    /// </summary>
    public int tankVurma = 0;

    /// <summary>
    /// Icons swapped to tank_bg one at a time as can falls to 2, 1 and 0.
    /// </summary>
    public Image can1;
    public Image can2;
    public Image can3;
    public Sprite tank_bg;
    /// <summary>
    /// Shown on Victory child 12 when can is 3, 2 and 1 respectively.
    /// </summary>
    public Sprite medalGold;
    public Sprite medalSilver;
    public Sprite medalBronze;

    /// <summary>
    /// Score parts for the victory panel. levelskor and killskor are fixed per level in Start,
    /// canskor depends on can at victory, and toplamskor is their sum.
    /// </summary>
    int levelskor;
    int canskor;
    int killskor;
    int toplamskor;
    /// <summary>
    /// Displayed running total that Update raises by 10 per frame toward toplamskor.
    /// </summary>
    int artirma;

    /// <summary>
    /// Steps left in the countdown; countdowncount shows one step for each value from 3 down to 0.
    /// </summary>
    int countdown = 3;
    /// <summary>
    /// Number of the current level, also 1 in the ogretici scene. It drives the LEVEL label, the
    /// even-level checks and the PlayerPrefs keys.
    /// </summary>
    int level;

    /// <summary>
    /// True only in the ogretici scene. The countdown then opens the ogretici panel instead of
    /// starting play, and anladim resumes play.
    /// </summary>
    public bool ogretici;
    bool countdownstart;

 

    /// <summary>
    /// Toggles between play and the pause panel. It hides panelcan and shows Pausepanel by scale,
    /// pauses or resumes the music when the "music" preference is 1, and flips paused and
    /// Time.timeScale. The click sound plays in both directions. Update only calls this while the
    /// Pause button is enabled and the round is neither won nor lost.
    /// </summary>
    public void pause() {
        if(PlayerPrefs.GetInt("sound", 1) == 1)
            audioSource[0].PlayOneShot(buttondoing);        
       
        if(!paused) {
            // Panels are hidden by scaling them to zero, which leaves them active, so
            // GameObject.Find can still locate them later.
            GameObject.Find("Canvas/panelcan").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            GameObject.Find("Canvas/Pausepanel").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            if(PlayerPrefs.GetInt("music", 1) == 1)
            audioSource[1].Pause();

            paused = true;
            // A timeScale of zero stops scaled time, including Invoke timers, but Update still
            // runs each frame.
            Time.timeScale = 0;
        } else if(paused) {
            GameObject.Find("Canvas/panelcan").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);           
            GameObject.Find("Canvas/Pausepanel").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 1);
            pauseilkkaldir = true;
            if(PlayerPrefs.GetInt("music", 1) == 1)
                audioSource[1].UnPause();
            paused = false;
            Time.timeScale = 1;
        }
    }
    void Start() {

        //dil
        if(Application.systemLanguage == SystemLanguage.Turkish) {
            // Labels are written into fixed child indices of each panel: children 0 to 3 of
            // Victory take the title and button captions, and 8 to 11 take the score captions. The
            // scene's child order must match these indices.
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(0).GetComponent<Text>().text = "DURDURULDU";
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(25.78f, 161.56f);
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "ANA MENU";
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "TEKRAR";

            GameObject.Find("Canvas/GameOver").transform.GetChild(0).GetComponent<Text>().text = "OYUN BİTTİ";
            GameObject.Find("Canvas/GameOver").transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "ANA MENU";
            GameObject.Find("Canvas/GameOver").transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "TEKRAR";

            GameObject.Find("Canvas/Victory").transform.GetChild(0).GetComponent<Text>().text = "ZAFER";
            GameObject.Find("Canvas/Victory").transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "ANA MENU";
            GameObject.Find("Canvas/Victory").transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "TEKRAR";
            GameObject.Find("Canvas/Victory").transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = "İLERİ";
            GameObject.Find("Canvas/Victory").transform.GetChild(8).GetComponent<Text>().text = "SEVİYE SKORU:";
            GameObject.Find("Canvas/Victory").transform.GetChild(9).GetComponent<Text>().text = "SAĞLIK ORANI:";
            GameObject.Find("Canvas/Victory").transform.GetChild(10).GetComponent<Text>().text = "ÖLDÜRME ORANI:";
            GameObject.Find("Canvas/Victory").transform.GetChild(11).GetComponent<Text>().text = "TOPLAM SKOR:";

            GameObject.Find("Canvas/fight").GetComponent<Text>().text = "SAVAŞ";
        } else {

            // The English branch also moves the Victory title (child 0) by localPosition, which
            // the Turkish branch leaves where it is placed in the scene.
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(0).GetComponent<Text>().text = "PAUSED";
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(140.9f, 161.56f);
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "MAIN MENU";
            GameObject.Find("Canvas/Pausepanel").transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "RETRY";

            GameObject.Find("Canvas/GameOver").transform.GetChild(0).GetComponent<Text>().text = "GAME OVER";
            GameObject.Find("Canvas/GameOver").transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "MAIN MENU";
            GameObject.Find("Canvas/GameOver").transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "RETRY";

            GameObject.Find("Canvas/Victory").transform.GetChild(0).GetComponent<Text>().text = "VICTORY";
            GameObject.Find("Canvas/Victory").transform.GetChild(0).localPosition = new Vector3(103.3f,269.1f,0);
            GameObject.Find("Canvas/Victory").transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "MAIN MENU";
            GameObject.Find("Canvas/Victory").transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "RETRY";
            GameObject.Find("Canvas/Victory").transform.GetChild(3).transform.GetChild(0).GetComponent<Text>().text = "NEXT LEVEL";
            GameObject.Find("Canvas/Victory").transform.GetChild(8).GetComponent<Text>().text = "LEVEL SCORE:";
            GameObject.Find("Canvas/Victory").transform.GetChild(9).GetComponent<Text>().text = "HEALTH RATING:";
            GameObject.Find("Canvas/Victory").transform.GetChild(10).GetComponent<Text>().text = "KILL RATING:";
            GameObject.Find("Canvas/Victory").transform.GetChild(11).GetComponent<Text>().text = "TOTAL SCORE:";

            GameObject.Find("Canvas/fight").GetComponent<Text>().text = "FIGHT";
        }



        // GetComponents returns the components in their order on the object, and that order fixes
        // which source is index 0 and which is index 1.
        audioSource = GetComponents<AudioSource>();
        // With the "music" preference off, the music source is stopped here.
        if(PlayerPrefs.GetInt("music", 1) == 0)
        audioSource[1].Stop();

        // Each scene name sets four values: level, levelMax (the tankVurdu count that wins),
        // levelskor and killskor. The ogretici scene shares level 1's values and also sets
        // ogretici. A scene whose name matches none of these checks leaves the four fields
        // unchanged.
        if(SceneManager.GetActiveScene().name == "level1" || SceneManager.GetActiveScene().name == "ogretici") {
            if(SceneManager.GetActiveScene().name == "ogretici")
                ogretici = true;
            level = 1;
            levelMax = 1;
            levelskor = 100;
            killskor = 500;
        }
        // The checks are separate ifs rather than else-ifs, so each one is tested, but with
        // distinct scene names at most one branch matches.
        if(SceneManager.GetActiveScene().name == "level2") {
            level = 2;
            levelMax = 2;
            levelskor = 110;
            killskor = 1000;
        }
        if(SceneManager.GetActiveScene().name == "level3") {
            level = 3;
            levelMax = 2;
            levelskor = 120;
            killskor = 1000;
        }
        if(SceneManager.GetActiveScene().name == "level4") {
            level = 4;
            levelMax = 4;
            levelskor = 130;
            killskor = 2000;
        }
        if(SceneManager.GetActiveScene().name == "level5") {
            level = 5;
            levelMax = 1;
            levelskor = 250;
            killskor = 500;
        }
        if(SceneManager.GetActiveScene().name == "level6") {
            level = 6;
            levelMax = 3;
            levelskor = 270;
            killskor = 1500;
        }
        if(SceneManager.GetActiveScene().name == "level7") {
            level = 7;
            levelMax = 3;
            levelskor = 280;
            killskor = 1500;
        }
        if(SceneManager.GetActiveScene().name == "level8") {
            level = 8;
            levelMax = 3;
            levelskor = 300;
            killskor = 1500;
        }
        if(SceneManager.GetActiveScene().name == "level9") {
            level = 9;
            levelMax = 6;
            levelskor = 320;
            killskor = 3000;
        }
        // For example, level 10 won with can still at 3 totals 340 + 1000 + 2000 = 3340 in
        // Victory.
        if(SceneManager.GetActiveScene().name == "level10") {
            level = 10;
            levelMax = 4;
            levelskor = 340;
            killskor = 2000;
        }
        if(SceneManager.GetActiveScene().name == "level11") {
            level = 11;
            levelMax = 6;
            levelskor = 360;
            killskor = 3000;
        }
        if(SceneManager.GetActiveScene().name == "level12") {
            level = 12;
            levelMax = 5;
            levelskor = 380;
            killskor = 2500;
        }
        if(SceneManager.GetActiveScene().name == "level13") {
            level = 13;
            levelMax = 1;
            levelskor = 400;
            killskor = 700;
        }
        if(SceneManager.GetActiveScene().name == "level14") {
            level = 14;
            levelMax = 3;
            levelskor = 420;
            killskor = 1700;
        }
        if(SceneManager.GetActiveScene().name == "level15") {
            level = 15;
            levelMax = 5;
            levelskor = 440;
            killskor = 2900;
        }
        if(SceneManager.GetActiveScene().name == "level16") {
            level = 16;
            levelMax = 6;
            levelskor = 460;
            killskor = 3400;
        }
        if(SceneManager.GetActiveScene().name == "level17") {
            level = 17;
            levelMax = 10;
            levelskor = 480;
            killskor = 6400;
        }
        if(SceneManager.GetActiveScene().name == "level18") {
            level = 18;
            levelMax = 6;
            levelskor = 500;
            killskor = 3400;
        }
        if(SceneManager.GetActiveScene().name == "level19") {
            level = 19;
            levelMax = 6;
            levelskor = 520;
            killskor = 3800;
        }
        if(SceneManager.GetActiveScene().name == "level20") {
            level = 20;
            levelMax = 7;
            levelskor = 540;
            killskor = 4300;
        }
        if(SceneManager.GetActiveScene().name == "level21") {
            level = 21;
            levelMax = 7;
            levelskor = 560;
            killskor = 4100;
        }
        if(SceneManager.GetActiveScene().name == "level22") {
            level = 22;
            levelMax = 5;
            levelskor = 580;
            killskor = 3100;
        }
        if(SceneManager.GetActiveScene().name == "level23") {
            level = 23;
            levelMax = 9;
            levelskor = 600;
            killskor = 8100;
        }
        if(SceneManager.GetActiveScene().name == "level24") {
            level = 24;
            levelMax = 6;
            levelskor = 620;
            killskor = 3400;
        }
        if(SceneManager.GetActiveScene().name == "level25") {
            level = 25;
            levelMax = 8;
            levelskor = 640;
            killskor = 4600;
        }
        if(SceneManager.GetActiveScene().name == "level26") {
            level = 26;
            levelMax = 4;
            levelskor = 660;
            killskor = 2400;
        }
        if(SceneManager.GetActiveScene().name == "level27") {
            level = 27;
            levelMax = 4;
            levelskor = 680;
            killskor = 2800;
        }
        if(SceneManager.GetActiveScene().name == "level28") {
            level = 28;
            levelMax = 8;
            levelskor = 700;
            killskor = 5200;
        }
        if(SceneManager.GetActiveScene().name == "level29") {
            level = 29;
            levelMax = 8;
            levelskor = 720;
            killskor = 4800;
        }
        if(SceneManager.GetActiveScene().name == "level30") {
            level = 30;
            levelMax = 1;
            levelskor = 740;
            killskor = 1000;
        }
        if(SceneManager.GetActiveScene().name == "level31") {
            level = 31;
            levelMax = 5;
            levelskor = 760;
            killskor = 5000;
        }
        if(SceneManager.GetActiveScene().name == "level32") {
            level = 32;
            levelMax = 8;
            levelskor = 780;
            killskor = 5800;
        }
        if(SceneManager.GetActiveScene().name == "level33") {
            level = 33;
            levelMax = 5;
            levelskor = 800;
            killskor = 3800;
        }
        if(SceneManager.GetActiveScene().name == "level34") {
            level = 34;
            levelMax = 6;
            levelskor = 820;
            killskor = 4800;
        }
        if(SceneManager.GetActiveScene().name == "level35") {
            level = 35;
            levelMax = 6;
            levelskor = 840;
            killskor = 5200;
        }
        if(SceneManager.GetActiveScene().name == "level36") {
            level = 36;
            levelMax = 7;
            levelskor = 860;
            killskor = 5700;
        }
        if(SceneManager.GetActiveScene().name == "level37") {
            level = 37;
            levelMax = 12;
            levelskor = 880;
            killskor = 12000;
        }
        if(SceneManager.GetActiveScene().name == "level38") {
            level = 38;
            levelMax = 7;
            levelskor = 900;
            killskor = 5800;
        }
        if(SceneManager.GetActiveScene().name == "level39") {
            level = 39;
            levelMax = 10;
            levelskor = 920;
            killskor = 6800;
        }
        if(SceneManager.GetActiveScene().name == "level40") {
            level = 40;
            levelMax = 12;
            levelskor = 940;
            killskor = 9200;
        }
        if(SceneManager.GetActiveScene().name == "level41") {
            level = 41;
            levelMax = 11;
            levelskor = 960;
            killskor = 7900;
        }
        if(SceneManager.GetActiveScene().name == "level42") {
            level = 42;
            levelMax = 14;
            levelskor = 980;
            killskor = 11200;
        }
        if(SceneManager.GetActiveScene().name == "level43") {
            level = 43;
            levelMax = 12;
            levelskor = 1000;
            killskor = 10500;
        }
        if(SceneManager.GetActiveScene().name == "level44") {
            level = 44;
            levelMax = 10;
            levelskor = 1020;
            killskor = 8800;
        }
        if(SceneManager.GetActiveScene().name == "level45") {
            level = 45;
            levelMax = 13;
            levelskor = 1040;
            killskor = 10500;
        }
        if(SceneManager.GetActiveScene().name == "level46") {
            level = 46;
            levelMax = 15;
            levelskor = 1060;
            killskor = 13800;
        }
        if(SceneManager.GetActiveScene().name == "level47") {
            level = 47;
            levelMax = 9;
            levelskor = 1080;
            killskor = 8400;
        }
        if(SceneManager.GetActiveScene().name == "level48") {
            level = 48;
            levelMax = 14;
            levelskor = 1100;
            killskor = 12200;
        }
        if(SceneManager.GetActiveScene().name == "level49") {
            level = 49;
            levelMax = 18;
            levelskor = 1120;
            killskor = 15500;
        }
        if(SceneManager.GetActiveScene().name == "level50") {
            level = 50;
            levelMax = 18;
            levelskor = 1140;
            killskor = 18000;
        }
        if(SceneManager.GetActiveScene().name == "level51") {
            level = 51;
            levelMax = 18;
            levelskor = 1160;
            killskor = 15000;
        }
        if(SceneManager.GetActiveScene().name == "level52") {
            level = 52;
            levelMax = 23;
            levelskor = 1180;
            killskor = 18800;
        }
        if(SceneManager.GetActiveScene().name == "level53") {
            level = 53;
            levelMax = 16;
            levelskor = 1200;
            killskor = 13900;
        }
        if(SceneManager.GetActiveScene().name == "level54") {
            level = 54;
            levelMax = 15;
            levelskor = 1220;
            killskor = 14100;
        }
        if(SceneManager.GetActiveScene().name == "level55") {
            level = 55;
            levelMax = 15;
            levelskor = 1240;
            killskor = 13800;
        }
        if(SceneManager.GetActiveScene().name == "level56") {
            level = 56;
            levelMax = 22;
            levelskor = 1260;
            killskor = 20500;
        }
        if(SceneManager.GetActiveScene().name == "level57") {
            level = 57;
            levelMax = 14;
            levelskor = 1280;
            killskor = 12800;
        }
        if(SceneManager.GetActiveScene().name == "level58") {
            level = 58;
            levelMax = 34;
            levelskor = 1300;
            killskor = 28600;
        }
        if(SceneManager.GetActiveScene().name == "level59") {
            level = 59;
            levelMax = 25;
            levelskor = 1320;
            killskor = 22300;
        }
        // Level 60 also replaces the Victory title with a longer message and resizes its
        // RectTransform through sizeDelta, with a different width per language.
        if(SceneManager.GetActiveScene().name == "level60") {
            level = 60;
            levelMax = 4;
            levelskor = 1340;
            killskor = 4000;
            if(Application.systemLanguage == SystemLanguage.Turkish) {
                GameObject.Find("Canvas/Victory").transform.GetChild(0).GetComponent<Text>().text = "TEBRİKLER OYUN BİTTİ!";
                GameObject.Find("Canvas/Victory").transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(1198.0f, 169.10f);
            } else {
                GameObject.Find("Canvas/Victory").transform.GetChild(0).GetComponent<Text>().text = "CONGRATULATIONS!";
                GameObject.Find("Canvas/Victory").transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(1116.84f, 169.10f);
            }                
        }
        // The music source is stopped here whatever the preference; countdowncount or anladim
        // starts it with Play once play begins.
        audioSource[1].Stop();
        // Numbers below 10 get a leading zero, so level 7 shows "LEVEL 07" and level 12 shows
        // "LEVEL 12".
        if(level < 10)
            GameObject.Find("Canvas/LEVELL").GetComponent<Text>().text = "LEVEL 0" + level;
        else
            GameObject.Find("Canvas/LEVELL").GetComponent<Text>().text = "LEVEL " + level;

        // Play starts frozen. paused and a zero timeScale hold until countdowncount or anladim
        // releases them. Disabling the Pause button also blocks the Escape shortcut, because
        // Update checks the button's enabled flag.
        countdownstart = true;
        paused = true;
        Time.timeScale = 0;
        // countdowncount waits in real time, so it advances even with timeScale at 0.
        StartCoroutine(countdowncount());
        GameObject.Find("Canvas/Pause").GetComponent<Button>().enabled = false;
    }
    /// <summary>
    /// Handles Escape and, after victory, the score count-up. Because Update runs every frame even
    /// at timeScale 0, the count-up can progress on the frozen victory screen.
    /// </summary>
    void Update() {
        if(Input.GetKeyUp(KeyCode.Escape))
            if(GameObject.Find("Canvas/Pause").GetComponent<Button>().enabled == true && victory == false && gameOver == false)
                pause();



        //puan hesap
        if(victory == true) {
            // artirma starts at 0 and gains 10 per frame, so a total of 2380 takes 238 frames.
            // Every score part is a multiple of 10, so it lands exactly on the total, after which
            // the else branch keeps writing toplamskor.
            if(artirma < toplamskor) {
                artirma += 10;
                GameObject.Find("Canvas/Victory").transform.GetChild(7).GetComponent<Text>().text = artirma.ToString();
            } else
                GameObject.Find("Canvas/Victory").transform.GetChild(7).GetComponent<Text>().text = toplamskor.ToString();
        }
    }

    /// <summary>
    /// Runs one countdown step per call and then restarts itself. At 3, 2 and 1 it moves through
    /// the Sayac1 to Sayac3 animators, and at 0 it raises the fight animator and releases play.
    /// Each call then decrements countdown, waits one real-time second, and starts a new call while
    /// countdown is still 0 or more. That makes four calls over about four seconds, and the fourth,
    /// after its wait, clears the fight bool.
    /// </summary>
    public IEnumerator countdowncount() {
        if(countdown == 3) {
            if(PlayerPrefs.GetInt("sound", 1) == 1)
            audioSource[0].PlayOneShot(count);
            GameObject.Find("Canvas/Sayac1").GetComponent<Animator>().SetBool("sayac", true);
        }
        if(countdown == 2) {
            GameObject.Find("Canvas/Sayac1").GetComponent<Animator>().SetBool("sayac", false);
            GameObject.Find("Canvas/Sayac2").GetComponent<Animator>().SetBool("sayac", true);
        }
        if(countdown == 1) {
            GameObject.Find("Canvas/Sayac2").GetComponent<Animator>().SetBool("sayac", false);
            GameObject.Find("Canvas/Sayac3").GetComponent<Animator>().SetBool("sayac", true);
        }
        if(countdown == 0) {
            GameObject.Find("Canvas/Sayac3").GetComponent<Animator>().SetBool("sayac", false);
            GameObject.Find("Canvas/fight").GetComponent<Animator>().SetBool("fight", true);
            
            // Outside the ogretici scene, play resumes here and the music starts. In that scene,
            // time stays frozen and the ogretici panel waits for anladim.
            if(ogretici == false) {
                paused = false;
                Time.timeScale = 1;
                GameObject.Find("Canvas/Pause").GetComponent<Button>().enabled = true;
                if(PlayerPrefs.GetInt("music", 1) == 1)
                audioSource[1].Play();
            } else if(ogretici == true) {
                GameObject.Find("Canvas/ogretici").transform.localScale = new Vector3(1, 1, 1);
                if(PlayerPrefs.GetInt("sound", 1) == 1)
                audioSource[0].PlayOneShot(buttondoing);
            }
        }
        countdown--;
        // WaitForSecondsRealtime ignores timeScale, which stays 0 throughout the countdown; a
        // scaled wait would not finish.
        yield return new WaitForSecondsRealtime(1.0f);
        if(countdown >= 0)
            StartCoroutine(countdowncount());
        else
            GameObject.Find("Canvas/fight").GetComponent<Animator>().SetBool("fight", false);
    }

    /// <summary>
    /// Closes the ogretici panel and does what countdowncount does in other scenes: it unfreezes
    /// time, enables the Pause button and starts the music when allowed. It also stores 0 under
    /// "ilkacmaogren".
    /// </summary>
    public void anladim() {
        GameObject.Find("Canvas/ogretici").transform.localScale = new Vector3(0, 0, 0);
        if(PlayerPrefs.GetInt("sound", 1) == 1)
        audioSource[0].PlayOneShot(buttondoing);
        paused = false;
        Time.timeScale = 1;
        GameObject.Find("Canvas/Pause").GetComponent<Button>().enabled = true;
        if(PlayerPrefs.GetInt("music", 1) == 1)
        audioSource[1].Play();
        PlayerPrefs.SetInt("ilkacmaogren", 0);
    }

    /// <summary>
    /// Called once per hit. can falls by one and the matching icon switches to tank_bg, so the
    /// first hit takes can from 3 to 2 and changes can1. At 0 it sets gameOver at once and calls
    /// GameOver one scaled second later. Further calls push can below 0 without matching any
    /// branch.
    /// </summary>
    public void vuruldum() {
        can--;
        if(can == 2)
            can1.sprite = tank_bg;
        if(can == 1)
            can2.sprite = tank_bg;
        if(can == 0) {
            can3.sprite = tank_bg;
            // gameOver is set before the delayed call, so an already scheduled Victory sees it and
            // does nothing, and Escape pausing is blocked in the meantime.
            gameOver = true;
            Invoke("GameOver", 1);
        }
    }
    /// <summary>
    /// Plays the patlama clip through the effects source when the "sound" preference is 1.
    /// </summary>
    public void tankPatlaSesCal() {
        if(PlayerPrefs.GetInt("sound", 1) == 1)
        audioSource[0].PlayOneShot(patlama);
    }

    /// <summary>
    /// Counts one call. Only the call that makes tankVurma equal levelMax schedules Victory, so
    /// later calls do not schedule it again.
    /// </summary>
    public void tankVurdu() {
        tankVurma++;
        if(tankVurma == levelMax) {
            // The two-second delay lets the last explosion play before the screen freezes. Victory
            // re-checks gameOver, so a defeat during the delay shows no victory panel and no ads.
            Invoke("Victory", 2);
        }
    }
    /// <summary>
    /// Does nothing if gameOver is set. Otherwise it calls Hide and Show on the tanktakip fields of
    /// Main Camera, unlocks the next level, grades the round, fills the score panel, and freezes
    /// the game with the Victory panel shown.
    /// </summary>
    public void Victory() {
        if(gameOver == false) {
            GameObject.Find("Main Camera").GetComponent<tanktakip>().reklamObjesi.Hide();
            GameObject.Find("Main Camera").GetComponent<tanktakip>().victoryOver.Show();
            // gecis.Show runs only on even level numbers, for example after level 4 but not after
            // level 5; GameOver uses the same rule.
            if(level%2 == 0)
                GameObject.Find("Main Camera").GetComponent<tanktakip>().gecis.Show();
            // Reaching victory stores 1 under the key "level" plus the next number, for example
            // "level8" after level 7.
            PlayerPrefs.SetInt("level" + (level + 1), 1);
            // can picks canskor and the medal: 3 gives 1000 and gold, 2 gives 600 and silver, 1
            // gives 300 and bronze. The "levelm" key stores 1, 2 or 3 for these and is overwritten
            // only when it is 0 or holds a larger number. A stored 3 becomes 2 after a win with
            // can at 2, but a stored 1 stays.
            if(can == 3) {
                canskor = 1000;
                GameObject.Find("Canvas/Victory").transform.GetChild(12).GetComponent<Image>().sprite = medalGold;
                if(PlayerPrefs.GetInt("levelm" + level, 0) > 1 || PlayerPrefs.GetInt("levelm" + level, 0) == 0)
                    PlayerPrefs.SetInt("levelm" + level, 1);
            } else if(can == 2) {
                canskor = 600;
                GameObject.Find("Canvas/Victory").transform.GetChild(12).GetComponent<Image>().sprite = medalSilver;
                if(PlayerPrefs.GetInt("levelm" + level, 0) > 2 || PlayerPrefs.GetInt("levelm" + level, 0) == 0)
                    PlayerPrefs.SetInt("levelm" + level, 2);
            } else if(can == 1) {
                canskor = 300;
                GameObject.Find("Canvas/Victory").transform.GetChild(12).GetComponent<Image>().sprite = medalBronze;
                if(PlayerPrefs.GetInt("levelm" + level, 0) > 3 || PlayerPrefs.GetInt("levelm" + level, 0) == 0)
                    PlayerPrefs.SetInt("levelm" + level, 3);
            }

            GameObject.Find("Canvas/Victory").transform.GetChild(4).GetComponent<Text>().text = levelskor.ToString();
            GameObject.Find("Canvas/Victory").transform.GetChild(5).GetComponent<Text>().text = canskor.ToString();
            GameObject.Find("Canvas/Victory").transform.GetChild(6).GetComponent<Text>().text = killskor.ToString();
            // For example, level 7 won with can at 2 gives 280 + 600 + 1500 = 2380, which Update
            // then counts up to.
            toplamskor = levelskor + canskor + killskor;

            victory = true;
            if(PlayerPrefs.GetInt("sound", 1) == 1)
            audioSource[0].PlayOneShot(victorySound);
            GameObject.Find("Canvas/panelcan").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            GameObject.Find("Canvas/Victory").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            // Freezing time and setting paused ends play; Update keeps running to animate the
            // score.
            Time.timeScale = 0;
            if(PlayerPrefs.GetInt("music", 1) == 1)
            audioSource[1].Pause();
            paused = true;
        }
    }
    /// <summary>
    /// Ends the round in defeat. It makes the same tanktakip calls as Victory, including gecis.Show
    /// on even levels, then plays the game-over sound, shows the GameOver panel in place of
    /// panelcan, pauses the music and freezes the clock. It is reached from vuruldum through
    /// Invoke, and it sets gameOver itself too, so a direct call also blocks Victory and Escape
    /// pausing.
    /// </summary>
    public void GameOver() {
        GameObject.Find("Main Camera").GetComponent<tanktakip>().reklamObjesi.Hide();
        GameObject.Find("Main Camera").GetComponent<tanktakip>().victoryOver.Show();
        if(level%2 == 0)
        GameObject.Find("Main Camera").GetComponent<tanktakip>().gecis.Show();
        gameOver = true;
        if(PlayerPrefs.GetInt("sound", 1) == 1)
        audioSource[0].PlayOneShot(gameOverSound);
        GameObject.Find("Canvas/panelcan").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        GameObject.Find("Canvas/GameOver").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        if(PlayerPrefs.GetInt("music", 1) == 1)
        audioSource[1].Pause();
        paused = true;
        Time.timeScale = 0;
    }
}
