/*
 * Spins the LeanTweenLogo object one full turn about up, over one second, at start.
 */
using UnityEngine;

public class TestingRotateAround : MonoBehaviour {
	private GameObject ltLogo;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
		ltLogo = GameObject.Find("LeanTweenLogo");
		LeanTween.rotateAround(ltLogo, Vector3.up, 360f, 1f);
	}
}
