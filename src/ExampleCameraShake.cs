/*
 * Shakes this object forever with two looping shake-eased one-degree rotations, about up and, 0.05
 * seconds later, about right.
 */
using UnityEngine;

public class ExampleCameraShake : MonoBehaviour
{
	
	void Start()
	{
		LeanTween.rotateAround (this.gameObject, Vector3.up, 1f, .2f).setEase(LeanTweenType.easeShake).setLoopClamp().setRepeat(-1);
		LeanTween.rotateAround (this.gameObject, Vector3.right, 1f, .25f).setEase(LeanTweenType.easeShake).setLoopClamp().setRepeat(-1).setDelay(.05f);
	}
}
