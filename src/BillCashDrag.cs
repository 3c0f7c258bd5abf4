/*
 * Runs a make-change step. On start it reads the amount owed from GameManager.amount, shows it on
 * a calculator text and lights the matching drawer bill. Cash notes that collide with a matching
 * trigger subtract their value from that shared amount and refresh the display. When the amount
 * reaches exactly zero, the hint and drawer bills are hidden, each note in currencyInDrawerBill
 * returns to its starting place and the OK button appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class BillCashDrag : MonoBehaviour {


    /// <summary>
    /// amount keeps the value copied in CurrencyInDrawer; later subtractions change only
    /// GameManager.amount, not this field.
    /// </summary>
    int x, amount;
    public Text calculatorDisp;
    public GameObject billDollar10, billDollar20, billDollar25, billDollar50, billDollar75, billDollar100, billDrawerOkBtn;
    public GameObject[] currencyInDrawerBill;
    public GameObject hintTowardsCash;
    /// <summary>
    /// Starting local positions for currencyInDrawerBill by index; with 11 entries here,
    /// activeNotesBill needs that array to hold no more than 11 notes.
    /// </summary>
    Vector3[] notesInitialPos = new Vector3[] {
        new Vector3 (0, 0, 0), new Vector3 (0, 0, 0), new Vector3 (0, 15, 0),
        new Vector3 (-19, 0, 0), new Vector3 (47, 43, 0), new Vector3 (25, 19, 0),
        new Vector3 (0, 0, 0), new Vector3 (19, 34, 0), new Vector3 (0, 19, 0),
        new Vector3 (-15, 0, 0), new Vector3 (0, 0, 0)
    };
    // Use this for initialization
    void Start()
    {
        CurrencyInDrawer();
    }

    /// <summary>
    /// Can be called again after GameManager.amount changes. An amount other than 10, 20, 25, 50,
    /// 75 or 100 still updates the display but lights no bill. It only activates, so a bill lit by
    /// an earlier call stays on.
    /// </summary>
    public void CurrencyInDrawer()
    {
        amount = GameManager.amount;
        calculatorDisp.gameObject.GetComponent<Text>().text = amount.ToString();
        if (amount == 10)
        {
            billDollar10.gameObject.SetActive(true);
        }
        else if (amount == 20)
        {
            billDollar20.gameObject.SetActive(true);
        }
        else if (amount == 25)
        {
            billDollar25.gameObject.SetActive(true);
        }
        else if (amount == 50)
        {
            billDollar50.gameObject.SetActive(true);
        }
        else if (amount == 75)
        {
            billDollar75.gameObject.SetActive(true);
        }
        else if (amount == 100)
        {
            billDollar100.gameObject.SetActive(true);
        }
    }

    void activeNotesBill()
    {
        // Shows each note again and puts it back where it started, undoing the hides done in
        // OnTriggerEnter2D.
        for (int a = 0; a < currencyInDrawerBill.Length; a++)
        {
            currencyInDrawerBill[a].gameObject.SetActive(true);
            currencyInDrawerBill[a].transform.localPosition = notesInitialPos[a];
        }
    }

    void DeactiveCurrencyInDrawer()
    {
        // Clears all six drawer bills so none remains lit once payment is complete.
        billDollar10.gameObject.SetActive(false);
        billDollar20.gameObject.SetActive(false);
        billDollar25.gameObject.SetActive(false);
        billDollar50.gameObject.SetActive(false);
        billDollar75.gameObject.SetActive(false);
        billDollar100.gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Reacts only to a collider tagged Cash whose name equals this object's name; that name
        // then picks the value, and names other than $1, $2, $5, $10, $20, $50 and $100 change
        // nothing.
        if (coll.gameObject.tag == "Cash" && gameObject.name == coll.gameObject.name)
        {
            if (coll.gameObject.name == "$1")
            {
                // The note hides itself before the check below, so it is hidden even when its
                // value exceeds what remains and the amount is left unchanged.
                gameObject.SetActive(false);
                // Keeps GameManager.amount from going negative: with 5 left, a $10 would give -5
                // and is ignored.
                if ((GameManager.amount - 1) >= 0)
                {
                    GameManager.amount -= 1;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    // Only an exact zero ends the step. Example: with an amount of 25, a $20
                    // leaves 5 on the display, then a $5 leaves 0, which hides the hint and drawer
                    // bills, resets the notes and shows the OK button.
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$2")
            {
                // Same steps as the $1 case with a value of 2; the branches below differ only in
                // the value subtracted.
                gameObject.SetActive(false);
                if ((GameManager.amount - 2) >= 0)
                {
                    GameManager.amount -= 2;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$5")
            {
                gameObject.SetActive(false);
                if ((GameManager.amount - 5) >= 0)
                {
                    GameManager.amount -= 5;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$10")
            {
                gameObject.SetActive(false);
                if ((GameManager.amount - 10) >= 0)
                {
                    GameManager.amount -= 10;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$20")
            {
                gameObject.SetActive(false);
                if ((GameManager.amount - 20) >= 0)
                {
                    GameManager.amount -= 20;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$50")
            {
                gameObject.SetActive(false);
                if ((GameManager.amount - 50) >= 0)
                {
                    GameManager.amount -= 50;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$100")
            {
                gameObject.SetActive(false);
                if ((GameManager.amount - 100) >= 0)
                {
                    GameManager.amount -= 100;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        activeNotesBill();
                        billDrawerOkBtn.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
