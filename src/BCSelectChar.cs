/*
 * Keeps one "charN" child visible: choosing a hidden character hides the current one and shows the
 * chosen one, and choosing the visible one does nothing.
 */
using UnityEngine;

public class BCSelectChar : MonoBehaviour {

	private int selectedId = 0;

	public void BCCharSelect(int id)
	{
		Transform chosen = transform.Find ("char" + id);
		if (!chosen.gameObject.activeSelf) {
			transform.Find ("char" + selectedId).gameObject.SetActive (false);
			selectedId = id;
			transform.Find ("char" + selectedId).gameObject.SetActive (true);
		}
	}
}
