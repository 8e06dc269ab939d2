/*
 * Turns the saved level number into a spawn frequency and spider count and saves both back to
 * player prefs under freq and spider.
 */
using UnityEngine;

public class Levels : MonoBehaviour{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void levelSelect()
    {
        // A missing level key reads as 0, which falls to the default case and stores freq 0 and
        // spider 0.
        int level = PlayerPrefs.GetInt("level");
        float freq = 0.0f;
        int spiderNum = 0;
        switch (level)
        {
            case 1:
                freq = 2.0f;
                spiderNum = 10;
                break;
            case 2:
                freq = 2.0f;
                spiderNum = 10;
                break;
            case 3:
                freq = 2.0f;
                spiderNum = 10;
                break;
            case 4:
                freq = 2.0f;
                spiderNum = 20;
                break;
            case 5:
                freq = 2.0f;
                spiderNum = 20;
                break;
            case 6:
                freq = 2.0f;
                spiderNum = 20;
                break;
            case 7:
                freq = 2.0f;
                spiderNum = 30;
                break;

            // Level 8 is the only level with a 0.5 frequency; every other level uses 2.0 or 1.0.
            case 8:
                freq = 0.5f;
                spiderNum = 30;
                break;

            case 9:
                freq = 2.0f;
                spiderNum = 60;
                break;

            case 10:
                freq = 2.0f;
                spiderNum = 60;
                break;

            case 11:
                freq = 2.0f;
                spiderNum = 30;
                break;

            case 12:
                freq = 2.0f;
                spiderNum = 20;
                break;

            case 13:
                freq = 1.0f;
                spiderNum = 40;
                break;

            case 14:
                freq = 1.0f;
                spiderNum = 30;
                break;

            case 15:
                freq = 1.0f;
                spiderNum = 60;
                break;

            // Level 100 reuses the stored values, defaulting to 0 when unset, and scales the
            // spider count by 100, so a stored 3 becomes 300.
            case 100:
                freq = PlayerPrefs.GetFloat("freq", freq);
                spiderNum = PlayerPrefs.GetInt("spider", spiderNum) * 100;
                break;


            default:
                break;
        }
        // Because the result is written back to the same key, each further call on level 100
        // multiplies the spider count by 100 again.
        PlayerPrefs.SetFloat("freq", freq);
        PlayerPrefs.SetInt("spider", spiderNum);
    }
}
