/*
 * Runs one level of a spawning game: it spawns prefab copies near the top of the screen at a fixed
 * interval, declares a win once all have spawned and no object named "1(Clone)" remains, and draws
 * the pause, win, loss and difficulty windows. Level settings, progress, stars and XP are kept in
 * PlayerPrefs keys that the windows both read and write. The Update loop drives spawning and the
 * win check, and recordWin stores the win; OnGUI then shows windows chosen by a set of bool flags.
 * Pausing and winning set Time.timeScale to 0, and most buttons set it back to 1.
 */
using UnityEngine;

public class main : MonoBehaviour
{
	public GUISkin guiSkin;
	public GameObject spiderObj;
	private GameObject currentObj;
	// Level data
	private Rect windowRect = new Rect (Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.85f);
	/// <summary>
	/// spiderNum is the total to spawn this level and spiderUsed counts how many have spawned; the
	/// win check starts only once they are equal.
	/// </summary>
	private int spiderNum;
	private float bugPeriod;
	/// <summary>
	/// Seconds since the last spawn; it is compared against bugPeriod.
	/// </summary>
	private float timely;
	private int spiderUsed;
	private bool gameWon;
	private bool gameLost;
	private bool pauseUp;
	private bool difficultyUp;
	/// <summary>
	/// Ensures highestLevel is written at most once while the win window is redrawn each frame.
	/// </summary>
	private bool changed;

	public Texture emptyStar, fullStar;

	void Start ()
	{
		// Protect xp
		PlayerPrefs.SetInt ("xpPoints", 0);

		// Always start from normal speed
		Time.timeScale = 1;

		// Configure level
		bugPeriod = PlayerPrefs.GetFloat ("freq") / PlayerPrefs.GetFloat ("difficulty");
		// For example, freq 3 and difficulty 1.5 give a spawn every 2 seconds, and spider 5 at
		// difficulty 1.5 gives 7.5, which the int cast cuts to 7.
		spiderNum = (int)(PlayerPrefs.GetInt ("spider") * PlayerPrefs.GetFloat ("difficulty"));
		spiderUsed = 0;
		gameWon = false;
		gameLost = false;
		pauseUp = false;
		// Looks up the interstitial component by object name when the level starts.
		show ();
	}

	public void gameLostFun ()
	{
		// Only sets the flag that OnGUI reads to open the loss window.
		gameLost = true;
	}

	// Check the win condition
	private void checkWin ()
	{
		// A win needs no remaining object with this clone name, and Update only calls this after
		// every spawn is used.
		if (GameObject.Find ("1(Clone)") == null) {
			// The gameWon guard makes recordWin run once, even though checkWin runs every frame
			// after spawning ends.
			if (!gameWon) 
				recordWin ();
			gameWon = true;
		}
	}

