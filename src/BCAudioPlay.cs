using UnityEngine;

public class BCAudioPlay : MonoBehaviour {
  public AudioSource bend;

  // Use this for initialization
  void Start () {
	
  }
	
  // Update is called once per frame
  void Update () {
    // Play is called from Update, so it runs every frame while enabled.
    bend.Play ();
  }
}
