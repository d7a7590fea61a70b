using UnityEngine;

/// <summary>
/// Keeps the game's state and plays its sounds. Main states are DASHBOARD and GAMEPLAY; the menus
/// return to the previous main state.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {

	public enum GameState { DASHBOARD, GAMEPLAY, BANKMENU, SHOPMENU, OPTIONSMENU, PRICESMENU, LEVELSETTINGS, QUITGAME, CONFIRMPURCHASEMENU, SELLEQUIPMENTMENU, OUTOFFUELMENU, DAMAGEREPAIRMENU, LEVELCOMPLETE, CRASHED }

	public enum SoundState { BUTTONCLICKSOUND, GAMEPLAYSOUND, CONNECTSOUND, TRACTORSTARTSOUND, HARVESTORSTARTSOUND, GRAINSOUND, STOPGRAINSSOUND }

	private GameState currentState = GameState.DASHBOARD;
	private GameState previousState = GameState.DASHBOARD;
	private GameState previousMainState = GameState.DASHBOARD;
	private AudioSource audioSource;
	/// <summary>Coins of bank packages 1, 2 and 3.</summary>
	private int[] packageCoins = new int[] { 1000, 5000, 12000 };

	public override void Awake () {
		base.Awake ();
		audioSource = gameObject.AddComponent<AudioSource> ();
	}

	public void ChangeState (GameState state) {
		if (currentState == GameState.DASHBOARD || currentState == GameState.GAMEPLAY) {
			previousMainState = currentState;
		}
		previousState = currentState;
		currentState = state;
	}

	/// <summary>
	/// Plays the sound; the grain sound loops until STOPGRAINSSOUND. No clips ship here: each is a
	/// blank placeholder named after the sound.
	/// </summary>
	public void ChangeState (SoundState sound) {
		if (sound == SoundState.STOPGRAINSSOUND) {
			if (audioSource.loop) {
				audioSource.Stop ();
			}
			return;
		}
		audioSource.clip = Resources.Load ("Sounds/" + sound, typeof(AudioClip)) as AudioClip;
		audioSource.loop = sound == SoundState.GRAINSOUND;
		audioSource.Play ();
	}

	public void ChangeState (SoundState sound, GameState state) {
		ChangeState (sound);
		ChangeState (state);
	}

	public GameState GetCurrentGameState () {
		return currentState;
	}

	public GameState GetPreviousGameState () {
		return previousState;
	}

	public GameState GetPreviousMainGameState () {
		return previousMainState;
	}

	/// <summary>Asks the store for coin package 1 to 3 and credits its coins only when it is paid.</summary>
	public void PurchasePackage (int package) {
		if (Store.Purchase (package)) {
			UserPrefs.totalCoins += packageCoins [package - 1];
		}
	}
}
