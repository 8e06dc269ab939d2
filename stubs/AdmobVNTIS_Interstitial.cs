// Ad stand-in: no ad network is reached. Showing an interstitial only writes a line that one would
// show here.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		print("ad: an interstitial would show here");
	}
}
