/*
 * Runs one enemy that walks down the screen with a four-frame walk cycle, bounces off the side
 * edges and, once low enough, turns toward the bottom centre. Near the "pizza" object it stops and
 * damages the "bar" health bar once a second. Each click lowers its health, and at zero it adds
 * experience points to PlayerPrefs, leaves a blood splat and is destroyed. It is also destroyed
 * once it drifts well off screen.
 */
using UnityEngine;

public class spiderController : MonoBehaviour {

	Texture2D tex1, tex2, tex3, tex4;
	public Texture2D spiderTex1, spiderTex2, spiderTex3, spiderTex4; 
	int currentTex;
	float timely;
	float timeLimit;
	float health;
	float zDis, xDis;
	bool flipped;
	float flippedTimer;
	float rot;
	float currentRot;
	bool attackMode;
	float speed;
	bool attacking;
	float attackTime;
	float damageStrength;
	GameObject healthBar;
	float buffer;
	int xpPoints;

	public GameObject bloodSplat;
	public AudioClip punchClip;

	// Use this for initialization
	void Start () {
		float difficulty = PlayerPrefs.GetFloat ("difficulty", 1f);
		// Only an object named "1(Clone)" gets textures and stats here; any other name leaves them
		// at their defaults.
		switch (gameObject.name) {
		case "1(Clone)":
			tex1 = spiderTex1;
			tex2 = spiderTex2;
			tex3 = spiderTex3;
			tex4 = spiderTex4;
			damageStrength = 1f * difficulty;
			speed = 0.2f * difficulty;
			health = 4f * difficulty;
			buffer = 0.05f;
			xpPoints = 2;
			break;
		}
		float tmpScaleX = transform.localScale.x;
		float tmpScaleZ = transform.localScale.z;
		// Both ground axes grow by the stored "bigUpgrade" factor, and Y is reset to 1.
		tmpScaleX = tmpScaleX * PlayerPrefs.GetFloat("bigUpgrade", 1f);
		tmpScaleZ = tmpScaleZ * PlayerPrefs.GetFloat("bigUpgrade", 1f);
		transform.localScale = new Vector3 (tmpScaleX, 1, tmpScaleZ);
		healthBar = GameObject.Find ("bar");
		attackTime = 1f;
		attacking = false;
		attackMode = false;
		flipped = false;
		flippedTimer = 0;
		currentTex = 1;
		timely = 0;
		timeLimit = 0.15f;
		// zDis is 20 to 69 percent of speed and xDis takes the rest, so the step length equals
		// speed; for speed 0.2 and a roll of 50, zDis is 0.1 and xDis about 0.173.
		zDis = Random.Range (20, 70) / 100f  * speed;
		xDis = Mathf.Sqrt(speed * speed - zDis * zDis);
		float randomNum = Random.Range(0, 100)/100f;
		if (randomNum <= 0.5f) xDis *= -1;
	}
	
