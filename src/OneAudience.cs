/*
 * At start, finds a scene object by name and passes appKey to the static init method of an Android
 * Java class through AndroidJavaClass.
 */
using UnityEngine;

public class OneAudienceStart : MonoBehaviour {

	public string appKey = "Your-App-KEY"; //replace your app-key data

	// Use this for initialization
	void Start () {
		OneAudienceUnity ONM = GameObject.Find ("OneAudience").GetComponent<OneAudienceUnity> ();
		ONM.init (appKey);
	}
}

public class OneAudienceUnity : MonoBehaviour {
	
	public void init(string appkey)
	{
		AndroidJavaClass _obj = new AndroidJavaClass ("com.oneaudience.unity.OneAudienceUnityManager");
		_obj.CallStatic ("init",appkey);
	}

}
