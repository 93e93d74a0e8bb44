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
        
        
	}
	
	void Update()
	{
        if (isActive)
        {
             // Never clears accelerating itself when switched off; Accelerator's timeout or Brake
             // do that.
             Singleton<GameManager>.Instance.accelerating = true;
    
        }
	}
}
