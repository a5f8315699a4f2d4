/*
 * Keeps the runner's root at a set height above the surface below, choosing the rule by the runner
 * Animator's current layer-0 state. It skips adjustment during gjump or lump, eases the root
 * toward 10 units of clearance on hillside, and only lifts it during jump or jor. Otherwise it
 * snaps to gro and hill surfaces and reacts to tagged areas by sending messages to the root.
 */
using UnityEngine;

public class BCCenterOfGravity : MonoBehaviour {
  private Animator anim;
  public Transform runmanager;
  private bool isHigh = false;
  /// <summary>
  /// True from an enterng hit until an exitarea hit; while set, ground snapping and the no-hit
  /// message are skipped.
  /// </summary>
  private bool isNoGravity = false;
  /// <summary>
  /// Makes BCNoAnyThing fire once when the ray first finds nothing; only BCHaveGround clears it.
  /// </summary>
  private bool isNoAny = false;
  private bool isHele = false;
  private int ais = 0;
  private Transform lastHit;

  // Use this for initialization
  void Awake () {
    anim = runmanager.Find ("runner").GetComponent<Animator> ();
  }

  void Update(){
    // Looked up again if the Animator is missing or destroyed, since Unity's null check covers
    // destroyed objects.
    if (anim == null) {
      anim = runmanager.Find ("runner").GetComponent<Animator> ();
    }
    AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo (0);

    if (currentBaseState.IsName ("gjump") || currentBaseState.IsName ("lump")) {
      return;
    } 

    if (currentBaseState.IsName ("hillside")) {
      Vector3 down = transform.TransformDirection (Vector3.down);
      RaycastHit hit;
      // The ray follows this object's local down for up to 256 units, while every correction moves
      // the root along world y.
      if (Physics.Raycast (transform.position, down, out hit, 256f)) {
        float distance = Vector3.Distance (transform.position, hit.point);
        float dis = distance - 10;
        // On "hillside", any distance outside 8 to 12 moves the root a fixed 2 units per frame
        // toward 10: down when farther, up when closer.
        if (Mathf.Abs (dis) > 2f) {
          transform.root.position -= new Vector3 (0f, dis > 0 ? 2f : -2f, 0f);
        }
      }
    } else if ( currentBaseState.IsName ("jump") || currentBaseState.IsName ("jor")) {
      Vector3 down = transform.TransformDirection (Vector3.down);
      RaycastHit hit;
      if (Physics.Raycast (transform.position, down, out hit, 256f)) {
        // Only gro or hill surfaces count here, and the root is only raised, never lowered; for
        // example, a distance of 6 lifts it by 4.
        if(!hit.transform.tag.Equals ("gro") && !hit.transform.tag.Equals ("hill")){
          return;
        }
        float distance = Vector3.Distance (transform.position, hit.point);
        if (distance < 10f) {
          transform.root.position += new Vector3 (0f, 10f - distance, 0f);
        }
      }
    } else {
      Vector3 down = transform.TransformDirection (Vector3.down);
      RaycastHit hit;
      if (Physics.Raycast (transform.position, down, out hit, 256f)) {
        if (isNoGravity) {
          if(hit.transform.tag.Equals ("exitarea")){
            transform.root.SendMessage ("BCNoGravityExited");
            isNoGravity = false;
          }
        } else if(hit.transform.tag.Equals ("enterng")){
          transform.root.SendMessage ("BCNoGround");
          isNoGravity = true;
        } else if(hit.transform.tag.Equals ("hele")) {
          // Retagging the hit to gro makes this branch run once per surface; later frames snap to
          // it as ground while the root rides it as a child.
          hit.transform.tag = "gro";
          transform.root.SendMessage ("EnterOfHele");
          transform.root.parent = hit.transform;
          isHele = true;
          hit.transform.parent.SendMessage ("HGoEle");
        } else {
          // Untagged or other surfaces return before lastHit is updated, so lastHit keeps the
          // previous ground.
          if(!hit.transform.tag.Equals ("gro") && !hit.transform.tag.Equals ("hill")){
            return;
          }
          float distance = Vector3.Distance (transform.position, hit.point);
          float dis = distance - 10;
          // Target clearance is 10. If closer, the root snaps up at once (7 → up 3). If more than
          // 1 farther, it falls an eighth of the gap per frame (26 → dis 16 → down 2). Within 1,
          // it snaps down fully.
          if (dis < 0) {
            transform.root.position -= new Vector3 (0f, dis, 0f);
          } else if (dis > 1f) {
            float curDis = dis / 8f;
            transform.root.position -= new Vector3 (0f, curDis, 0f);
          } else { // dis > 0
            transform.root.position -= new Vector3 (0f, dis, 0f);
          }
        }
        lastHit = hit.transform;
      }else{
        if (isNoGravity) {
          return;
        }
        if (!isNoAny) {
          print ("isNoAny = " + isNoAny);
          isNoAny = true;
          transform.root.SendMessage ("BCNoAnyThing");
        }
      }
    }
  }

  public void BCClearForward(){
    // Sends ClearForward to the root of the last accepted ground, passing that ground's transform.
    lastHit.root.SendMessage ("ClearForward", lastHit);
  }

  public void BCHaveGround(){
    // Re-arms the one-time BCNoAnyThing message for the next frame with no hit.
    isNoAny = false;
  }
}
