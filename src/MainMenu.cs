using UnityEngine;

/// <summary>
/// Main menu buttons. Clicks are raycast from Camera.main and matched by the hit collider's tag, as
/// in Settings.
/// </summary>
public class MainMenu : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	void Update () {

		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if (hit.collider.transform.tag == "PlayButton")
				{
					Application.LoadLevel("LevelSelection");
				}
				if (hit.collider.transform.tag == "StoreButton")
				{
					Application.LoadLevel("Store");
				}
				if (hit.collider.transform.tag == "StatsButton")
				{
					Application.LoadLevel("Stats");
				}
			}
		}
	}
}
