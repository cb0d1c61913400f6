/// <summary>
/// PlayerPrefs keys shared by the scenes.
/// </summary>
public class GameConstants {

	// 1 once the remove-ads purchase is made.
	public const string remove_Ads_Preference_Tag = "remove_Ads";
}
