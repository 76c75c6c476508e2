/*
 * Drives a five-star rating widget, so both star arrays need at least five entries. RateAsButton
 * lights the first n stars, then sends the player on according to the rating and the company name.
 */
using UnityEngine;

public class RateAs : MonoBehaviour {

	public GameObject[] starsOn;
	public GameObject[] starsOff;
	string email = "owner27@mail.example";

	void Awake () {
		email = GetEmail ();
	}

	/// <summary>
	/// Trim removes only outer spaces, so a name only matches here when it is written without inner
	/// spaces. An unmatched name gives an empty address.
	/// </summary>
	string GetEmail(){
		string s = string.Empty;
		switch (Application.companyName.ToLower().Trim()) {
			case "mobilehero": s ="owner01@mail.example"; break;
			case "gamesarcade": s ="owner02@mail.example"; break;
			case "mypocketgames": s ="owner05@mail.example"; break;
			case "triggerteam": s ="owner04@mail.example"; break;
			case "playmechanics": s="owner06@mail.example";break;
			case "brosgames": s="owner08@mail.example";break;
			case "clickbangplay": s="owner07@mail.example";break;
			case "lanridor": s="owner27@mail.example";break;
			case "taigagames": s="support@owner09.example";break;
			case "bigmadgames": s="owner10@mail.example";break;
			case "cartoonworldgames": s="owner11@mail.example";break;
			case "pixelisland": s="owner12@mail.example";break;
			case "supersportteam": s="owner13@mail.example";break;
			case "worldofcubes": s="owner14@mail.example";break;
			case "wildanimalslife": s="owner16@mail.example";break;
			case "lifesimgames": s="owner15@mail.example";break;
			case "goreality": s="owner18@mail.example";break;
			default: s = string.Empty; break;
		}
		return s;
	}

	/// <summary>
	/// Resets all five stars to off, so the widget starts empty the next time it is shown.
	/// </summary>
	void OnDisable(){
		for (int n=0;n<5;n++){
			starsOn [n].SetActive (false);
			starsOff [n].SetActive (true);
		}
	}

	public void RateAsButton(int n){
		for (int i = 0; i < n; i++) {
			starsOn [i].SetActive (true);
			starsOff [i].SetActive (false);
		}
		for (int i = n; i < 5; i++) {
			starsOn [i].SetActive (false);
			starsOff [i].SetActive (true);
		}
		if (Application.companyName != "Amazing Games" && Application.companyName != "AmazingGames"){
			if (n<4)
				Application.OpenURL(
				"mailto:"+GetEmail()+"?subject="+Application.productName+"&body=I rate this game at "+n.ToString());
			else
				Application.OpenURL("market://details?id="+Application.bundleIdentifier);
		} else
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p="+Application.bundleIdentifier);
	}
}
