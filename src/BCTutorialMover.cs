using UnityEngine;

/// <summary>
/// Takes the place of the touch handling that BCTutorialArea removes from mainroot: shows the run's
/// canvas, moves mainroot forward while the tutorial runs, and ends the tutorial when the runner
/// reaches "pass".
/// </summary>
public class BCTutorialMover : MonoBehaviour {
	private RectTransform ingacvs;
	private bool running = false;

	public void BCTakeUi (RectTransform ui) {
		ingacvs = ui;
		ingacvs.GetComponent<Animator>().Play("ingame");
	}

	public void BCSetAll () {
		running = true;
	}

	void Update () {
		// RefCamGo's pace of 240 units a second, scaled like a run by speedrate.
		if(running){
			transform.Translate(Vector3.forward * Time.deltaTime * 240 * BCSceneManager.speedrate);
		}
	}

	/// <summary>
	/// Stores tutype 1 so the next start opens the home menu instead of the tutorial.
	/// </summary>
	public void BCSetRunScene () {
		running = false;
		PlayerPrefs.SetInt("tutype", 1);
		PlayerPrefs.SetInt("whstty", 0);
		Application.LoadLevel(Application.loadedLevel);
	}
}
