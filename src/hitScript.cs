using UnityEngine;

public class hitScript : MonoBehaviour {

	float timely;
	// Use this for initialization
	void Start () {
        LeanTween.alpha(this.gameObject, 0.9f,0.001f);
        this.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
        // Counts frames, not seconds, so it grows to 0.25 on x and z over ten frames and is then
        // destroyed.
        timely++;
        this.gameObject.transform.localScale = this.gameObject.transform.localScale + new Vector3(0.025f, 0.0f, 0.025f);
        if (timely >= 10.0f)
        {
            Destroy(this.gameObject);
        }
	}
}
