/*
 * Toggles GameManager's currentGear between 0 and 1 and shows the matching sprite: gear 0 shows
 * forward, gear 1 shows reverse. Start mirrors the stored gear without changing it, and any other
 * gear value leaves both sprites untouched.
 */
using UnityEngine;

public class ButtonShiftBox : MonoBehaviour {
	public UISprite forward;
	public UISprite reverse;
	
	void Start() {
		if (Singleton<GameManager>.Instance.currentGear == 1) {
			forward.gameObject.SetActiveRecursively(false);
			reverse.gameObject.SetActiveRecursively(true);
		} else if (Singleton<GameManager>.Instance.currentGear == 0) {
			forward.gameObject.SetActiveRecursively(true);
			reverse.gameObject.SetActiveRecursively(false);
		}
		
	}
	
	void OnPress(bool isPressed) {
		// Acts on release only, so one tap flips the gear exactly once.
		if (!isPressed) {
			if (Singleton<GameManager>.Instance.currentGear == 0) {
				Singleton<GameManager>.Instance.currentGear = 1;
				forward.gameObject.SetActiveRecursively(false);
				reverse.gameObject.SetActiveRecursively(true);
			} else if (Singleton<GameManager>.Instance.currentGear == 1) {
				Singleton<GameManager>.Instance.currentGear = 0;
				forward.gameObject.SetActiveRecursively(true);
				reverse.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
}
