/*
 * Slides the container left by containerPosVal and the text right by textPosVal at the given
 * speed, and this keeps running while time scale is zero. Every frame it also shows the player's
 * coins when a coins label is assigned.
 */
using UnityEngine;

public class PopupAnimationScript : MonoBehaviour {

	public GameObject container;
	public GameObject text;
	public TextMesh coinsText;
	public float containerPosVal = 7.3f;
	public float textPosVal = 5.5f;
	public float speed = 12;

	void Start () {

		iTween.MoveTo (container, iTween.Hash ("x", container.transform.position.x - containerPosVal, "speed", speed,"ignoretimescale", true));
		iTween.MoveTo (text, iTween.Hash ("x", text.transform.position.x + textPosVal, "speed", speed, "ignoretimescale", true));
	}
	
	void Update () {

		if (coinsText != null) {
			coinsText.text = MainGame.Instance.Player.coins.ToString();
		}

	}
}
