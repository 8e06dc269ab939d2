/*
 * Draws the game's main menu with Unity's immediate-mode GUI and stores the player's choices and
 * purchases in PlayerPrefs. Each screen has a boolean flag, and OnGUI draws only the first raised
 * flag in a fixed order. Each window callback moves to another screen by lowering its own flag and
 * raising the next one. Choosing a level writes the "level" key and calls levelSelect on the main
 * camera's Levels component, and the difficulty screen then writes "difficulty" and loads scene 1.
 * Saved data shared across screens includes the highest completed level, XP total, upgrade
 * multipliers and per-difficulty stars.
 */
using UnityEngine;

public class mainGui : MonoBehaviour {
    /// <summary>
    /// Assigned to GUI.skin at the start of every OnGUI pass, so every control below uses it.
    /// </summary>
    public GUISkin guiSkin;
	#region runtime GUI variables
	/// <summary>
	/// Screen flags. OnGUI tests them in the order toolbar, level, survival, tutorial, options,
	/// store, difficulty, and draws only the first true one. A transition must clear the current
	/// flag as well as set the next, or an earlier screen keeps winning.
	/// </summary>
	private bool toolbarUp;
	private bool levelUp;
	private bool survivalUp;
	private bool optionsUp;
	private bool tutorialUp;
	private bool storeUp;
	private bool difficultyUp;
    public float roachSliderValue = 0f;
    /// <summary>
    /// Set to 1000 every frame while the survival screen is up, and saved as the integer "spider"
    /// when survival starts.
    /// </summary>
    public float spiderSliderValue = 0f;
    public float hopperSliderValue = 0f;
    /// <summary>
    /// Drawn in place of a caption on locked level buttons, the locked survival button and locked
    /// store tiers; those buttons do nothing when clicked.
    /// </summary>
    public Texture lockSprite;
    /// <summary>
    /// Shown on the difficulty screen, one per difficulty, full when that difficulty's star key for
    /// the current level equals 1.
    /// </summary>
    public Texture fullStar,emptyStar;
	#endregion
	/// <summary>
	/// Rectangles.
	/// </summary>
	private Rect toolbarRect = new Rect(Screen.width*.1f, Screen.height*.1f, Screen.width*.8f, Screen.height*.85f);
	/// <summary>
	/// These rectangles are computed from Screen.width and Screen.height when the component is
	/// created: a 10% margin on the left and top, 80% of the width and 85% of the height. They are
	/// not recomputed when the resolution changes. Each GUI.Window call stores the returned
	/// rectangle back into its field.
	/// </summary>
	private Rect levelRect = new Rect(Screen.width*.1f, Screen.height*.1f, Screen.width*.8f, Screen.height*.85f);
	private Rect survivalRect = new Rect(Screen.width*.1f, Screen.height*.1f, Screen.width*.8f, Screen.height*.85f);
    private Rect difficultyRect = new Rect(Screen.width * .1f, Screen.height * .1f, Screen.width * .8f, Screen.height * .85f);
    private Rect optionsRect = new Rect(Screen.width * .1f, Screen.height * .1f, Screen.width * .8f, Screen.height * .85f);
    private Rect tutorialRect = new Rect(Screen.width * .1f, Screen.height * .1f, Screen.width * .8f, Screen.height * .85f);
    private Rect storeRect = new Rect(Screen.width * .1f, Screen.height * .1f, Screen.width * .8f, Screen.height * .85f);
	/// <summary>
	/// Of these two, only freqSliderValue is read. It is the survival spawn interval in
	/// seconds, and the slider clamps it to the 0.1 to 3 range.
	/// </summary>
	public float antSliderValue = 100;
	/// <summary>
	/// Starts at 5, above the slider's 3 maximum, so the first time the survival slider is drawn it
	/// shows and returns 3. The value then persists while moving between screens.
	/// </summary>
	public float freqSliderValue = 5;
	// Use this for initialization
	void Start () {
		toolbarUp = true;
		levelUp = false;
		survivalUp = false;
		optionsUp  = false;
		tutorialUp = false;
		storeUp    = false;
        difficultyUp = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// GUI renderer.
	/// </summary>
	void OnGUI()
	{
		// GUI.skin only applies within the current OnGUI pass, so it must be set again on every
		// call.
		GUI.skin = guiSkin;
		// Only one branch runs per pass. If two flags were ever true together, the earlier one in
		// this chain would be shown and the later one ignored.
		if(toolbarUp)
		{
			// Window IDs are distinct (0, 1, 3, 4, 5, 6). Survival has no ID because it is drawn
			// directly rather than as a window.
			toolbarRect = GUI.Window(0,toolbarRect,DoToolbar,"Gangnam Style Killer");
		}
		else if(levelUp)
		{
			levelRect = GUI.Window(1,levelRect,DoLevel,"LevelSelect");
		}
		else if(survivalUp)
		{
			// Survival controls are drawn straight onto the screen rather than inside a window
			// callback, so their rectangles are absolute screen fractions. The same fractions in
			// the window callbacks are offsets from the window's corner.
			GUI.Box(survivalRect,"Survival Mode");
			// Back returns to level select, not to the toolbar.
			if(GUI.Button(new Rect(Screen.width*.75f,Screen.height*.15f, Screen.width*.1f,Screen.height*.1f),"Back"))
			{
				survivalUp = false;
				levelUp = true;
			}
			// Overwritten on every frame, so whatever is saved as "spider" below is 1000.
			spiderSliderValue = 1000;
			// The slider clamps its result to the range 0.1 to 3, so a saved "freq" never falls
			// outside that range.
			freqSliderValue = GUI.HorizontalSlider(new Rect (Screen.width*.55f,Screen.height*.5f,Screen.width*.25f,Screen.height*.05f),freqSliderValue,.1f,3f);
            // The "n2" format gives two decimals, e.g. 0.5 is shown as "New Oppa Every: 0.50s".
            GUI.Label(new Rect(Screen.width * .15f, Screen.height * .5f, Screen.width * .4f, Screen.height * .05f), "New Oppa Every: " + freqSliderValue.ToString("n2") +"s");
			if(GUI.Button(new Rect(Screen.width*.35f,Screen.height*.8f,Screen.width*.3f,Screen.height*.1f),"PLAY!"))
			{
				// Level 100 is the value written for survival, unlike 1 to 15 for normal levels.
				// All three keys are written before levelSelect and the scene load, so code
				// running in those calls or in scene 1 can read them. "difficulty" is not touched
				// here, so whatever value was saved last still applies.
				PlayerPrefs.SetInt("level",100);
				PlayerPrefs.SetFloat("freq",freqSliderValue);
                PlayerPrefs.SetInt("spider", (int)spiderSliderValue);
                Camera.main.GetComponent<Levels>().levelSelect();
				// Loads the scene at build index 1 directly, skipping the difficulty screen.
				Application.LoadLevel(1);
			}
		}
        else if (tutorialUp)
        {
            tutorialRect = GUI.Window(3, tutorialRect, DoTutorial, "Tutorial");
        }
        else if (optionsUp)
        {
            optionsRect = GUI.Window(4, optionsRect, DoOptions, "Options");
        }
        else if (storeUp)
        {
            // The title re-reads the XP total every frame, so it updates as soon as a purchase
            // subtracts from it. A missing key reads as 0.
            storeRect = GUI.Window(5, storeRect, DoStore, "Store\n"+PlayerPrefs.GetInt("xpPointsTotal") + "XP Available");
        }
        else if (difficultyUp)
        {
            difficultyRect = GUI.Window(6, difficultyRect, DoDifficulty, "Difficulty");
        }
	}
	/// <summary>
	/// Handles the window that selects the current level.
	/// </summary>
	/// <param name="windowID">Window I.</param>
	void DoLevel(int windowID)
	{
        // The saved highest level defaults to 0, so only level 1 is open on a fresh save. Level n
        // unlocks when highest + 1 >= n; for example, highest = 3 unlocks levels 1 to 4 and locks
        // 5 to 15. Rectangles here are relative to the window's corner. Buttons sit in three rows
        // (0.25, 0.4, 0.55 of screen height) of five columns (0.05, 0.2, 0.35, 0.5, 0.65 of screen
        // width).
        int highest = PlayerPrefs.GetInt("highestLevel",0);
		//back button.
		if(GUI.Button(new Rect(Screen.width*.65f,Screen.height*.05f, Screen.width*.1f,Screen.height*.1f),"Back"))
		{
			levelUp = false;
			toolbarUp = true;
		}
        #region Level buttons
        //The levels. The pantheon.
        if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), "1"))
        {
            // Each level button follows the same order: save the level number, call levelSelect,
            // then switch to the difficulty screen, where a difficulty must still be chosen before
            // any scene loads.
            PlayerPrefs.SetInt("level", 1);
            Camera.main.GetComponent<Levels>().levelSelect();
            levelUp = false;
            difficultyUp = true;
        }
        if (highest + 1 >= 2)
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), "2"))
            {
                PlayerPrefs.SetInt("level", 2);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            // The locked variant draws a button with the lock texture and an empty body, so
            // clicking it has no effect.
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        // Same pattern as level 2, one step higher: the required highest value is the level number
        // minus one.
        if (highest + 1 >= 3)
        {

            if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), "3"))
            {
                PlayerPrefs.SetInt("level", 3);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }

        }
        if (highest + 1 >= 4)
        {

            if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), "4"))
            {
                PlayerPrefs.SetInt("level", 4);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }

        }
        if (highest + 1 >= 5)
        {
            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), "5"))
            {
                PlayerPrefs.SetInt("level", 5);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        // Levels 6 to 10 form the second row at 0.4 of screen height, reusing the first row's
        // column positions.
        if (highest + 1 >= 6)
        {

            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), "6"))
            {
                PlayerPrefs.SetInt("level", 6);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {
            }

        }
        if (highest + 1 >= 7)
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), "7"))
            {
                PlayerPrefs.SetInt("level", 7);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 8)
        {
            if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), "8"))
            {
                PlayerPrefs.SetInt("level", 8);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 9)
        {
            if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), "9"))
            {
                PlayerPrefs.SetInt("level", 9);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 10)
        {
            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), "10"))
            {
                PlayerPrefs.SetInt("level", 10);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .4f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        // Levels 11 to 15 form the third row at 0.55 of screen height.
        if (highest + 1 >= 11)
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), "11"))
            {
                PlayerPrefs.SetInt("level", 11);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 12)
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), "12"))
            {
                PlayerPrefs.SetInt("level", 12);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 13)
        {
            if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), "13"))
            {
                PlayerPrefs.SetInt("level", 13);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 14)
        {
            if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), "14"))
            {
                PlayerPrefs.SetInt("level", 14);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        if (highest + 1 >= 15)
        {
            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), "15"))
            {
                PlayerPrefs.SetInt("level", 15);
                Camera.main.GetComponent<Levels>().levelSelect();
                levelUp = false;
                difficultyUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .55f, Screen.width * .1f, Screen.height * .1f), lockSprite))
            {

            }
        }
        #endregion
        // Survival unlocks only when the saved highest level equals exactly 15; any other value,
        // higher or lower, shows the lock.
        if (highest == 15)
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .7f, Screen.width * .4f, Screen.height * .1f), "Survival Mode"))
            {
                levelUp = false;
                survivalUp = true;
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width * .2f, Screen.height * .7f, Screen.width * .4f, Screen.height * .1f), lockSprite))
            {

            }
        }
	}
    /// <summary>
    /// Handles the window that shows the tutorial.
    /// </summary>
    void DoTutorial(int windowID)
    {
        //back
        if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .05f, Screen.width * .1f, Screen.height * .1f), "Back"))
        {
            // The tutorial window holds only this Back button, which returns to the toolbar.
            tutorialUp = false;
            toolbarUp = true;
        }
    }
    /// <summary>
    /// Dos the options.
    /// </summary>
    /// <param name="windowID">Window I.</param>
    void DoOptions(int windowID)
    {
        // Back returns to the toolbar.
        if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .05f, Screen.width * .1f, Screen.height * .1f), "Back"))
        {
            optionsUp = false;
            toolbarUp = true;
        }
        if (GUI.Button(new Rect(Screen.width * .1f, Screen.height * .25f, Screen.width * .6f, Screen.height * .1f), "Delete Game"))
        {
            // Removes every PlayerPrefs key at once: unlock progress, XP, all three upgrade
            // multipliers, difficulty and stars. The options screen stays open, and later reads
            // fall back to defaults, e.g. highest level 0 and XP 0.
            PlayerPrefs.DeleteAll();
        }
    }
    /// <summary>
    /// Runs three upgrade tracks in columns at 0.05, 0.3 and 0.55 of screen width. Each track is
    /// one float key whose value is the multiplier bought so far. A missing key reads as 0, which
    /// counts as nothing bought. Tier buttons sit at heights 0.25, 0.425 and 0.6 and cost 400, 600
    /// and 800 XP. A tier is buyable only when its key holds exactly the previous tier's value,
    /// shows "BOUGHT" once the key has passed it, and otherwise shows the lock. A purchase needs
    /// the XP total to be at least the cost; it sets the new multiplier, then subtracts the cost.
    /// </summary>
    void DoStore(int windowID)
    {
        if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .05f, Screen.width * .1f, Screen.height * .1f), "Back"))
        {
            storeUp = false;
            toolbarUp = true;
        }
        // First bigUpgrade tier: any value below 1.2, including the default 0, is unbought.
        if (PlayerPrefs.GetFloat("bigUpgrade") < 1.2f)
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "Cost: 400XP"))
            {
                // With too little XP the click does nothing; nothing is written and no message is
                // shown.
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 400){
                    PlayerPrefs.SetFloat("bigUpgrade", 1.2f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-400);
                }
            }
        }else{
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {
            }
        }
        // Each label sits just under its button (labels at 0.36, 0.535 and 0.71 of screen height,
        // below buttons at 0.25, 0.425 and 0.6).
        GUI.Label(new Rect(Screen.width * .05f, Screen.height * .36f, Screen.width * .25f, Screen.height * .05f), "Oppas 20% Larger");
        // Second tier: buyable at exactly 1.2; bought at 1.4 or 1.6; otherwise locked. The ==
        // tests work because the only values written are these same float literals, which read
        // back unchanged.
        if (PlayerPrefs.GetFloat("bigUpgrade") == 1.2f)
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), "Cost: 600XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 600){
                    // A second-tier purchase moves 1.2 to 1.4, so after spending 400 then 600 XP
                    // the key holds 1.4 and the total is 1000 XP lower.
                    PlayerPrefs.SetFloat("bigUpgrade", 1.4f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-600);
                }
            }
        }else if(PlayerPrefs.GetFloat ("bigUpgrade") == 1.6f || PlayerPrefs.GetFloat ("bigUpgrade") == 1.4f){
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {

            }
        }else if(GUI.Button(new Rect(Screen.width * .05f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), lockSprite)){
             
        }
        // bigUpgrade tiers store 1.2, 1.4 and 1.6, matching the 20%, 40% and 60% in these labels.
        GUI.Label(new Rect(Screen.width * .05f, Screen.height * .535f, Screen.width * .25f, Screen.height * .05f), "Oppas 40% Larger");
        // Third tier: buyable only at exactly 1.4, bought at 1.6, locked at any lower value.
        if (PlayerPrefs.GetFloat("bigUpgrade") == 1.4f)
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), "Cost: 800XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 800){
                    PlayerPrefs.SetFloat("bigUpgrade", 1.6f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-800);
                }
            }
        }else if (PlayerPrefs.GetFloat("bigUpgrade") == 1.6f)
        {
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {

            }
        }
        else if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), lockSprite)){

        }
        GUI.Label(new Rect(Screen.width * .05f, Screen.height * .71f, Screen.width * .25f, Screen.height * .05f), "Oppas 60% Larger");
        // hitUpgrade track, middle column. Its tiers store 1.2, 1.5 and 2, which is one plus the
        // percentage on each label.
        if (PlayerPrefs.GetFloat("hitUpgrade") < 1.2f)
        {
            if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "Cost: 400XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 400){
                    PlayerPrefs.SetFloat("hitUpgrade", 1.2f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-400);
                }
            }
        }else{
            if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {
            }
        }
        GUI.Label(new Rect(Screen.width * .29f, Screen.height * .36f, Screen.width * .25f, Screen.height * .05f), "+20% Damage/Click");
        // Second hitUpgrade tier: buyable at exactly 1.2; bought at 1.5 or 2; otherwise locked.
        if (PlayerPrefs.GetFloat("hitUpgrade") == 1.2f)
        {
            if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), "Cost: 600XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 600){
                    // This tier jumps from 1.2 to 1.5, not to 1.4 as the bigUpgrade track does.
                    PlayerPrefs.SetFloat("hitUpgrade", 1.5f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-600);
                }
            }
        }else if(PlayerPrefs.GetFloat("hitUpgrade") == 2f || PlayerPrefs.GetFloat("hitUpgrade") == 1.5f){
            if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {

            }
        }else if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), lockSprite)){ }
        GUI.Label(new Rect(Screen.width * .29f, Screen.height * .535f, Screen.width * .25f, Screen.height * .05f), "+50% Damage/Click");
        // Third hitUpgrade tier: buyable only at exactly 1.5; sets 2 for 800 XP.
        if (PlayerPrefs.GetFloat("hitUpgrade") == 1.5f)
        {
            if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), "Cost: 800XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 800){
                    PlayerPrefs.SetFloat("hitUpgrade", 2f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-800);
                }
            }
        }else if (PlayerPrefs.GetFloat("hitUpgrade") == 2f)
        {
            if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {

            }
        }
        else if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), lockSprite)){ }
        GUI.Label(new Rect(Screen.width * .29f, Screen.height * .71f, Screen.width * .25f, Screen.height * .05f), "+100% Damage/Click");
        // strongUpgrade track, right column, with the same 1.2, 1.5 and 2 tier values and the same
        // costs as hitUpgrade.
        if (PlayerPrefs.GetFloat("strongUpgrade") < 1.2f)
        {
            if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "Cost: 400XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 400){
                    PlayerPrefs.SetFloat("strongUpgrade", 1.2f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-400);
                }
            }
        }else{
            if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {
            }
        }
        GUI.Label(new Rect(Screen.width * .54f, Screen.height * .36f, Screen.width * .25f, Screen.height * .05f), "+20% Pizza Strength");
        // Second strongUpgrade tier: buyable at exactly 1.2; bought at 1.5 or 2; otherwise locked.
        if (PlayerPrefs.GetFloat("strongUpgrade") == 1.2f)
        {
            if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), "Cost: 600XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 600){
                    PlayerPrefs.SetFloat("strongUpgrade", 1.5f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-600);
                }
            }
        }else if(PlayerPrefs.GetFloat("strongUpgrade") == 2f || PlayerPrefs.GetFloat("strongUpgrade") == 1.5f)
        {
            if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {

            }
        }else if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .425f, Screen.width * .2f, Screen.height * .1f), lockSprite)){}
        GUI.Label(new Rect(Screen.width * .54f, Screen.height * .535f, Screen.width * .25f, Screen.height * .05f), "+50% Pizza Strength");
        // Third strongUpgrade tier: buyable only at exactly 1.5; sets 2 for 800 XP.
        if (PlayerPrefs.GetFloat("strongUpgrade") == 1.5f)
        {
            if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), "Cost: 800XP"))
            {
                if(PlayerPrefs.GetInt("xpPointsTotal") >= 800){
                    PlayerPrefs.SetFloat("strongUpgrade", 2f);
                    PlayerPrefs.SetInt("xpPointsTotal", PlayerPrefs.GetInt("xpPointsTotal")-800);
                }
            }
        }else if (PlayerPrefs.GetFloat("strongUpgrade") == 2f)
        {
            if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), "BOUGHT"))
            {

            }
        }else if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .6f, Screen.width * .2f, Screen.height * .1f), lockSprite)){}
        GUI.Label(new Rect(Screen.width * .54f, Screen.height * .71f, Screen.width * .25f, Screen.height * .05f), "+100% Pizza Strength");
    }
    /// <summary>
    /// Main menu. Each of its four buttons lowers toolbarUp and raises the flag for its screen; the
    /// choice takes effect on the next OnGUI pass.
    /// </summary>
    void DoToolbar(int windowID)
    {
        if (GUI.Button(new Rect(Screen.width * .1f, Screen.height * .25f, Screen.width * .6f, Screen.height * .1f), "Level Select"))
        {
            toolbarUp = false;
            levelUp = true;
        }
        if (GUI.Button(new Rect(Screen.width * .1f, Screen.height * .4f, Screen.width * .6f, Screen.height * .1f), "Store"))
        {
            toolbarUp = false;
            storeUp = true;
        }
        if (GUI.Button(new Rect(Screen.width * .1f, Screen.height * .55f, Screen.width * .6f, Screen.height * .1f), "Tutorial"))
        {
            toolbarUp = false;
            tutorialUp = true;
        }
        if (GUI.Button(new Rect(Screen.width * .1f, Screen.height * .7f, Screen.width * .6f, Screen.height * .1f), "Options"))
        {
            toolbarUp = false;
            optionsUp = true;
        }

    }
    /// <summary>
    /// Reached only from a level button, which has already saved "level" and called levelSelect.
    /// Each difficulty writes its multiplier (1, 1.5 or 2) and loads scene 1. The labels state that
    /// the same factor scales speed, HP, frequency, count and attack.
    /// </summary>
    void DoDifficulty(int windowID)
    {
        // Back returns to level select but leaves the saved "level" key as it was.
        if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .05f, Screen.width * .1f, Screen.height * .1f), "Back"))
        {
            difficultyUp = false;
            levelUp = true;
        }
        if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "Easy"))
        {
            PlayerPrefs.SetFloat("difficulty", 1);
            Application.LoadLevel(1);
        }
        GUI.Label(new Rect(Screen.width * .05f, Screen.height * .375f, Screen.width * .2f, Screen.height * .4f), "-Oppas 1X Speed\n-Oppas 1X HP\n-Oppas 1X Frequent\n-1X More Oppas\n-Oppas 1X Attack Points");
        if (GUI.Button(new Rect(Screen.width * .3f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "Hard"))
        {
            PlayerPrefs.SetFloat("difficulty", 1.5f);
            Application.LoadLevel(1);
        }
        GUI.Label(new Rect(Screen.width * .3f, Screen.height * .375f, Screen.width * .2f, Screen.height * .4f), "-Oppas 1.5X Speed\n-Oppas 1.5X HP\n-Oppas 1.5X Frequent\n-1.5X More Oppas\n-Oppas 1.5X Attack Points");
        if (GUI.Button(new Rect(Screen.width * .55f, Screen.height * .25f, Screen.width * .2f, Screen.height * .1f), "Pro"))
        {
            PlayerPrefs.SetFloat("difficulty", 2);
            Application.LoadLevel(1);
        }
        GUI.Label(new Rect(Screen.width * .55f, Screen.height * .375f, Screen.width * .2f, Screen.height * .4f), "-Oppas 2X Speed\n-Oppas 2X HP\n-Oppas 2X Frequent\n-2X More Oppas\n-Oppas 2X Attack Points");
        // Star keys are built from the saved level number; for example, level 4 gives
        // "level4easy", "level4hard" and "level4pro". A value of exactly 1 shows the full star,
        // and a missing key reads as 0 and shows the empty star.
        if (PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("level") + "easy") == 1)
        {
            GUI.Label(new Rect(Screen.width * .1f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), fullStar);
        }else{
            GUI.Label(new Rect(Screen.width * .1f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), emptyStar);
        }
        if (PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("level") + "hard") == 1)
        {
            GUI.Label(new Rect(Screen.width * .35f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), fullStar);
        }else{
            GUI.Label(new Rect(Screen.width * .35f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), emptyStar);
        }
        if (PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("level") + "pro") == 1)
        {
            GUI.Label(new Rect(Screen.width * .6f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), fullStar);
        }else{
            GUI.Label(new Rect(Screen.width * .6f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), emptyStar);
        }
    }
}
