/*
 * Runs the cash-counting step for a deposit. On start it copies GameManager.amount into the
 * calculator text and shows the one drawer image that matches that sum, if there is one. Each note
 * object with this script reacts only to a "Cash"-tagged trigger that has its own name. It then
 * hides itself and, if its value does not exceed what remains, subtracts that value from the
 * shared GameManager.amount and refreshes the display. When the remainder reaches exactly zero,
 * the hint and drawer images are hidden, the deposit notes are reshown at set positions and the OK
 * button appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashDrag : MonoBehaviour {

    public Text calculatorDisp;
    string temp;
    int x,amount;
    public GameObject cash, dollar10,dollar20,dollar25,dollar50, dollar75, dollar100;
    public GameObject okBtn;
    public GameObject[] currencyInDrawerDeposit;
    public GameObject hintTowardsCash;
    /// <summary>
    /// Local positions that ActiveNotes restores, matched by index to currencyInDrawerDeposit; the
    /// array holds 11 entries, so the deposit array needs 11 or fewer elements for the loop to stay
    /// in range.
    /// </summary>
    Vector3[] cashNotesInitialPos = { new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 15, 0), new Vector3(-19, 0, 0), new Vector3(47, 43, 0), new Vector3(25, 19, 0), new Vector3(0, 0, 0), new Vector3(19, 34, 0), new Vector3(0, 19, 0), new Vector3(-15, 0, 0), new Vector3(0, 0, 0) };

    void Start () {
        CurrencyInDrawer();
    }
	
    public void CurrencyInDrawer()
    {
        // This field is only a snapshot for the display and image choice; every later subtraction
        // works on GameManager.amount directly, so the field is not kept in step.
        amount = GameManager.amount;
        calculatorDisp.gameObject.GetComponent<Text>().text = amount.ToString();

        // Only these six sums have a drawer image; any other amount, such as 35, shows none while
        // the display still reads 35.
        if (amount == 10)
            dollar10.gameObject.SetActive(true);
        else if(amount == 20)
            dollar20.gameObject.SetActive(true);
        else if (amount == 25)
            dollar25.gameObject.SetActive(true);
        else if (amount == 50)
            dollar50.gameObject.SetActive(true);
        else if (amount == 75)
            dollar75.gameObject.SetActive(true);
        else if (amount == 100)
            dollar100.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows every deposit note again and puts each back at its saved position, so notes moved
    /// during the count start from the same layout.
    /// </summary>
    void ActiveNotes()
    {
        for (int i = 0; i < currencyInDrawerDeposit.Length; i++)
        {
            currencyInDrawerDeposit[i].gameObject.SetActive(true);
            currencyInDrawerDeposit[i].transform.localPosition = cashNotesInitialPos[i];
        }
    }

    /// <summary>
    /// Hides all six drawer images without checking which one CurrencyInDrawer showed, so it is
    /// enough to call it once at completion.
    /// </summary>
    void DeactiveCurrencyInDrawer()
    {
        dollar10.gameObject.SetActive(false);
        dollar20.gameObject.SetActive(false);
        dollar25.gameObject.SetActive(false);
        dollar50.gameObject.SetActive(false);
        dollar75.gameObject.SetActive(false);
        dollar100.gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Both checks must hold: the other collider is tagged "Cash" and has exactly this object's
        // name, so a note named "$5" reacts only to a trigger also named "$5".
        if (coll.gameObject.tag == "Cash" && this.gameObject.name == coll.gameObject.name)
        {
            if (coll.gameObject.name == "$1")
            {
                // The note hides itself even when its value is larger than the remainder; in that
                // case the amount is left unchanged and the note is simply spent.
                gameObject.SetActive(false);
                // Keeps GameManager.amount from going negative: with 3 left, a "$5" would give -2
                // and is ignored, while a "$2" leaves 1.
                if ((GameManager.amount - 1) >= 0)
                {
                    GameManager.amount -= 1;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    // Completion fires only on an exact zero, which the guard above makes
                    // reachable: from 25, a "$20" leaves 5 and a "$5" then reaches 0.
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        // Drawer images are hidden first, then the deposit notes are reset, so the
                        // finished state shows the notes and not the drawer sum.
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$2")
            {
                gameObject.SetActive(false);
                if ((GameManager.amount - 2) >= 0)
                {
                    GameManager.amount -= 2;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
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
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
                    }
                }
            }
            else if (coll.gameObject.name == "$10")
            {
                // Same steps as the "$1" branch with 10 as the value; there is no branch for 25 or
                // 75, so those sums must be built from the listed note values.
                gameObject.SetActive(false);
                if ((GameManager.amount - 10) >= 0)
                {
                    GameManager.amount -= 10;
                    calculatorDisp.gameObject.GetComponent<Text>().text = GameManager.amount.ToString();
                    if (GameManager.amount == 0)
                    {
                        hintTowardsCash.gameObject.SetActive(false);
                        DeactiveCurrencyInDrawer();
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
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
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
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
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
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
                        ActiveNotes();
                        okBtn.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
