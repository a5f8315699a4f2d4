/*
 * Polls the parent's Animator on layer 0 every frame and notifies the root in a fixed order.
 * BCWakeUped is sent once when wakeuprun is reached, then BCSetRunScene once when pass is reached;
 * animmood 2 ends all messages.
 */
using UnityEngine;

public class BCActionAnims : MonoBehaviour {
  private Animator anim;
  private int animmood = 0;

  void Awake () {
    anim = transform.parent.GetComponent<Animator> ();
  }

  // Update is called once per frame
  void Update () {
    AnimatorStateInfo asi = anim.GetCurrentAnimatorStateInfo (0);
    if (animmood == 0 && asi.IsName ("wakeuprun")) {
      transform.root.SendMessage ("BCWakeUped");
      animmood = 1;
    } else if (animmood == 1 && asi.IsName ("pass")) {
      transform.root.SendMessage ("BCSetRunScene");
      animmood = 2; 
    }
  }
}
