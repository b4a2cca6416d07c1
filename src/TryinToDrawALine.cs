/*
 * Runs the drawing game's per-frame loop and its menu state. Static flags (DoorOpen, Paused,
 * Exiting, Instruction, Options, CreditsBool, Music) are flipped by EventListner coroutines, by
 * the Escape handling and by the pause menu, and each Update turns them into panel visibility,
 * music choice and door animation. Each touch on a drawable surface spawns a LineDot whose
 * material depends on ChalkType. ChangeBack returns a timed chalk type to the default 4 after
 * PowerTime, which grows with ChalkCount. The statics survive scene reloads, so Play and the
 * pause-menu restart reload the scene with DoorOpen or CubeScript.Open already set.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class TryinToDrawALine : MonoBehaviour {

    public GameObject LineDot;
    public GameObject Player;
    public GameObject ExitGO;
    public GameObject InstuctionGO;
    public GameObject OptionsGO;
    public GameObject MusicGO;
    public GameObject ScoreGO;

    public GameObject HighScoreGO;
    public GameObject ChalkCountGO;
    public GameObject PauseBT;
    public GameObject CreditsGO;
    public GameObject MusicMenu;
    public GameObject MusicGame;
    public GameObject StatrHelp;
    public Material Brush1;
    public Material Brush2;
    public Material Brush3;
    public Material Brush4;
    public Material Brush5;
    public Material Brush6;
    public Material BrushG1;
    public Material BrushG2;
    public Material BrushG3;
    public Material BrushG4;
    public Material BrushG5;
    public Material BrushG6;

    public Material BrushP1;
    public Material BrushP2;
    public Material BrushP3;
    public Material BrushP4;
    public Material BrushP5;
    public Material BrushP6;

    public Material BrushW1;
    public Material BrushW2;
    public Material BrushW3;
    public Material BrushW4;
    public Material BrushW5;
    public Material BrushW6;

    /// <summary>
    /// Its Open bool is set every frame from DoorOpen.
    /// </summary>
    public Animator DoorAnim;
    /// <summary>
    /// Static flags keep their values across Application.LoadLevel, and this is how EventListner
    /// and the pause menu hand state to the reloaded scene. Only the fields assigned in Start are
    /// reinitialised on each load.
    /// </summary>
    public static bool Music = true;
    public static bool DoorOpen = false;
    public static bool Paused = false;
    public static bool Exiting = false;
    public static bool Instruction = false;
    public static bool Options = false;
    public static bool CreditsBool = false;

    public Texture PauseBG;
    public Texture ResumeBT;
    public Texture MenuBT;
    public Texture RestartBT;

    public Material MusicOn;
    public Material MusicOff;
    public GUIText HighScore;
    public GUIText Score;
    public GUIText ChalkCountGUI;
    public float FSize;
    /// <summary>
    /// Chalk set for new dots. Types 1, 2 and 3 are the timed Brush, BrushG and BrushP sets, 4 is
    /// the untimed BrushW default, and 5 mixes the first three. Any other value leaves each dot
    /// with the prefab's own material.
    /// </summary>
    public static int ChalkType = 4;
    public static int ChalkCount;
    /// <summary>
    /// Seconds a power-up lasts. It is recomputed every frame from ChalkCount before any dot is
    /// drawn.
    /// </summary>
    float PowerTime;
    /// <summary>
    /// True while a ChangeBack timer is pending. It is an instance field, so a scene reload starts
    /// with it false.
    /// </summary>
    bool Timing;

    Vector3 Pos;
    int brush;
    public static int ScoreT;
    public static int HighScoreT;

    /// <summary>
    /// Score multiplier. Start sets it back to 1 on every scene load.
    /// </summary>
    public static float Multip;
    /// <summary>
    /// Static and only ever cleared, so the startup interstitial is tried once per application run,
    /// not once per reload.
    /// </summary>
    public static bool FirstTimeTrue = true;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key never written, so a first run starts with a high
    /// score and chalk count of 0. Resetting ChalkType here drops any power-up still active when
    /// the scene reloads.
    /// </summary>
    void Start() {
        Multip = 1f;
        PowerTime = 5f;
        ChalkType = 4;
        ScoreT = 0;
        HighScoreT = PlayerPrefs.GetInt("HS");
        ChalkCount = PlayerPrefs.GetInt("CC");
    }

    /// <summary>
    /// Order within the frame matters. PowerTime is set before touches are handled, so a power-up
    /// timer started this frame uses the current tier. Panels are synced after the Escape handling,
    /// so a key press shows on the same frame.
    /// </summary>
    void Update() {
        // The tiers are half-open ranges [low, high), so each count maps to exactly one duration.
        // For example, 49 gives 5 s, 50 gives 7 s and 120 gives 9 s, and 500 or more caps at 40 s.
        // A negative count falls into the first tier.
        if (ChalkCount < 50) {
            PowerTime = 5f;
        }
        if (ChalkCount >= 50 && ChalkCount < 100) {
            PowerTime = 7f;
        }
        if (ChalkCount >= 100 && ChalkCount < 150) {
            PowerTime = 9f;
        }
        if (ChalkCount >= 150 && ChalkCount < 200) {
            PowerTime = 10f;
        }
        if (ChalkCount >= 200 && ChalkCount < 250) {
            PowerTime = 15f;
        }
        if (ChalkCount >= 250 && ChalkCount < 300) {
            PowerTime = 18f;
        }
        if (ChalkCount >= 300 && ChalkCount < 350) {
            PowerTime = 20f;
        }
        if (ChalkCount >= 350 && ChalkCount < 400) {
            PowerTime = 25f;
        }
        if (ChalkCount >= 400 && ChalkCount < 450) {
            PowerTime = 30f;
        }
        if (ChalkCount >= 450 && ChalkCount < 500) {
            PowerTime = 35f;
        }
        if (ChalkCount >= 500) {
            PowerTime = 40f;
        }

        // If an interstitial is already cached, it is shown and another is cached for later.
        // Otherwise one is only requested. The flag is cleared either way, so a cold start with no
        // cached ad shows nothing now.
        if (FirstTimeTrue)
        {
            if (CBExternal.hasInterstitial(CBLocation.Default))
            {
                Chartboost.showInterstitial(CBLocation.Default);
                CBExternal.cacheInterstitial(CBLocation.Default);
            }
            else {
                CBExternal.cacheInterstitial(CBLocation.Default);
            }

            FirstTimeTrue = false;
        }
        // Font size scales with screen width. With FSize 1 on a 1100-pixel-wide screen, 1100 * 1 /
        // 11 gives 100.
        Score.fontSize = Mathf.RoundToInt(Screen.width * FSize / 11f);
        Score.text = " " + ScoreT;

        HighScore.fontSize = Mathf.RoundToInt(Screen.width * FSize / 11f);
        HighScore.text = "Best \n" + "   " + HighScoreT;

        ChalkCountGUI.fontSize = Mathf.RoundToInt(Screen.width * FSize / 11f);
        ChalkCountGUI.text = " X " + ChalkCount;

        // Each touch is handled on its own, so several fingers draw several dots per frame.
        // Touches in the Ended or Canceled phase draw nothing.
        foreach (Touch current in Input.touches) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay (current.position);
            // A hit on a Line-tagged collider draws nothing, and no touch draws while paused. The
            // raycast takes only the nearest hit, so a Line collider in front of the board blocks
            // drawing at that point.
            if (Physics.Raycast (ray, out hit) && hit.transform.tag != "Line" && !Paused) {
                if (hit.transform.tag == "DrawBoard" || hit.transform.tag == "Regen" || hit.transform.tag == "Regen2" || hit.transform.tag == "Obstacal") {
                    if (current.phase == TouchPhase.Began || current.phase == TouchPhase.Moved || current.phase == TouchPhase.Stationary) {
                        // Z is fixed at 0.01 rather than taken from the hit, so every dot lies on
                        // one plane whatever surface was hit. The prefab needs a second child
                        // (index 1) with a renderer, because each chalk set recolours that child.
                        GameObject LD = Instantiate (LineDot, new Vector3 (hit.point.x, hit.point.y, 0.01f), Quaternion.identity) as GameObject;
                        
                        if (ChalkType == 1) {
                            // Only the first dot drawn under a power-up starts a timer. It fires
                            // PowerTime seconds after that dot and sets ChalkType back to 4.
                            StartCoroutine (ChangeBack (PowerTime));
                            // Random.Range with int arguments excludes the upper bound, so each
                            // value from 1 to 6, and with it each of the six materials, has an
                            // equal chance.
                            brush = Random.Range (1, 7);
                            if (brush == 1) {
                                LD.transform.GetChild (1).renderer.material = Brush1;
                            }
                            
                            if (brush == 2) {
                                LD.transform.GetChild (1).renderer.material = Brush2;
                            }
                            if (brush == 3) {
                                LD.transform.GetChild (1).renderer.material = Brush3;
                            }
                            if (brush == 4) {
                                LD.transform.GetChild (1).renderer.material = Brush4;
                            }
                            if (brush == 5) {
                                LD.transform.GetChild (1).renderer.material = Brush5;
                            }
                            if (brush == 6) {
                                LD.transform.GetChild (1).renderer.material = Brush6;
                            }
                        }
                       
                        if (ChalkType == 2) {
                            StartCoroutine (ChangeBack (PowerTime));
                            brush = Random.Range (1, 7);
                            if (brush == 1) {
                                LD.transform.GetChild (1).renderer.material = BrushG1;
                            }
                            
                            if (brush == 2) {
                                LD.transform.GetChild (1).renderer.material = BrushG2;
                                    }
                            if (brush == 3) {
                                LD.transform.GetChild (1).renderer.material = BrushG3;
                                    }
                            if (brush == 4) {
                                LD.transform.GetChild (1).renderer.material = BrushG4;
                                    }
                            if (brush == 5) {
                                LD.transform.GetChild (1).renderer.material = BrushG5;
                                    }
                            if (brush == 6) {
                                LD.transform.GetChild (1).renderer.material = BrushG6;
                                    }
                        }
                        if (ChalkType == 3) {
                            StartCoroutine (ChangeBack (PowerTime));
                            brush = Random.Range (1, 7);
                            if (brush == 1) {
                                LD.transform.GetChild (1).renderer.material = BrushP1;
                            }
                            
                            if (brush == 2) {
                                LD.transform.GetChild (1).renderer.material = BrushP2;
                                    }
                            if (brush == 3) {
                                LD.transform.GetChild (1).renderer.material = BrushP3;
                                    }
                            if (brush == 4) {
                                LD.transform.GetChild (1).renderer.material = BrushP4;
                                    }
                            if (brush == 5) {
                                LD.transform.GetChild (1).renderer.material = BrushP5;
                                    }
                            if (brush == 6) {
                                LD.transform.GetChild (1).renderer.material = BrushP6;
                                    }
                        }
                        // The default set starts no timer, since ChalkType is already 4.
                        if (ChalkType == 4) {
                            brush = Random.Range (1, 7);
                            if (brush == 1) {
                                LD.transform.GetChild (1).renderer.material = BrushW1;
                            }
                            
                            if (brush == 2) {
                                LD.transform.GetChild (1).renderer.material = BrushW2;
                                    }
                            if (brush == 3) {
                                LD.transform.GetChild (1).renderer.material = BrushW3;
                                    }
                            if (brush == 4) {
                                LD.transform.GetChild (1).renderer.material = BrushW4;
                                    }
                            if (brush == 5) {
                                LD.transform.GetChild (1).renderer.material = BrushW5;
                                    }
                            if (brush == 6) {
                                LD.transform.GetChild (1).renderer.material = BrushW6;
                                    }
                        }
                        if (ChalkType == 5) {
                            StartCoroutine (ChangeBack (PowerTime));
                            // Range(1, 19) yields 1 to 18. Values 1 to 6 pick a Brush material, 7
                            // to 12 a BrushG and 13 to 18 a BrushP, each with a chance of 1/18.
                            brush = Random.Range (1, 19);
                            if (brush == 1) {
                                LD.transform.GetChild (1).renderer.material = Brush1;
                            }
                            
                            if (brush == 2) {
                                LD.transform.GetChild (1).renderer.material = Brush2;
                            }
                            if (brush == 3) {
                                LD.transform.GetChild (1).renderer.material = Brush3;
                            }
                            if (brush == 4) {
                                LD.transform.GetChild (1).renderer.material = Brush4;
                            }
                            if (brush == 5) {
                                LD.transform.GetChild (1).renderer.material = Brush5;
                            }
                            if (brush == 6) {
                                LD.transform.GetChild (1).renderer.material = Brush6;
                            }
                            if (brush == 7) {
                                LD.transform.GetChild (1).renderer.material = BrushG1;
                            }
                            
                            if (brush == 8) {
                                LD.transform.GetChild (1).renderer.material = BrushG2;
                                }
                            if (brush == 9) {
                                LD.transform.GetChild (1).renderer.material = BrushG3;
                                }
                            if (brush == 10) {
                                LD.transform.GetChild (1).renderer.material = BrushG4;
                                }
                            if (brush == 11) {
                                LD.transform.GetChild (1).renderer.material = BrushG5;
                                }
                            if (brush == 12) {
                                LD.transform.GetChild (1).renderer.material = BrushG6;
                                }
                            if (brush == 13) {
                                LD.transform.GetChild (1).renderer.material = BrushP1;
                            }
                            
                            if (brush == 14) {
                                LD.transform.GetChild (1).renderer.material = BrushP2;
                                }
                            if (brush == 15) {
                                LD.transform.GetChild (1).renderer.material = BrushP3;
                                }
                            if (brush == 16) {
                                LD.transform.GetChild (1).renderer.material = BrushP4;
                                }
                            if (brush == 17) {
                                LD.transform.GetChild (1).renderer.material = BrushP5;
                                }
                            if (brush == 18) {
                                LD.transform.GetChild (1).renderer.material = BrushP6;
                                    }
                        }
                    }
                }
            }
        }
        
        // Later in the frame the DoorOpen branch sets the score active again, so this only has
        // effect while DoorOpen is false.
        if(Instruction || Exiting || Options || CreditsBool){
            ScoreGO.SetActive(false);
        }
        
        // Each press acts on one state, by priority. From the bare menu it opens the exit prompt,
        // and during play it pauses. Otherwise it closes credits, then options, then instructions,
        // then the exit prompt. For example, with options and instructions both open, the first
        // press closes options and the second closes instructions.
        if (Input.GetKeyDown(KeyCode.Escape)){
            if(!Instruction && !Exiting && !Options && !DoorOpen && !CreditsBool){
                Exiting = true;
            }else if(DoorOpen){
                Paused = true;
                Time.timeScale = 0;
            }else if(CreditsBool){
                CreditsBool = false;
            }else if(Options){
                Options = false;
            }else if(Instruction){
                Instruction = false;
            }else if(Exiting){
                Exiting = false;
            }
        }
        
        // Panels mirror their flags every frame, so setting the static bool is enough to show or
        // hide a panel.
        if(!Exiting){
            ExitGO.SetActive(false);
        }if(Exiting){
            ExitGO.SetActive(true);
        }
        if(!Instruction){
            InstuctionGO.SetActive(false);
        }if(Instruction){
            InstuctionGO.SetActive(true);
        }if(!Options){
            OptionsGO.SetActive(false);
        }if(Options){
            OptionsGO.SetActive(true);
        }
        if(!CreditsBool){
            CreditsGO.SetActive(false);
        }if(CreditsBool){
            CreditsGO.SetActive(true);
        }
        
        // Shows the switch material for the current Music state, while Volume applies the same
        // flag to the audio.
        if(!Music){
            MusicGO.renderer.material = MusicOff;
        }
        if(Music){
            MusicGO.renderer.material = MusicOn;
        }
        
        // Nothing here shows the hint again once CubeScript.Move has been true.
        if(CubeScript.Move){
            StatrHelp.SetActive(false);
        }
        
        // This object follows the player horizontally with a fixed 6.2-unit lead and keeps its own
        // y and z.
        Pos = transform.position;
        Pos.x = Player.transform.position.x + 6.2f;
        transform.position = Pos;
        if(DoorOpen){
            // Score comes from horizontal distance. With Multip 1 and the player at x = 10, 1 *
            // (10 + 5.7) = 15.7 rounds to 16, and a player at x = -5.7 scores 0.
            ScoreT = Mathf.RoundToInt(Multip * (Player.transform.position.x + 5.7f));
            MusicGame.SetActive(true);
            MusicMenu.SetActive(false);
            ScoreGO.SetActive(true);
            HighScoreGO.SetActive(false);
            DoorAnim.SetBool("Open",true);
        }else if(!DoorOpen){
            MusicGame.SetActive(false);
            MusicMenu.SetActive(true);
            
            // On the closed-door menu, the high score shows only while options, instructions and
            // the exit prompt are all closed.
            if(Options || Instruction || Exiting){
                HighScoreGO.SetActive(false);
            }else{
                HighScoreGO.SetActive(true);
            }
            DoorAnim.SetBool("Open",false);
        }
        // The pause button is hidden while paused, since OnGUI then draws the pause menu instead.
        if(Paused){
            PauseBT.SetActive(false);
        }else if(!Paused){
            PauseBT.SetActive(true);
        }
        // Once CubeScript.CB is 5 or more, a cached interstitial is shown and another is cached;
        // with none cached, one is only requested. CB goes back to 0 either way, so without a
        // cached ad this threshold passes with nothing shown.
        if(CubeScript.CB >= 5){
            if (CBExternal.hasInterstitial(CBLocation.Default))
            {
                Chartboost.showInterstitial(CBLocation.Default);
                CBExternal.cacheInterstitial(CBLocation.Default);
            }
            else {
                CBExternal.cacheInterstitial(CBLocation.Default);
            }
            CubeScript.CB = 0;
        }
    }
    
    /// <summary>
    /// Waits in scaled time, so time spent paused does not count toward T. While one timer is
    /// pending, later calls end at once, so no stale timer cuts the next power-up short.
    /// </summary>
    IEnumerator ChangeBack(float T) {
        if (Timing) {
            yield break;
        }
        Timing = true;
        yield return new WaitForSeconds(T);
        // Restores the default set whichever timed set is active now. Clearing Timing afterwards
        // lets the next power-up dot start a fresh timer.
        ChalkType = 4;
        Timing = false;
    }
    
    /// <summary>
    /// Draws the pause menu only while Paused is set. The buttons are sized by screen height so
    /// they stay square, and they are placed by fractions of width and height. Each button sets
    /// Time.timeScale back to 1, because the time scale persists across scene loads. Otherwise the
    /// game and any WaitForSeconds timers would stay frozen.
    /// </summary>
    void OnGUI() {
        if(Paused){
            GUI.DrawTexture(new Rect(Screen.width/7, Screen.height/7, Screen.width*3/4, Screen.height*3/4), PauseBG);
            if (GUI.Button(new Rect((Screen.width*0.23f), (Screen.height*0.48f), (Screen.height*0.2f), (Screen.height*0.2f)), ResumeBT, GUIStyle.none)) {
                Time.timeScale = 1;
                Paused = false;
            }
            // Returning to the menu does not reload the scene. With DoorOpen cleared, Update
            // switches to menu music, closes the door and shows the pause button again on the
            // following frames.
            if (GUI.Button(new Rect((Screen.width*0.45f), (Screen.height*0.48f), (Screen.height*0.2f), (Screen.height*0.2f)), MenuBT, GUIStyle.none)) {
             
                Time.timeScale = 1;
                DoorOpen = false;
                Paused = false;
                CubeScript.Move = false;
            }
            // CubeScript.Open is set before the reload and carries into the new scene through its
            // static field. DoorOpen keeps whatever value it had.
            if (GUI.Button(new Rect((Screen.width*0.7f), (Screen.height*0.48f), (Screen.height*0.2f), (Screen.height*0.2f)), RestartBT,GUIStyle.none)) {
               
                Paused = false;
                CubeScript.Move = false;
                CubeScript.Open = true;
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }
}
