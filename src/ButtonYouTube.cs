/*
 * Opens one fixed YouTube channel link when its handler is called.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour {	

	public void OpenUrlYouTube(){
		Application.OpenURL ("https://www.youtube.com/channel/CHANNEL_ID?sub_confirmation=1");	
	}
}
