/*
 * Keys S, R and M give this object a one-second spring scale to triple size, a punch rotation and
 * a punch move, each logged.
 */
using UnityEngine;

public class PunchTester : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.S)){
			LeanTween.scale(this.gameObject, Vector3.one * 3f, 1f).setEase(LeanTweenType.easeSpring);
			print("scale punch!");
		}
		
		if(Input.GetKeyDown(KeyCode.R)){
			LeanTween.rotate(this.gameObject, Vector3.one, 1f).setEase(LeanTweenType.punch);
			print("rotate punch!");
		}
		
		if(Input.GetKeyDown(KeyCode.M)){
			LeanTween.move(this.gameObject, new Vector3(0f,0f,1f), 1f).setEase(LeanTweenType.punch);
			print("move punch!");
		}
	}
}
