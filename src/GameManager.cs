using UnityEngine;

/// <summary>
/// The prefabs the game opens or spawns, filled in the Inspector.
/// </summary>
[System.Serializable]
public class Prefabs
{
	public GameObject windowLevelSelection;
	public GameObject windowPreClose;
	public GameObject fxTrail;
	public GameObject fxCrash;
}

/// <summary>
/// A game state; its window, where set, opens when the state is pushed.
/// </summary>
[System.Serializable]
public class GameState
{
	public string name;
	public GameObject window;

	public GameState(string name)
	{
		this.name = name;
	}
}

[System.Serializable]
public class GameStates
{
	public GameState actionPhase = new GameState("actionPhase");
	public GameState victory = new GameState("victory");
	public GameState defeat = new GameState("defeat");
}

public class StateManager
{
	private GameState currentState;

	public void PushState(GameState state)
	{
		currentState = state;
		if (state.window)
		{
			Object.Instantiate(state.window);
		}
	}

	public GameState GetCurrentState()
	{
		return currentState;
	}
}

/// <summary>
/// Lasts across scenes and holds the player's session: driving input, gear, level, colour,
/// camera view and sound. It starts the game's managers and the purchase handler.
/// </summary>
public class GameManager : MonoBehaviour
{
	public bool accelerating;
	public float acumWheelRotation;
	public int currentGear;
	public int currentLevelIndex;
	public int currentVehicleIndex;
	public float soundVolume = 1f;

	public Prefabs prefabs = new Prefabs();
	public StateManager stateManager = new StateManager();
	public GameStates gameStates = new GameStates();

	private int vehicleCurrentColor;
	private int currentCameraIndex;
	private bool preClose;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		gameObject.AddComponent<AdManager>();
		gameObject.AddComponent<SoundManager>();
		gameObject.AddComponent<AdmobMIRETRA_Interstitial>();

		GameObject iapHandler = new GameObject("IAPHandler");
		iapHandler.AddComponent<PurchaseHandler>();
		DontDestroyOnLoad(iapHandler);

		PlayerInfo.LoadValues();
		soundVolume = PlayerInfo.soundOn ? 1f : 0f;
		NGUITools.soundVolume = soundVolume;
	}

	void Update()
	{
		// The back key opens the pre-close prompt once and pauses; ButtonNext in it resumes.
		if (Input.GetKeyDown(KeyCode.Escape) && !preClose)
		{
			Instantiate(prefabs.windowPreClose);
			setPreClose(true);
			Time.timeScale = 0;
			GameObject tractor = GameObject.Find("rotatingTractor");
			if (tractor)
			{
				foreach (Renderer part in tractor.GetComponentsInChildren<Renderer>())
				{
					part.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// The level index is the scene's build index: scene 2 is the menu, levels start at 3.
	/// </summary>
	public void LoadLevel(int levelIndex)
	{
		currentLevelIndex = levelIndex;
		accelerating = false;
		stateManager.PushState(gameStates.actionPhase);
		Application.LoadLevel(levelIndex);
	}

	public void IncrementLevel()
	{
		currentLevelIndex++;
		if (currentLevelIndex > PlayerInfo.currentUnlockedLevel)
		{
			PlayerInfo.currentUnlockedLevel = currentLevelIndex;
			PlayerInfo.SaveValues();
		}
	}

	public void BackToMenu()
	{
		Application.LoadLevel(2);
	}

	public int GetVehicleCurrentColor()
	{
		return vehicleCurrentColor;
	}

	public void SetVehicleCurrentColor(int color)
	{
		vehicleCurrentColor = color;
	}

	public int GetCurrentCameraIndex()
	{
		return currentCameraIndex;
	}

	public void SetCurrentCameraIndex(int index)
	{
		currentCameraIndex = index;
	}

	public void setPreClose(bool value)
	{
		preClose = value;
	}
}
