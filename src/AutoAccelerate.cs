using UnityEngine;

/// <summary>
/// Each tap flips auto-acceleration; while on it forces accelerating every frame.
/// </summary>
public class AutoAccelerate : MonoBehaviour
{
	private bool isActive;
	
	void OnClick()
	{
        
        
            isActive = !isActive;
            if (!isActive) Singleton<GameManager>.Instance.accelerating = false;
        
        
	}
	
	void Update()
	{
        if (isActive)
        {
             // Accelerator clears it only once, when its own hold times out, so it does not fight this.
             Singleton<GameManager>.Instance.accelerating = true;
    
        }
	}
}
