/*
 * Toggles sound between full and mute by setting GameManager's soundVolume and
 * NGUITools.soundVolume to 1 or 0, flipping PlayerInfo.soundOn and swapping the on and off
 * sprites; Start only syncs the sprites to the stored flag.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {
	public UISprite spriteOn;
	public UISprite spriteOff;

	void Start() {
		if (PlayerInfo.soundOn) {
			spriteOn.gameObject.SetActiveRecursively(true);
			spriteOff.gameObject.SetActiveRecursively(false);
		} else {
			spriteOn.gameObject.SetActiveRecursively(false);
			spriteOff.gameObject.SetActiveRecursively(true);
		}
	}
	
	void OnClick() {
		if (PlayerInfo.soundOn) {
			Singleton<GameManager>.Instance.soundVolume = 0.0f;
			NGUITools.soundVolume = 0.0f;
			PlayerInfo.soundOn = false;
			spriteOn.gameObject.SetActiveRecursively(false);
			spriteOff.gameObject.SetActiveRecursively(true);
		} else {
			Singleton<GameManager>.Instance.soundVolume = 1.0f;
			NGUITools.soundVolume = 1.0f;
			PlayerInfo.soundOn = true;
			spriteOn.gameObject.SetActiveRecursively(true);
			spriteOff.gameObject.SetActiveRecursively(false);
		}
		
		// Persists the flipped flag after every click.
		PlayerInfo.SaveValues();
	}
}
