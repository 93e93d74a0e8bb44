/// <summary>
/// The game's settings. The ad ids are placeholders; isProVersion is the paid edition's flag.
/// </summary>
public class GameData
{
	public static readonly GameData Instance = new GameData();

	public string unityAdID = "unity-ads-game-id";
	public string applovinSDKKey = "applovin-sdk-key";
	public string adMobId = "admob-interstitial-unit-id";
	public bool isProVersion = false;
	public string packageURL = "market://details?id=com.example.parking3d";
}
