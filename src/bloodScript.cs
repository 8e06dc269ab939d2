using UnityEngine;

public class bloodScript : MonoBehaviour {
    float timely;
	// Use this for initialization
	void Start () {
        timely = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
        timely += Time.deltaTime;
        // Removes the blood effect two seconds after it appears.
        if (timely >= 2.0f)
        {
            Destroy(this.gameObject);
        }
	}
}
