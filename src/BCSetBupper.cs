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
	/// Adds thousands separators with zero-padded groups, e.g. 1234567 gives "1,234,567" and 1005
	/// gives "1,005".
	/// </summary>
	private string BCTextOfNumber(int cnt)
	{
		string doc = string.Empty;
		if (cnt < 1000) {
			doc = string.Empty + cnt;
		} else if (cnt < 1000000) {
			int one = cnt % 1000;
			doc = string.Empty + one;
			// Pads the low group to three digits so 1005 does not read "1,5".
			if (one < 10) {
				doc = "00" + one;
			} else if (one < 100) {
				doc = "0" + one;
			}
			one = cnt / 1000;
			doc = one + "," + doc;

		} else if (cnt >= 1000000) {
			int one = cnt % 1000;
			doc = string.Empty + one;
			if (one < 10) {
				doc = "00" + one;
			} else if (one < 100) {
				doc = "0" + one;
			}
			one = cnt / 1000;
			int two = one % 1000;
			if (two < 10) {
				doc = "00" + two + "," + doc;
			} else  if (two < 100) {
				doc = "0" + two + "," + doc;
			} else {
				doc = two + "," + doc;
			}
			// Whatever is above a million goes in front unpadded, so int.MaxValue gives
			// "2,147,483,647".
			one = one / 1000;
			doc = one + "," + doc;
		}
		return doc;
	}
}