	// Update is called once per frame
	void Update () {
	// Viewport coordinates run 0 to 1 on screen, so this allows a 0.2 margin on the sides and
	// bottom before removal.
	if (Camera.main.WorldToViewportPoint (transform.position).x >= 1.2f || Camera.main.WorldToViewportPoint (transform.position).x <= -0.2f || Camera.main.WorldToViewportPoint (transform.position).y <= -0.2f) Destroy (gameObject);
		//check of you are attacking
		if (attacking) {
			// attackTime starts at 1, so the first hit lands on the first attacking frame, then
			// one follows each second.
			attackTime += Time.deltaTime;
			if (attackTime >= 1) {
				healthBar.GetComponent<healthBar> ().damage (damageStrength);
				attackTime = 0;
			}
		}
		//flipped cooldown
		if (flipped) {
			flippedTimer += Time.deltaTime;
			if (flippedTimer >= 1f) {
				flipped = false;
				flippedTimer = 0;
			}
		}
		//walking animation
		timely += Time.deltaTime;
		if (timely >= timeLimit) {
			if (currentTex == 1) {
				gameObject.renderer.material.mainTexture = tex2;
				currentTex = 2;
				// Z scale shrinks and grows by 0.05 in alternation so it returns to its size every
				// other walk step.
				gameObject.transform.localScale -= new Vector3(0, 0, 0.05f);
			}
			else if (currentTex == 2) {
				gameObject.renderer.material.mainTexture = tex3;
				currentTex = 3;
				gameObject.transform.localScale += new Vector3(0, 0, 0.05f);
			}
			else if (currentTex == 3) {
				gameObject.renderer.material.mainTexture = tex4;
				currentTex = 4;
				gameObject.transform.localScale -= new Vector3(0, 0, 0.05f);
			}
			else if (currentTex == 4) {
				gameObject.renderer.material.mainTexture = tex1;
				currentTex = 1;
				gameObject.transform.localScale += new Vector3(0, 0, 0.05f);
			}
			timely = 0;
			//check if wall flipping
			if (Camera.main.WorldToViewportPoint (transform.position).x >= 1 - buffer && !flipped) {
				xDis *= -1;
				flipped = true;
				transform.position = new Vector3(transform.position.x-0.5f, transform.position.y, transform.position.z);
			}
			if (Camera.main.WorldToViewportPoint (transform.position).x <= buffer && !flipped) {
				xDis *= -1;
				flipped = true;
				transform.position = new Vector3(transform.position.x+0.5f, transform.position.y, transform.position.z);
			}
		}
		//moving: one step of xDis and zDis per sixtieth of a second, none while time is stopped
		transform.position = new Vector3(transform.position.x + xDis * Time.deltaTime * 60f, 0.1f, transform.position.z - zDis * Time.deltaTime * 60f);
		
		// Runs once: the heading is aimed at viewport point (0.5, 0.15). At viewport (0.7, 0.4), x
		// is -0.2 and y is 0.25, the sine is about -0.62, so xDis turns negative toward the centre
		// while zDis keeps the step length at speed.
		if (Camera.main.WorldToViewportPoint (transform.position).y <= 0.4f && !attackMode) {
			attackMode = true;
			float x, y;
			x = Camera.main.WorldToViewportPoint(transform.position).x;
			y = Camera.main.WorldToViewportPoint(transform.position).y;
			y -= 0.15f;
			x -= 0.5f;
			x *= -1;
			float radTheta = Mathf.Atan(x/y);
			if (radTheta <= 0) radTheta += 2f* Mathf.PI;
			xDis = Mathf.Sin (radTheta);
			xDis *= speed;
			zDis = Mathf.Sqrt (speed * speed - xDis * xDis);
		}
		if (attackMode) {
			float x,y;
			x = Camera.main.WorldToViewportPoint(transform.position).x;
			y = Camera.main.WorldToViewportPoint(transform.position).y;
			y -= 0.05f;
			x -= 0.5f;
			// Squared viewport distance from (0.5, 0.05) is compared with 0.004 times the pizza's
			// Z size; a size of 10 gives a radius of 0.2.
			if ((x * x) + (y * y) <= 0.004f * GameObject.Find("pizza").renderer.bounds.size.z) {
				xDis = 0;
				zDis = 0;
				attacking = true;
			}
		}
	}

	void OnMouseDown() {
		// Health of 4 at difficulty 1 with no upgrade takes four clicks.
		health -= 1 * PlayerPrefs.GetFloat ("hitUpgrade", 1f);
		if (health > 0) audio.PlayOneShot (punchClip);
		if (health <= 0) {
			PlayerPrefs.SetInt("xpPoints", PlayerPrefs.GetInt("xpPoints", 0) + xpPoints);
			GameObject splat = (GameObject)Instantiate (bloodSplat);
			splat.transform.position = gameObject.transform.position - new Vector3(0, 0.02f, 0);
			Destroy (gameObject);
		} 
	}
}
