/*
 * Shows the "isocnt" and "gemcnt" PlayerPrefs totals in two Text fields with comma thousands
 * separators. Start fills both fields, and the public methods refresh one or both after the values
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCSetBupper : MonoBehaviour {

	//0 is boryum, 1 is titanium
	public Text[] txt;

	// Use this for initialization
	void Start () {
		txt [0].text = BCTextOfNumber (PlayerPrefs.GetInt ("isocnt"));
		txt [1].text = BCTextOfNumber (PlayerPrefs.GetInt ("gemcnt"));
	}

	public void BCSetValues()
	{
		txt [0].text = BCTextOfNumber (PlayerPrefs.GetInt ("isocnt"));
		txt [1].text = BCTextOfNumber (PlayerPrefs.GetInt ("gemcnt"));
	}

	public void SetBoryum()
	{
		txt [0].text = BCTextOfNumber (PlayerPrefs.GetInt ("isocnt"));
	}
	public void SetTitanium()
	{
		txt [1].text = BCTextOfNumber (PlayerPrefs.GetInt ("gemcnt"));
	}

	/// <summary>
	/// Every group after the first is zero-padded to three digits, so 1005 gives "1,005" and
	/// 1234567 gives "1,234,567". Values below 1000, negatives included, print as they are.
	/// </summary>
	private string BCTextOfNumber(int cnt)
	{
		string text = string.Empty;
		if (cnt < 1000) {
			text = string.Empty + cnt;
		} else if (cnt < 1000000) {
			int one = cnt % 1000;
			text = string.Empty + one;
			if (one < 10) {
				text = "00" + one;
			} else if (one < 100) {
				text = "0" + one;
			}
			one = cnt / 1000;
			text = one + "," + text;

		} else if (cnt >= 1000000) {
			int one = cnt % 1000;
			text = string.Empty + one;
			if (one < 10) {
				text = "00" + one;
			} else if (one < 100) {
				text = "0" + one;
			}
			one = cnt / 1000;
			int two = one % 1000;
			if (two < 10) {
				text = "00" + two + "," + text;
			} else  if (two < 100) {
				text = "0" + two + "," + text;
			} else {
				text = two + "," + text;
			}
			one = one / 1000;
			text = one + "," + text;
		}
		return text;
	}
}
