/*
 * Runs a three-slot shop panel whose price tags all read "FREE" and whose rewards are paid out by
 * RewardedWatched. SetProducts records which group is shown and fills each slot from arrays that
 * ProductArrays rebuilds per group. A slot press goes to PressedProduct and the pack buttons go to
 * PurchasePack1-3. Each of these stores a product code in productTypeId and sends "ShowForShop" to
 * videoAd. RewardedWatched later reads that code to add currency in PlayerPrefs or to forward a
 * pack message to the parent. Update separately animates and sounds any tapped collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProductParameters : MonoBehaviour
{
    public Transform videoAd, meHead;
    public AudioSource sfx;

    /// <summary>
    /// Pointer position at the last press, compared with the release position to tell a tap from a
    /// drag.
    /// </summary>
    Vector2 pressPos;
    /// <summary>
    /// Set to 1 on press and cleared once a hit is handled, so one press triggers at most one click
    /// animation.
    /// </summary>
    int itouched;

    public ScrollRect meBar; // for disable

    int productTypeId, groupid;

    string[] narray, parray, iarray;
    int[] carray;

    void OnEnable()
    {
        // Scrolling of meBar is switched off whenever this panel is enabled; nothing in this class
        // switches it back on.
        meBar.enabled = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressPos = Input.mousePosition;
            itouched = 1;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The distance is truncated to whole pixels and compared with an integer share of the
            // screen width. On a 1080-pixel screen the limit is 1080 / 64 = 16, so a release 17 or
            // more pixels away is ignored as a drag.
            int myDistance = (int)Vector2.Distance(pressPos, Input.mousePosition);
            if (myDistance > Screen.width / 64)
                return;
            // The ray starts at the pointer's screen coordinates, used directly as a 2D point, and
            // points upward. Whatever collider it hits must carry an Animator, or the next line
            // throws.
            RaycastHit2D hit2d = Physics2D.Raycast(Input.mousePosition, Vector2.up);
            if (hit2d.collider != null && itouched == 1)
            {
                itouched = 0;
                hit2d.transform.GetComponent<Animator>().Play("scostclk");
                sfx.PlayOneShot(sfx.clip);
            }
        }
    }

    /// <summary>
    /// Turns slot number 1 to 3 into a product code, using the group that SetProducts saved. Group
    /// 1 yields 4 to 6, group 2 yields 7 to 9 and any other group yields 1 to 3; for example
    /// groupid 2 with id 3 gives 9. An id outside 1 to 3 keeps the previous code, and the ad is
    /// still requested.
    /// </summary>
    public void PressedProduct(int id)
    {
        switch (groupid)
        {
            case 1:
                switch (id)
                {
                    case 1:
                        productTypeId = 4;
                        break;
                    case 2:
                        productTypeId = 5;
                        break;
                    case 3:
                        productTypeId = 6;
                        break;
                }
                break;
            case 2:
                switch (id) 
                {
                    case 1:
                        productTypeId = 7;
                        break;
                    case 2:
                        productTypeId = 8;
                        break;
                    case 3:
                        productTypeId = 9;
                        break;
                }
                break;
            default:
                switch (id) 
                {
                    case 1:
                        productTypeId = 1;
                        break;
                    case 2:
                        productTypeId = 2;
                        break;
                    case 3:
                        productTypeId = 3;
                        break;
                }
                break;
        }
        // productTypeId has to be set before this message, because RewardedWatched relies on it
        // alone to decide what to grant.
        videoAd.SendMessage("ShowForShop");
    }
    /// <summary>
    /// Pack codes 71 to 73 lie outside every slot code, so RewardedWatched sends them to the parent
    /// instead of adding currency.
    /// </summary>
    public void PurchasePack1()
    {
        productTypeId = 71;
        videoAd.SendMessage("ShowForShop");
    }
    public void PurchasePack2()
    {
        productTypeId = 72;
        videoAd.SendMessage("ShowForShop");
    }
    public void PurchasePack3()
    {
        productTypeId = 73;
        videoAd.SendMessage("ShowForShop");
    }
    /// <summary>
    /// Codes 1-3 add 2, 5 or 10 to "gemcnt"; 4-6 each add 5000 to "isocnt"; 7-9 add 1, 2 or 5 to
    /// "spintoken". Each of these reads the value, adds to it, writes it back and then sends meHead
    /// the matching Purchase message. Code 0, the starting value, matches no case and grants
    /// nothing.
    /// </summary>
    public void RewardedWatched()
    {
        int a = 0;
        switch (productTypeId) 
        {
            case 1:
                a = PlayerPrefs.GetInt("gemcnt");
                a += 2;
                PlayerPrefs.SetInt("gemcnt", a);
                meHead.SendMessage("PurchaseGem");
                break;
            case 2:
                a = PlayerPrefs.GetInt("gemcnt");
                a += 5;
                PlayerPrefs.SetInt("gemcnt", a);
                meHead.SendMessage("PurchaseGem");
                break;
            case 3:
                a = PlayerPrefs.GetInt("gemcnt");
                a += 10;
                PlayerPrefs.SetInt("gemcnt", a);
                meHead.SendMessage("PurchaseGem");
                break;
            case 4:
                a = PlayerPrefs.GetInt("isocnt");
                a += 5000;
                PlayerPrefs.SetInt("isocnt", a);
                meHead.SendMessage("PurchaseIso");
                break;
            case 5:
                a = PlayerPrefs.GetInt("isocnt");
                a += 5000;
                PlayerPrefs.SetInt("isocnt", a);
                meHead.SendMessage("PurchaseIso");
                break;
            case 6:
                a = PlayerPrefs.GetInt("isocnt");
                a += 5000;
                PlayerPrefs.SetInt("isocnt", a);
                meHead.SendMessage("PurchaseIso");
                break;
            case 7:
                a = PlayerPrefs.GetInt("spintoken");
                a++;
                PlayerPrefs.SetInt("spintoken", a);
                meHead.SendMessage("PurchaseTicket");
                break;
            case 8:
                a = PlayerPrefs.GetInt("spintoken");
                a += 2;
                PlayerPrefs.SetInt("spintoken", a);
                meHead.SendMessage("PurchaseTicket");
                break;
            case 9:
                a = PlayerPrefs.GetInt("spintoken");
                a += 5;
                PlayerPrefs.SetInt("spintoken", a);
                meHead.SendMessage("PurchaseTicket");
                break;
            case 71:
                transform.parent.SendMessage("StarterPack");
                break;
            case 72:
                transform.parent.SendMessage("ActionPack");
                break;
            case 73:
                transform.parent.SendMessage("GoldenPack");
                break;
        }
    }

    /// <summary>
    /// Must run before PressedProduct, because the group it saves decides the product codes. Slots
    /// are the children named "0", "1" and "2". Each needs an Image, a "pac" Text, a "cou" Text and
    /// a child with the slot's own name that holds a "price" Text.
    /// </summary>
    public void SetProducts(int id)
    {
        groupid = id;
        ProductArrays(id);
        switch (id)
        {
            case 1:
                for (int o = 0; o < narray.Length; o++)
                {
                    // Sprites load from a per-group Resources folder, with the slot index as the
                    // file name; a missing file leaves a null sprite.
                    transform.Find("" + o).GetComponent<Image>().sprite = Resources.Load("product/iso/" + o, typeof(Sprite)) as Sprite;
                    transform.Find("" + o).Find("pac").GetComponent<Text>().text = narray[o];
                    transform.Find("" + o).Find("" + o).Find("price").GetComponent<Text>().text = parray[o];
                    transform.Find("" + o).Find("" + o).Find("price").GetComponent<Text>().text = "FREE";
                    // Only group 1 shows the preformatted iarray strings such as "5,000"; the
                    // other groups print the integers in carray.
                    transform.Find("" + o).Find("cou").GetComponent<Text>().text = "x " + iarray[o];
                }
                break;
            case 2:
                for (int o = 0; o < narray.Length; o++)
                {
                    transform.Find("" + o).GetComponent<Image>().sprite = Resources.Load("product/spin/" + o, typeof(Sprite)) as Sprite;
                    transform.Find("" + o).Find("pac").GetComponent<Text>().text = narray[o];
                    transform.Find("" + o).Find("" + o).Find("price").GetComponent<Text>().text = "FREE";
                    transform.Find("" + o).Find("cou").GetComponent<Text>().text = "x" + carray[o];
                }
                break;
            default:
                for (int o = 0; o < narray.Length; o++)
                {
                    transform.Find("" + o).GetComponent<Image>().sprite = Resources.Load("product/bor/" + o, typeof(Sprite)) as Sprite;
                    transform.Find("" + o).Find("pac").GetComponent<Text>().text = narray[o];
                    transform.Find("" + o).Find("" + o).Find("price").GetComponent<Text>().text = "FREE";
                    transform.Find("" + o).Find("cou").GetComponent<Text>().text = "x" + carray[o];
                }
                break;
        }
    }

    /// <summary>
    /// The shared arrays are created once and then overwritten in place for each group, so they
    /// always hold three entries and SetProducts fills exactly three slots. iarray is created only
    /// for group 1, the one group that reads it.
    /// </summary>
    void ProductArrays(int id)
    {
        if (narray == null)
        {
            narray = new string[3];
            parray = new string[3];
            carray = new int[3];
        }
        int lisanid = PlayerPrefs.GetInt("lisanid");
        switch (id)
        {
            case 2:
                narray[0] = "Spin Token";
                // The price strings depend on lisanid: 1 selects the "TL" strings and any other
                // value selects the dollar strings.
                if (lisanid == 1)
                    parray[0] = "2 TL";
                else
                    parray[0] = "0.99 $";
                carray[0] = 2;
                narray[1] = "Spin Token Medium";
                if (lisanid == 1)
                    parray[1] = "4 TL";
                else
                    parray[1] = "1.49 $";
                carray[1] = 5;
                narray[2] = "Spin Token Mega Box";
                if (lisanid == 1)
                    parray[2] = "8 TL";
                else
                    parray[2] = "1.99 $";
                carray[2] = 10;
                break;
            case 1:
                iarray = new string[3];
                narray[0] = "NeoGen";
                if (lisanid == 1)
                    parray[0] = "2 TL";
                else
                    parray[0] = "0.99 $";
                carray[0] = 5000;
                iarray[0] = "5,000";
                narray[1] = "NeoGen Medium";
                if (lisanid == 1)
                    parray[1] = "4 TL";
                else
                    parray[1] = "1.49 $";
                carray[1] = 5000;
                iarray[1] = "5,000";
                narray[2] = "NeoGen Mega Box";
                if (lisanid == 1)
                    parray[2] = "8 TL";
                else
                    parray[2] = "1.99 $";
                carray[2] = 5000;
                iarray[2] = "5,000";
                break;
            default:
                narray[0] = "Titan Bor";
                if (lisanid == 1)
                    parray[0] = "2 TL";
                else
                    parray[0] = "0.99 $";
                carray[0] = 2;
                narray[1] = "Titan Bor Medium";
                if (lisanid == 1)
                    parray[1] = "4 TL";
                else
                    parray[1] = "1.49 $";
                carray[1] = 5;
                narray[2] = "Titan Bor Mega Box";
                if (lisanid == 1)
                    parray[2] = "8 TL";
                else
                    parray[2] = "1.99 $";
                carray[2] = 10;
                break;
        }
    }
}
