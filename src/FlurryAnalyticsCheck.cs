/*
 * Two static entry points, one taking an event name, test the runtime platform and separate
 * Android players from iPhone players; the Start and Update hooks hold no code.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public static void StartFlurry(string EventsName)
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
			}
		}
	}

	public static void EndSessionFlurry()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
			}
		}
	}

}
