/*
 * Plays a swoosh on each click and puts a new hit marker 0.1 above the point where the mouse ray
 * hits within 100 units.
 */
using UnityEngine;

public class terrainScript : MonoBehaviour {

	public AudioClip swoosh;
	public GameObject hitMark;
	private RaycastHit hit;
	private Ray mRay = new Ray ();
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown(){
		mRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		audio.PlayOneShot (swoosh);
		GameObject clone = (GameObject)Instantiate (hitMark);
		// The marker is always created; on a miss it keeps its spawn position.
		if (Physics.Raycast (mRay, out hit, 100f)) {
			clone.transform.position = hit.point + new Vector3(0, 0.1f, 0);
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
