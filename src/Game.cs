public class Game {

	public int levelsUnlocked;
	/// <summary>Key of the level being played in MainGame's levels dictionary.</summary>
	public int currenLevel;
	public bool isMusic;
	public bool isSound;
	public bool isSharedOnFacebook;
	public bool isPlayingFirstTime;
	public bool isGamePaused;
	public bool isGameOver;
	public bool isLevelCompleted;
	public bool mainMenuAdDisplayed;
	public bool isRemovedAds;
	public float enemyDamageFactor;
}
