/*
 * Relays two update notifications to the grandparent as SetTitanium and SetBoryum messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventObjectHead : MonoBehaviour
{
	public void iTitanUpdated()
    {
		transform.parent.parent.SendMessage("SetTitanium");
	}
	public void iNeogenUpdated()
	{
		transform.parent.parent.SendMessage("SetBoryum");
	}
}
