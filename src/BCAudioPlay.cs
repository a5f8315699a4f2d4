using UnityEngine;

public class BCAudioPlay : MonoBehaviour {
  public AudioSource bend;

  // Use this for initialization
  void Start () {
	
  }
	
  // Update is called once per frame
  void Update () {
    // Play is called only while the clip is not playing, so it is not restarted every frame.
    if (!bend.isPlaying) {
      bend.Play ();
    }
  }
}
