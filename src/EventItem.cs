/*
 * A list entry for an event. Pressing it starts its own Animator and copies its tag, time and gift
 * texts, plus its tags, onto the shared wall panel. Releasing it stops that Animator and plays
 * "ewall" on the grandparent. If its time text starts with "0" when enabled, that text is tagged
 * "clock", and Update rewrites it every frame as the time left until local midnight.
 */
using UnityEngine;
using UnityEngine.UI;


public class EventItem : MonoBehaviour
{
    public Transform wall;
    int eventimest;
    Text timetxt;

    void OnEnable()
    {
        timetxt = transform.Find("time").GetComponent<Text>();
        // Only the first character is checked, and Substring throws if the text is empty;
        // eventimest stays 0 otherwise, so Update does nothing.
        if (timetxt.text.Substring(0,1).Equals("0")) { eventimest = 1; transform.Find("time").tag = "clock"; }
    }

    public void PressedDown()
    {
        gameObject.GetComponent<Animator>().enabled = true;
        FillTheWall();
    }

    public void PressedUp()
    {
        gameObject.GetComponent<Animator>().enabled = false;
        transform.parent.parent.GetComponent<Animator>().Play("ewall");
    }

    public void FillTheWall()
    {
        wall.Find("tag").GetComponent<Text>().text = transform.Find("tag").GetComponent<Text>().text;
        wall.Find("time").GetComponent<Text>().text = transform.Find("time").GetComponent<Text>().text;
        wall.Find("gift").Find("gift").GetComponent<Text>().text = transform.Find("gift").Find("gift").GetComponent<Text>().text;
        // The "clock" tag travels with the text, so the wall's copy is marked the same way.
        wall.Find("time").tag = transform.Find("time").tag;
        wall.tag = tag;
    }

    void Update()
    {
        if (eventimest==1)
        {
            int h, m, s;
            string tm = string.Empty;
            System.DateTime now = System.DateTime.Now;
            // At 14:05:30 this gives h=9, m=54, s=29, which formats as "09:54:29"; h stays in 0 to
            // 23.
            h = 23 - now.Hour;
            m = 59 - now.Minute;
            s = 59 - now.Second;
            tm = string.Empty + h;
            if (h < 10) tm = "0" + h;
            if (m < 10) tm = tm + ":0" + m; else tm = tm + ":" + m;
            if (s < 10) tm = tm + ":0" + s; else tm = tm + ":" + s;
            timetxt.text = tm;
        }
    }

}
