using UnityEngine;

/// <summary>
/// The player's settings, kept with SecurePlayerPrefs: a value edited by hand is not taken.
/// </summary>
public class Settings {

	private const string MUST_SHOW_ADS = "MUST_SHOW_ADS";
	private const string HIGHSCORE = "HIGHSCORE";
	private const string LAST_SAVED_HS = "LAST_SAVED_HS";

	public Settings() {
		// Ads show until a purchase stores "0".
		MustShowAds = SecurePlayerPrefs.GetString(MUST_SHOW_ADS) != "0";
		Highscore = ReadInt(HIGHSCORE);
		LastSavedHS = ReadInt(LAST_SAVED_HS);
	}

	public bool MustShowAds { get; set; }
	public int Highscore { get; set; }
	public int LastSavedHS { get; set; }

	public void Save() {
		SecurePlayerPrefs.SetString(MUST_SHOW_ADS, MustShowAds ? "1" : "0");
		SecurePlayerPrefs.SetString(HIGHSCORE, Highscore.ToString());
		SecurePlayerPrefs.SetString(LAST_SAVED_HS, LastSavedHS.ToString());
		PlayerPrefs.Save();
	}

	private int ReadInt(string key) {
		int value;
		int.TryParse(SecurePlayerPrefs.GetString(key), out value);
		return value;
	}
}
