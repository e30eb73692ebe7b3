// The PlayerPrefs keys of the game's purchases, unlocks and totals; each key is its own name.
public class gameEnum {
	/// <summary>
	/// NoAds is stored as a string flag. The tests save "false" here before they expect
	/// interstitials to show.
	/// </summary>
	public const string NoAds = "NoAds", miniPack = "miniPack", boosterPack = "boosterPack", proPack = "proPack", superPack = "superPack", megaPack = "megaPack", ultraPack = "ultraPack", hugePack = "hugePack";
	/// <summary>
	/// The fifteen car keys run from car0 to car14. After the Start scene, the tests read car0 as
	/// "true", while a car1 value saved earlier is kept.
	/// </summary>
	public const string car0 = "car0", car1 = "car1", car2 = "car2", car3 = "car3", car4 = "car4", car5 = "car5", car6 = "car6", car7 = "car7", car8 = "car8", car9 = "car9", car10 = "car10", car11 = "car11", car12 = "car12", car13 = "car13", car14 = "car14";
	/// <summary>
	/// TotalCoins is stored as a string as well. The tests read "7777777" after Start.
	/// </summary>
	public const string TotalCoins = "TotalCoins", Noofplays = "Noofplays";
	public const string Paint0 = "Paint0", Paint1 = "Paint1", Paint2 = "Paint2", Paint3 = "Paint3", Paint4 = "Paint4", Paint5 = "Paint5", Paint6 = "Paint6", Paint7 = "Paint7", Paint8 = "Paint8";
	public const string Rim0 = "Rim0", Rim1 = "Rim1", Rim2 = "Rim2", Rim3 = "Rim3", Rim4 = "Rim4", Rim5 = "Rim5", Rim6 = "Rim6", Rim7 = "Rim7", Rim8 = "Rim8";
	public const string Tatoo0 = "Tatoo0", Tatoo1 = "Tatoo1", Tatoo2 = "Tatoo2", Tatoo3 = "Tatoo3", Tatoo4 = "Tatoo4", Tatoo5 = "Tatoo5", Tatoo6 = "Tatoo6", Tatoo7 = "Tatoo7", Tatoo8 = "Tatoo8";
}
