using UnityEngine;
using UnityEngine.UI;


public class RateUs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	void OnClick () {
		// Anything reading this key must match the exact string "YES".
		PlayerPrefs.SetString ("rateusDone", "YES");
		Application.OpenURL (GameData.Instance.packageURL);

	}

	

}
