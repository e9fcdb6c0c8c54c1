using UnityEngine;

public class TopMenu : MonoBehaviour
{
	public TextMesh playerCoinsText;
	public TextMesh levelsCountText;

	public GameObject[] disableBlocks;

	private Ray ray;
	private RaycastHit hit;

	// Use this for initialization
	void Start ()
	{
		playerCoinsText.text = MainGame.Instance.Player.coins.ToString();
		// GetInt returns 0 for an unset key, so no blocks are hidden then.
		levelsCountText.text = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString();

		int levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		// Hides one lock block per unlocked level. levelsUnlocked must not exceed
		// disableBlocks.Length.
		for(int i=0; i<levelsUnlocked; i++)
		{
			if(i < levelsUnlocked)
			{
				disableBlocks[i].SetActive(false);
			}
			else disableBlocks[i].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reads the saved coins each frame, so the text shows what BuyItem wrote.
		playerCoinsText.text = PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS).ToString();
		levelsCountText.text = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString();

		// A level button is named by its level number. A locked level's block lies in front of its
		// button and takes the click.
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit) && hit.collider.transform.tag == "LevelButton")
			{
				MainGame.Instance.Game.currenLevel = int.Parse(hit.collider.name);
				Application.LoadLevel(MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel].EnviromentType.ToString());
			}
		}
	}
}
