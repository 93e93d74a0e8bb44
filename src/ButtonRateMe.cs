/*
 * Works as a two-step rate button. With requireConfirm set, the first click only swaps the text
 * sprites and clears the flag; the next click opens the store page and destroys the parent window
 * if one is set.
 */
using UnityEngine;

public class ButtonRateMe : MonoBehaviour
{
	public GameObject parentWindow;
	public bool requireConfirm = true;
	
	public UISprite spriteTextOne;
	public UISprite spriteTextTwo;
	
	// Use this for initialization
	void Start ()
	{
		// The sprites are swapped only when both are assigned, so the button still works without
		// them.
		if(spriteTextOne != null && spriteTextTwo != null)
		{
			spriteTextOne.gameObject.SetActiveRecursively(true);
			spriteTextTwo.gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnClick()
	{
		if(!requireConfirm)
		{
			string linkRateMe = "market://details?id=com.example.parking3d";
			Application.OpenURL(linkRateMe);
			if(parentWindow != null)
			{
				Destroy(parentWindow);
			}
		}
		else
		{
			// Cleared here, so the second click takes the branch above.
			requireConfirm = false;
			if(spriteTextOne != null && spriteTextTwo != null)
			{
				spriteTextOne.gameObject.SetActiveRecursively(false);
				spriteTextTwo.gameObject.SetActiveRecursively(true);
			}
		}
	}
}
