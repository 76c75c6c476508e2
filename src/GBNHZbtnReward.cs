using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The rewarded-video button. Its click shows the loading indicator and starts a GBNHZshowReward,
/// which calls EndLoading and onShow back.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour {
	public int rewardType;	// 0 - coins, 1 - retry
	public GameObject loading;
	public UnityEvent onShow = new UnityEvent ();

	public void OnClick(){
		loading.SetActive (true);
		GBNHZshowReward reward = new GameObject ("GBNHZshowReward").AddComponent<GBNHZshowReward> ();
		reward.btn = gameObject;
		reward.rewardType = rewardType;
	}

	public void EndLoading(){
		loading.SetActive (false);
	}
}
