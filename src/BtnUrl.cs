/*
 * Opens outside pages from UI buttons, choosing each link by Application.companyName. OpenPolicy
 * takes a policy link from GBNHZinit and falls back to a per-company table only when that link is
 * shorter than 10 characters. OpenGameURL opens one of two things. With isMoreGames off, it opens
 * this app's own store page, keyed by Application.bundleIdentifier. With it on, it opens a
 * developer listing chosen by company name. Company names are compared with all spaces removed,
 * except in the own-store-page branch, which checks the raw name against two spellings.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour {

	/// <summary>
	/// Set per button: false makes OpenGameURL open this app's own listing, and true makes it open
	/// a developer listing picked by company name.
	/// </summary>
	public bool isMoreGames;

	/// <summary>
	/// Each call passes exactly one value to OpenURL, even when no table entry matches.
	/// </summary>
	public void OpenPolicy(){
		// The length of this result picks the path. A link of 10 or more characters is opened as
		// returned and the table is skipped. Anything shorter, such as a 9-character value, falls
		// through to the company switch.
		string url = GBNHZinit.GetUrlPolicy ();
		if (url.Length < 10) {
			// Replace drops every space, so a two-word company name matches its joined-up case
			// label. The switch is case-sensitive, so a name that differs only in letter case
			// matches no label.
			string company = Application.companyName.Replace (" ", string.Empty);
			// When no case matches, url keeps the short value from GetUrlPolicy, and that value is
			// still passed to OpenURL below.
			switch (company) {
			case "MobileHero":
				url = "https://owner01.example/privacy-policy"; break;
			case "GamesArcade":
				url = "http://owner02.example/privacy-policy"; break;
			case "LANRIDOR":
				url = "http://owner03.example/privacy-policy"; break;
			case "TriggerTeam":
				url = "http://owner04.example/privacy-policy"; break;
			case "MyPocketGames":
				url = "http://owner05.example/privacy-policy"; break;
			case "PlayMechanics":
				url = "http://owner06.example/privacy-policy"; break;
			case "ClickBangPlay":
				url = "https://owner07.example/privacy-policy"; break;
			case "BrosGames":
				url = "https://owner08.example/privacy-policy"; break;
			case "TaigaGames":
				url = "https://owner09.example/privacy-policy"; break;
			case "BigMadGames":
				url = "https://owner10.example/privacy-policy"; break;
			case "CartoonWorldGames":
				url = "https://owner11.example/privacy-policy"; break;
			case "PixelIsland":
				url = "https://owner12.example/privacy-policy"; break;
			case "SuperSportTeam":
				url = "https://owner13.example/privacy-policy"; break;
			case "WorldOfCubes":
				url = "https://owner14.example/privacy-policy"; break;
			case "LifeSimGames":
				url = "https://owner15.example/privacy-policy"; break;
			case "WildAnimalsLife":
				url = "https://owner16.example/privacy-policy"; break;
			case "Virtual3DWorlds":
				url = "https://owner17.example/privacy-policy"; break;
			case "GoReality":
				url = "https://owner18.example/privacy-policy"; break;
			case "WonderAnimals":
				url = "https://owner19.example/privacy-policy"; break;
			case "VRHero":
				url = "https://owner20.example/privacy-policy"; break;
			case "GamingFever":
				url = "https://owner21.example/privacy-policy"; break;
			case "EpicMobileStudio":
				url = "https://owner22.example/privacy-policy"; break;
			case "InnovateGames":
				url = "https://owner23.example/privacy-policy"; break;
			case "PlayUnit":
				url = "https://owner24.example/privacy-policy"; break;
			case "PowerGaming":
				url = "https://owner25.example/privacy-policy"; break;
			case "InfinityLaneStudio":
				url = "https://owner26.example/privacy-policy"; break;
			}
		}
		Application.OpenURL (url);
	}

	public void OpenGameURL(){
		if (!isMoreGames) {
			if (Application.companyName != "Amazing Games" && Application.companyName != "AmazingGames")
								Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
						else
								Application.OpenURL ("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
		} else {
			// The chain is tested top to bottom on the space-stripped name. One branch accepts two
			// spellings, and a name that matches no branch opens nothing at all.
			if (Application.companyName.Replace(" ",string.Empty) == "AmazingGames")
				Application.OpenURL ("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011");
			else if(Application.companyName.Replace(" ",string.Empty) == "PlayMechanics")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=PlayMechanics");
			else if(Application.companyName.Replace(" ",string.Empty) == "GamesArcade")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=GamesArcade");
			else if(Application.companyName.Replace(" ",string.Empty) == "TriggerTeam")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Trigger%20Team");
			else if(Application.companyName.Replace(" ",string.Empty) == "LANRIDOR")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=LANRIDOR,+Llc");
			else if(Application.companyName.Replace(" ",string.Empty) == "MobileHero")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=MobileHero");
			else if(Application.companyName.Replace(" ",string.Empty) == "MyPocketGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=MyPocketGames");
			else if(Application.companyName.Replace(" ",string.Empty) == "BrosGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=BrosGames");
			else if(Application.companyName.Replace(" ",string.Empty) == "ClickBangPlay" || Application.companyName.Replace(" ",string.Empty) == "ClickBang")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ClickBangPlay");
			else if(Application.companyName.Replace(" ",string.Empty) == "TaigaGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=TaigaGames");
			else if(Application.companyName.Replace(" ",string.Empty) == "CartoonWorldGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Cartoon+World+Games");
			else if(Application.companyName.Replace(" ",string.Empty) == "BigMadGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Big%20Mad%20Games");
			else if(Application.companyName.Replace(" ",string.Empty) == "PixelIsland")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Pixel%20Island");
			else if(Application.companyName.Replace(" ",string.Empty) == "SuperSportTeam")
				Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_1");
			else if(Application.companyName.Replace(" ",string.Empty) == "WorldOfCubes")
				Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_2");
			else if(Application.companyName.Replace(" ",string.Empty) == "FairCasinoGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Fair+Casino+Games");
			else if(Application.companyName.Replace(" ",string.Empty) == "WildAnimalsLife")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Wild%20Animals%20Life");
			else if(Application.companyName.Replace(" ",string.Empty) == "GoReality")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Go%20Reality");
			else if(Application.companyName.Replace(" ",string.Empty) == "LifeSimGames")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Life%20Sim%20Games");
			else if(Application.companyName.Replace(" ",string.Empty) == "WonderAnimals")
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=WonderAnimals");
		}
	}
}