	void OnGUI ()
	{
		// Always have a pause button on upleft
		GUI.skin = guiSkin;
		if (GUI.Button (new Rect (0, Screen.height * 0, Screen.width * 0.2f, Screen.height * 0.1f), "Pause")) {
			pauseUp = true;
			Time.timeScale = 0;
		}

		if (gameLost) {
			// Each window has its own ID but they all share windowRect, so dragging one moves
			// them all.
			windowRect = GUI.Window (0, windowRect, DoLostBar, "Level Lost!");
		}
		if (gameWon) {
			windowRect = GUI.Window (1, windowRect, DoWinBar, "You Win!" + "\n" + "++" + PlayerPrefs.GetInt ("xpPoints") + "XP" + "   Total:" + PlayerPrefs.GetInt ("xpPointsTotal", 0) + "XP");
			// Set on every frame the win window is open, so the level stays frozen until a button
			// sets the scale back to 1.
			Time.timeScale = 0;
		}
		if (pauseUp) {
			windowRect = GUI.Window (2, windowRect, DoPauseBar, "Paused");
		}
		if (difficultyUp) {
			windowRect = GUI.Window (3, windowRect, DoDifficulty, "Difficulty");
		}
		// Shows the per-level xpPoints value, which Start resets to 0.
		GUI.Box (new Rect (0, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "XP: " + PlayerPrefs.GetInt ("xpPoints", 0));
	}

	void DoLostBar (int windowID)
	{
		int level = PlayerPrefs.GetInt ("level");
		// A level value of 100 is treated as survival mode, and only the button label changes.
		if (level == 100) {
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Retry Survival Mode")) {
				Application.LoadLevel (1);
			}
		} else {
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Retry level " + level)) {
				Application.LoadLevel (1);
			}
		}
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.5f, Screen.width * 0.6f, Screen.height * 0.1f), "Back to Main Menu")) {
			Application.LoadLevel (0);
		}
	}

	void DoWinBar (int windowID)
	{
		int level = PlayerPrefs.GetInt ("level");
		// save max reached level
		if (PlayerPrefs.GetInt ("highestLevel", 0) < PlayerPrefs.GetInt ("level") && !changed) {
			PlayerPrefs.SetInt ("highestLevel", PlayerPrefs.GetInt ("level"));
			changed = true;
		}
		// Level 15 has no following level, so it shows text in place of the Next Level button.
		if (level != 15) {
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Next Level")) {
				Time.timeScale = 1;
				PlayerPrefs.SetInt ("level", level + 1);
				Camera.main.GetComponent<Levels> ().levelSelect ();
				// Next Level does not reload the scene itself; it advances the stored level and
				// opens the difficulty window, whose buttons load scene 1.
				difficultyUp = true;
			}
		} else {
			GUI.TextField (new Rect (Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "You Beat The Last Level!");
		}
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.5f, Screen.width * 0.6f, Screen.height * 0.1f), "Retry level " + level)) {
			Time.timeScale = 1;
			Application.LoadLevel (1);
		}
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), "Back to Main Menu")) {
			Time.timeScale = 1;
			Application.LoadLevel (0);
		}
	}

	void DoPauseBar (int windowID)
	{
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Return to Game")) {
			Time.timeScale = 1;
			pauseUp = false;
		}
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.5f, Screen.width * 0.6f, Screen.height * 0.1f), "Restart Level")) {
			Application.LoadLevel (1);
			// Time.timeScale is static and outlasts the scene load, so it is reset here along with
			// the pause flag.
			Time.timeScale = 1;
			pauseUp = false;
		}
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.7f, Screen.width * 0.6f, Screen.height * 0.1f), "Return to Main Menu")) {
			Application.LoadLevel (0);
			Time.timeScale = 1;
			pauseUp = false;
		}
	}

	void DoDifficulty (int windowID)
	{
		if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.1f), "Back")) {
			// Back only hides the window, and the stored level stays advanced.
			difficultyUp = false;
		}
		if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.25f, Screen.width * 0.2f, Screen.height * 0.1f), "Easy")) {
			PlayerPrefs.SetFloat ("difficulty", 1f);
			Application.LoadLevel (1);
		}
		GUI.Label (new Rect (Screen.width * 0.05f, Screen.height * 0.375f, Screen.width * 0.2f, Screen.height * 0.4f), "-Oppas 1X Speed" + "\n" + "-Oppas 1X HP" + "\n" + "-Oppas 1X Frequent" + "\n" + "-1X More Oppas" + "\n" + "-Oppas 1X Attack Points");
		if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 0.2f, Screen.height * 0.1f), "Hard")) {
			PlayerPrefs.SetFloat ("difficulty", 1.5f);
			Application.LoadLevel (1);
		}
		GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.375f, Screen.width * 0.2f, Screen.height * 0.4f), "-Oppas 1.5X Speed" + "\n" + "-Oppas 1.5X HP" + "\n" + "-Oppas 1.5X Frequent" + "\n" + "-1.5X More Oppas" + "\n" + "-Oppas 1.5X Attack Points");
		if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.25f, Screen.width * 0.2f, Screen.height * 0.1f), "Pro")) {
			PlayerPrefs.SetFloat ("difficulty", 2f);
			Application.LoadLevel (1);
		}
		GUI.Label (new Rect (Screen.width * 0.55f, Screen.height * 0.375f, Screen.width * 0.2f, Screen.height * 0.4f), "-Oppas 2X Speed" + "\n" + "-Oppas 2X HP" + "\n" + "-Oppas 2X Frequent" + "\n" + "-2X More Oppas" + "\n" + "-Oppas 2X Attack Points");

		// The stars read the same per-level keys that recordWin sets, for example "level3easy" on
		// level 3.
		if (PlayerPrefs.GetInt ("level" + PlayerPrefs.GetInt ("level") + "easy") == 1) {
			GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f), fullStar);
		} else {
			GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f), emptyStar);
		}
		if (PlayerPrefs.GetInt ("level" + PlayerPrefs.GetInt ("level") + "hard") == 1) {
			GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f), fullStar);
		} else {
			GUI.Label (new Rect (Screen.width * 0.35f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f), emptyStar);
		}
		if (PlayerPrefs.GetInt ("level" + PlayerPrefs.GetInt ("level") + "pro") == 1) {
			GUI.Label (new Rect (Screen.width * 0.6f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f), fullStar);
		} else {
			GUI.Label (new Rect (Screen.width * 0.6f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f), emptyStar);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// While timeScale is 0, deltaTime is 0, so pausing also stops the spawn timer.
		timely += Time.deltaTime;
		// Check wins if have no oppa to generate
		if (spiderUsed >= spiderNum)
			checkWin ();

		// create a bug of specified type
		if (timely >= bugPeriod && spiderUsed < spiderNum) {
			getBug ("spider");
			spiderUsed++;
			// The timer resets only after a spawn, so at most one copy spawns per frame.
			timely = 0;
		}
	}

	// Get oppa prefabs by type
	void getBug (string bugType)
	{
		switch (bugType) {
		case "spider":
			currentObj = (GameObject)Instantiate (spiderObj);
			break;
		}
		
		// The int overload of Random.Range excludes its upper bound, so spawnX is one of 0.1
		// through 0.8.
		float spawnX = Random.Range (1, 9) / 10.0f;
		// Viewport y 0.99 places the copy at the top edge, 14.5 units in front of this object's
		// camera.
		currentObj.transform.position = camera.ViewportToWorldPoint (new Vector3 (spawnX, 0.99f, 14.5f));
	}

	void recordWin ()
	{
		// The exact float comparisons match the values 1, 1.5 and 2 that DoDifficulty stores; any
		// other value records nothing.
		if (PlayerPrefs.GetFloat ("difficulty") == 1) {
			if (PlayerPrefs.GetInt ("level" + PlayerPrefs.GetInt ("level") + "easy") != 1) {
				PlayerPrefs.SetInt ("level" + PlayerPrefs.GetInt ("level") + "easy", 1);
				// XP is added to the total only the first time a level is won at a given
				// difficulty, because the star key is checked first.
				PlayerPrefs.SetInt ("xpPointsTotal", PlayerPrefs.GetInt ("xpPointsTotal", 0) + PlayerPrefs.GetInt ("xpPoints"));// Count total xp
			}
		} else if (PlayerPrefs.GetFloat ("difficulty") == 1.5f) {
			if (PlayerPrefs.GetInt ("level" + PlayerPrefs.GetInt ("level") + "hard") != 1) {
				PlayerPrefs.SetInt ("level" + PlayerPrefs.GetInt ("level") + "hard", 1);
				PlayerPrefs.SetInt ("xpPointsTotal", PlayerPrefs.GetInt ("xpPointsTotal", 0) + PlayerPrefs.GetInt ("xpPoints"));
			}
		} else if (PlayerPrefs.GetFloat ("difficulty") == 2) {
			if (PlayerPrefs.GetInt ("level" + PlayerPrefs.GetInt ("level") + "pro") != 1) {
				PlayerPrefs.SetInt ("level" + PlayerPrefs.GetInt ("level") + "pro", 1);
				PlayerPrefs.SetInt ("xpPointsTotal", PlayerPrefs.GetInt ("xpPointsTotal", 0) + PlayerPrefs.GetInt ("xpPoints"));
			}
		}
	}
	
	void show ()
	{
		AdmobVNTIS_Interstitial interstitial = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");
		interstitial.showInterstitial ();
	}
}
