using UnityEngine;
using Heyzap;

/// <summary>
/// Fetches a rewarded video on creation, shows it once available, then destroys itself; the payout
/// happens later in the ad listener, once the video has been watched to its end.
/// </summary>
public class GBNHZshowReward : MonoBehaviour {
	public GameObject btn;
	public int rewardType;	// 0 - coins, 1 - retry

	bool isPause;
	float t, loadtime = 3.5f, updatetime = 10000;

	void Awake(){
		loadtime = 3.5f;
		updatetime = 10000;
		ShowReward ();
	}

	/// <summary>
	/// rewardType 0 adds 75 to the saved coin balance and 1 restarts through the game manager. Any
	/// other value only fires the button's onShow.
	/// </summary>
	void GetReward(){
		btn.GetComponent<GBNHZbtnReward> ().onShow.Invoke ();
		if (rewardType == 0) {
			PlayerPrefs.SetInt ("YourMoney", PlayerPrefs.GetInt ("YourMoney", 0) + 75);
		} else if (rewardType == 1) {
			GameObject.Find ("CanvasGame").GetComponent<GameManager> ().ButtonRestart ();
		}
	}


	void Start () {
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if (adState.Equals("show"))
			{				
				PauseOn ();
			}
			if (adState.Equals("hide"))
			{
				PauseOff ();
			}
			if (adState.Equals("incentivized_result_complete"))
			{
				GetReward();
			}
			if (adState.Equals("click"))
			{
				
			}
			if (adState.Equals("failed"))
			{
				
			}
			if (adState.Equals("available"))
			{
				
			}
			if (adState.Equals("fetch_failed"))
			{
				
			}
			if (adState.Equals("audio_starting"))
			{
				
			}
			if (adState.Equals("audio_finished"))
			{
				
			}
		};

		// Set the listener for all ad events:
		HZIncentivizedAd.SetDisplayListener(listener);
	}

	/// <summary>
	/// Records whether the game was already paused so PauseOff restores that pause instead of
	/// resuming.
	/// </summary>
	void PauseOn(){
		if (Time.timeScale == 0) {
			isPause = true;
		}
		Time.timeScale = 0;
		AudioListener.volume = 0;
	}
	
	void PauseOff(){
		Time.timeScale = 1;
		if (isPause) {
			Time.timeScale = 0;
			isPause = false;
		}
		AudioListener.volume = 1;
	}
	
	public void ShowReward(){
		t = loadtime;
		HZIncentivizedAd.Fetch();
	}

	/// <summary>
	/// Unscaled time keeps the countdown running while timeScale is 0. With loadtime 3.5,
	/// availability is polled only after 1.5 s, and the wait gives up at 3.5 s.
	/// </summary>
	void Update(){
		t -= Time.unscaledDeltaTime;
		if (t < 2f) {
			if (t<0){
				btn.GetComponent<GBNHZbtnReward> ().EndLoading ();
				Destroy(gameObject);
				return;
			}
			if (HZIncentivizedAd.IsAvailable ()) {
				// Pushes the timer far out so the ad is not shown twice.
				t = updatetime;
				HZIncentivizedAd.Show();
				btn.GetComponent<GBNHZbtnReward> ().EndLoading ();
				Destroy(gameObject);
			}
		}
	}
}
