/*
 * Routes a button id to a message: id 41 goes to this object's grandparent, and every other id
 * goes to home.
 */
using UnityEngine;

public class BCBackButton : MonoBehaviour {
	public Transform home;

	public void TurnHome(int id){
		switch(id){
      case 41:
        transform.parent.parent.SendMessage("WarningClose");
        break;
      case 42:
        home.SendMessage("BCCloseCards");
        break;
			case 1:
				home.SendMessage("BCHomeOfMMode"); ///MMode/ Back button
				break;
			// C# matches case labels regardless of their order, so default catches only ids listed
			// in no case, such as 0 or 2.
			default:
				home.SendMessage("BCHomeOfCharacters");
				break;
      case 91:
        home.SendMessage("WarningClose");
        break;
      case 92:
        home.SendMessage("WarningClose");
        break;
      case 21:
        home.SendMessage("BCHomeOfCharacters");
        break;
      case 11:
        home.SendMessage("ClearTeams");
        break;
		}
	}
}
