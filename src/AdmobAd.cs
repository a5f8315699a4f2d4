/*
 * On enable, resets the static watchstate, which all instances share, to 0 and starts a two-second
 * wait. GoAfetrWatch waits 0.4 seconds and then sends BCContinue to this object.
 */
using UnityEngine;
using System.Collections;

public class AdmobAd : MonoBehaviour {
  void OnEnable()
  {
    watchstate = 0;
    this.StartCoroutine (WantAddver());
  }
  
  public void RequestAds()
  {
  }

  public void DisplayAds()
  {
  }

  IEnumerator WantAddver(){
    yield return new WaitForSeconds (2f);
  }
  
  void RequestVideo()
  {
  }

  void WatchVideo()
  {
  }

  IEnumerator GoAfetrWatch(){
    yield return new WaitForSeconds (0.4f);
    this.SendMessage ("BCContinue");
  }
  static int watchstate = 0;
}
