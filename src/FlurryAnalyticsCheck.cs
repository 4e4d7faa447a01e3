/*
 * Offers static helpers that start a Flurry session, log a named event, and end the session. They
 * act only on Android and iOS players, and on any other platform both calls do nothing.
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
       if(Application.platform ==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
        {
            // Location reporting is switched off before the session starts. Each StartFlurry call
            // opens a session before logging its event.
            FlurryAgent.Instance.setReportLocation(false);
            FlurryAgent.Instance.onStartSession("FLURRY_API_KEY");
            FlurryAgent.Instance.logEvent(EventsName);
        }
    }
    public static void EndSessionFlurry()
    {
       
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
         FlurryAgent.Instance.onEndSession();
        }
    }
}
