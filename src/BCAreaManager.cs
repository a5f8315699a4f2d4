/*
 * On Start, fills the position table and moves area[0] to its first entry. Each later BCSetXyzs
 * call moves area[0] to the next entry, because areaid stays 0.
 */
using UnityEngine;

public class BCAreaManager : MonoBehaviour {
  public Transform[] area;
  private int areacnt = 0;
  private int areaid = 0;
  private Vector3[] xyzs;

  // Use this for initialization
  void Start () {
    BCXyzs ();
    BCSetXyzs ();
  }

  public void BCSetXyzs(){
    area[areaid].localPosition = xyzs[areacnt];
    areacnt ++;
  }

  void BCXyzs(){
    xyzs = new Vector3[4];
    xyzs [0] = new Vector3 (1024, 0, 0);
    xyzs [1] = new Vector3 (1024, 60.5f, 35434);
  }
}
