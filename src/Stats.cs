/// <summary>
/// Holder for the game's statistics; the totals themselves are kept in PlayerPrefs.
/// </summary>
public class Stats {
}
