/// <summary>
/// The PlayerPrefs keys.
/// </summary>
public static class SharedPreferences
{
	/// <summary>
	/// PurchaseHandler writes the string "true" here for the NOADS and SO products.
	/// </summary>
	public const string RemoveAds = "RemoveAds";
	public const string CB = "CB";
	public const string AL = "AL";
	public const string AM = "AM";
	/// <summary>
	/// Granted, along with CarOne to CarFive, for All_VEH and SO.
	/// </summary>
	public const string AllVehicles = "AllVehicles";
	public const string CarOne = "CarOne";
	public const string CarTwo = "CarTwo";
	public const string CarThree = "CarThree";
	public const string CarFour = "CarFour";
	public const string CarFive = "CarFive";
	/// <summary>
	/// Stored as an int: Timer reads it with a default of 4 and adds 5 for each finished video.
	/// </summary>
	public const string Gems = "Gems";
	public const string AdsPopUpText = "AdsPopUpText";
	public const string SBR_text = "SBR_text";

	/// <summary>
	/// One key per showroom vehicle: Car, Car1 … Car5.
	/// </summary>
	public static readonly string[] vehicleBought = { "vehicleBought0", "vehicleBought1", "vehicleBought2", "vehicleBought3", "vehicleBought4", "vehicleBought5" };
}
