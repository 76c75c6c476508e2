using UnityEngine;

/// <summary>
/// Holds the privacy-policy address that the scene sets, for BtnUrl.
/// </summary>
public class GBNHZinit : MonoBehaviour {
	public string urlPolicy = string.Empty;

	static string url = string.Empty;

	void Awake(){
		url = urlPolicy;
	}

	public static string GetUrlPolicy(){
		return url;
	}
}
