/*
 * Keeps a single GameManager alive across scene loads, exposing the current mode selection and an
 * animation-control flag through the static instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public enum ModeSelection
	{
		ModeSelectionPage,
		FeedingMode,
		PlayingMode,
		SleepingMode,
		NappyMode,
		ModeBack
	}
	public bool controlCharacterAnimation;
	public static GameManager instance;

	public ModeSelection modeSelection;
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Destroy (gameObject);
			return;
		}

		DontDestroyOnLoad (gameObject);
	}
		
	void Start () {
	}

	void Update () {
	}
}
