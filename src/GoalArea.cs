/*
 * When an object tagged VEHICLE enters this trigger, acceleration stops, the vehicle's rigidbody
 * is frozen, GameManager advances the level and the victory state is pushed.
 */
using UnityEngine;

public class GoalArea : MonoBehaviour {
	
	public GoalArea () 
	{
	
	}
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "VEHICLE")
		{
			Singleton<GameManager>.Instance.accelerating = false;
			// Freezing all three position axes and all three rotation axes holds the vehicle in
			// place at the goal.
			other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			Singleton<GameManager>.Instance.IncrementLevel();
			Singleton<GameManager>.Instance.stateManager.PushState(Singleton<GameManager>.Instance.gameStates.victory);
		}
		
	}
}
