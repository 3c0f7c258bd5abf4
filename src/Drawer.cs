/*
 * Finishes the drawer step of each transaction and prints the matching slip from the receipt
 * machine. CloseDrawer, BillCloseDrawer and ChequeDrawerClose close their panel, disable the drop
 * area and enable the current customer's collider; the first two then start the deposit or bill
 * slip animation. On levels divisible by three, when GameManager.randomForMachine is 1, the
 * machine breaks and the game is paused. FixSlipScannerByCoins then spends 40 coins, resumes time
 * and prints the slip chosen by GameManager.slipNo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Drawer : MonoBehaviour
{
    public GameObject drawer, drawerPanel,cheque, cash,drawer1;
    public GameObject hintTowardsDrawer, hintTowardsCash, hintAwayFromCash, hintTowardsCashBill;
    public CashDrag _CashDrag;
    public BillCashDrag _BillCashDrag;
    public ChequeDrawer _ChequeDrawer;
    int num = 0;
    public GameObject billDrawerPanel;
    public GameObject[] okButtons;
    AudioSource aud;
    int slipNo = 0;
    public GameObject chequeDrawerPanel;
    public GameObject cashForBill, particleOnSlipMachine, recieptMachine;
    public GameObject[] customers;
    public GameObject hintTowardsCustomer, cashDrawerOkBtn;
    int temp;
    public GameObject dragHere;
    public AudioClip[] sounds;
    /// <summary>
    /// slipMachine[0] is the working machine sprite and slipMachine[1] the broken one.
    /// </summary>
    public Sprite[] slipMachine;
    public GameObject servicePopupOnSlipMachine,fixitBtn4;
    int coins;
    public Text coinsText;
    public GameObject billDrawerOkBtn;
    public GameObject balanceSlip, depositSlip, billSlip;
    public GameObject hintTowardsCustomerCheque, amountWithdraw;
    public GameObject chequeDrawerOkBtn;
    void Start()
    {
        aud = GetComponent<AudioSource>();
    }

    public void CloseDrawer()
    {
        // Example: levels 3, 6 and 9 can break the machine, level 4 cannot.
        if (GameManager.levelNo % 3 == 0)
        {
            if (GameManager.randomForMachine == 1)
            {
                // Setting -1 makes this check fail on later calls, so one breakdown happens per
                // raised flag.
                GameManager.randomForMachine = -1;
                recieptMachine.gameObject.GetComponent<Image>().sprite = slipMachine[1];
                // While time is paused no slip is printed below: FixSlipScannerByCoins prints it
                // once the machine is repaired.
                Time.timeScale = 0;
                servicePopupOnSlipMachine.gameObject.SetActive(true);
            }
        }

        temp = GameManager.customersToServe[GameManager.customerNo];
        aud.PlayOneShot(sounds[0]);
        dragHere.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        cashDrawerOkBtn.gameObject.SetActive(false);
        particleOnSlipMachine.gameObject.SetActive(true);
        drawer.gameObject.SetActive(false);
        drawerPanel.gameObject.SetActive(false);
        customers[temp].gameObject.GetComponent<BoxCollider2D>().enabled = true;
        // Time.timeScale is zero only if the breakdown above just happened.
        if (Time.timeScale != 0)
        {
            StartCoroutine(SlipAnim());
        }

    }
    /// <summary>
    /// Does nothing with fewer than 40 coins, leaving the game paused and the popup open. Example:
    /// 55 saved coins become 15, written back to both the label and PlayerPrefs.
    /// </summary>
    public void FixSlipScannerByCoins()
    {
        if (PlayerPrefs.GetInt("CoinsEarned") >= 40)
        {
            coins = PlayerPrefs.GetInt("CoinsEarned");
            coins = coins - 40;
            coinsText.text = coins.ToString();
            PlayerPrefs.SetInt("CoinsEarned", coins);
            Time.timeScale = 1;
           servicePopupOnSlipMachine.gameObject.SetActive(false);
            fixitBtn4.gameObject.SetActive(true);
            fixitBtn4.gameObject.GetComponent<Image>().enabled = true;
            recieptMachine.gameObject.GetComponent<Image>().sprite = slipMachine[0];
            // slipNo 0 restarts the deposit slip, 1 the bill slip and 2 the balance slip.
            if (GameManager.slipNo == 0)
            {
                StartCoroutine(SlipAnim());
            }
            else if (GameManager.slipNo == 1)
            {
               StartCoroutine(billSlipAnim());
            }
            else if (GameManager.slipNo == 2)
            {
                StartCoroutine(balanceSlipAnim());
            }
        }
    }
    /// <summary>
    /// Same as CloseDrawer for the bill flow, with its own panel, OK button and hint.
    /// </summary>
    public void BillCloseDrawer()
    {
        if (GameManager.levelNo % 3 == 0)
        {
            if (GameManager.randomForMachine == 1)
            {
                GameManager.randomForMachine = -1;
                recieptMachine.gameObject.GetComponent<Image>().sprite = slipMachine[1];
                Time.timeScale = 0;
                servicePopupOnSlipMachine.gameObject.SetActive(true);
            }
        }
        temp = GameManager.customersToServe[GameManager.customerNo];
        aud.PlayOneShot(sounds[0]);
        dragHere.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        billDrawerOkBtn.gameObject.SetActive(false);
        particleOnSlipMachine.gameObject.SetActive(true);
        billDrawerPanel.gameObject.SetActive(false);
        drawer.gameObject.SetActive(false);
        hintTowardsCashBill.gameObject.SetActive(false);
        customers[temp].gameObject.GetComponent<BoxCollider2D>().enabled = true;
        if (Time.timeScale != 0)
        {
            StartCoroutine(billSlipAnim());
        }
    }

    /// <summary>
    /// Waits one second, fills the slip in ten 0.1 steps about 0.09 s apart, then keeps it out
    /// until it has been handed over.
    /// </summary>
    IEnumerator balanceSlipAnim()
    {
        yield return new WaitForSeconds(1);
        balanceSlip.gameObject.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            balanceSlip.gameObject.GetComponent<Image>().fillAmount = balanceSlip.gameObject.GetComponent<Image>().fillAmount + 0.1f;
            yield return new WaitForSeconds(0.09f);
        }
        balanceSlip.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        hintTowardsCustomer.gameObject.SetActive(true);
        // Waits for the slip to be handed to the customer (CashDragToCustomer hides it).
        while (balanceSlip.gameObject.activeInHierarchy)
        {
            yield return null;
        }
        particleOnSlipMachine.gameObject.SetActive(false);
        balanceSlip.gameObject.SetActive(false);
        // Reset to empty so the next print fills from 0 again.
        balanceSlip.gameObject.GetComponent<Image>().fillAmount = 0;
    }
    /// <summary>
    /// Prints the deposit slip by raising its fill by 0.1 ten times, 0.09 s apart. It then makes
    /// the slip draggable, tags this object "Move" and slides it over one second to local position
    /// (-113, 27, 0).
    /// </summary>
    IEnumerator SlipAnim()
    {
        depositSlip.gameObject.SetActive(true);
        for(int i = 0; i < 10; i++)
        {
            depositSlip.gameObject.GetComponent<Image>().fillAmount= depositSlip.gameObject.GetComponent<Image>().fillAmount + 0.1f;
            yield return new WaitForSeconds(0.09f);

        }
        depositSlip.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        hintTowardsCustomer.gameObject.SetActive(true);
        gameObject.tag = "Move";
        particleOnSlipMachine.gameObject.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-113, 27, 0), "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
       
    }
    /// <summary>
    /// Same print as SlipAnim for the bill slip, also hiding the cash that came with the bill.
    /// </summary>
    IEnumerator billSlipAnim()
    {
        billSlip.gameObject.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            billSlip.gameObject.GetComponent<Image>().fillAmount = billSlip.gameObject.GetComponent<Image>().fillAmount + 0.1f;
            yield return new WaitForSeconds(0.09f);

        }
        billSlip.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        hintTowardsCustomer.gameObject.SetActive(true);
        cashForBill.gameObject.SetActive(false);
        gameObject.tag = "Move";
        particleOnSlipMachine.gameObject.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-113, 27, 0), "time", 1, "islocal", true, "easetype", iTween.EaseType.linear));
    }
    /// <summary>
    /// No slip is printed for a cheque. Instead, the withdrawn amount is shown with its collider
    /// on, ready to be handed over, and the hint points at the customer.
    /// </summary>
    public void ChequeDrawerClose()
    {
        temp = GameManager.customersToServe[GameManager.customerNo];
        aud.PlayOneShot(sounds[0]);
        dragHere.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        chequeDrawerOkBtn.gameObject.SetActive(false);
        drawer.gameObject.SetActive(false);
        chequeDrawerPanel.gameObject.SetActive(false);
        customers[temp].gameObject.GetComponent<BoxCollider2D>().enabled = true;
        hintTowardsCustomerCheque.gameObject.SetActive(true);
        amountWithdraw.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        amountWithdraw.gameObject.SetActive(true);
    }
}
