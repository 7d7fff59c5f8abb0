/// <summary>
/// The texts the game shows, and the daily word.
/// </summary>
public static class Texts {

	public const string TapToJumpLeftHint = "TAP HERE TO JUMP LEFT";
	public const string TapToJumpRightHint = "TAP HERE TO JUMP RIGHT";

	private static readonly string[] WORDS = { "BOX", "JUMP", "STAR", "HOP", "LEAP", "SKY", "CLIMB", "TOWER", "RISE", "PEAK" };

	public static string GetWordForDayOfYear(int day) {
		return WORDS[day % WORDS.Length];
	}
}
