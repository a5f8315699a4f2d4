/*
 * On release, sends ShowMissionInfo to the assigned head transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class PressedMission : MonoBehaviour
{
    public RectTransform head;

    public void PressedUp()
    {
        head.SendMessage("ShowMissionInfo");
    }
}
