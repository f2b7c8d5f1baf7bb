using UnityEngine;

/// <summary>
/// The Preloader scene's script: loads the scene of the mode the buttons stored on GameManager.
/// </summary>
public class Preloader : MonoBehaviour
{
	void Start()
	{
		switch (GameManager.instance.modeSelection)
		{
			case GameManager.ModeSelection.FeedingMode: Application.LoadLevelAsync("Feed"); break;
			case GameManager.ModeSelection.NappyMode: Application.LoadLevelAsync("Nappy"); break;
			case GameManager.ModeSelection.SleepingMode: Application.LoadLevelAsync("Sleep"); break;
			case GameManager.ModeSelection.PlayingMode: Application.LoadLevelAsync("Toy"); break;
			case GameManager.ModeSelection.ModeBack: Application.LoadLevelAsync("ModeSelection"); break;
		}
	}
}
