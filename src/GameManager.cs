using UnityEngine;

/// <summary>
/// Sits on the level's "CanvasGame" object: shows the win or lose panel and reloads the level.
/// </summary>
public class GameManager : MonoBehaviour {

	public GameObject WinPanel;
	public GameObject LosePanel;

	public void Win(){
		WinPanel.SetActive (true);
	}

	public void Lose(){
		LosePanel.SetActive (true);
	}

	public void ButtonRestart(){
		Application.LoadLevel (Application.loadedLevelName);
	}
}
