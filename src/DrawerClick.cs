/*
 * Opens the drawer panel for the current customer's task when the drawer button is pressed, after
 * hiding the drawer hints. The task code from GameManager.AllCustomersTasks picks the panel: 3 the
 * cash drawer, 2 the bill drawer and 1 the cheque drawer. Any other code only hides the hints and
 * disables the button.
 */
using UnityEngine;
using UnityEngine.UI;
public class DrawerClick : MonoBehaviour
{
    AudioSource aud;
    public CashDrag _CashDrag;
    public BillCashDrag _BillCashDrag;
    public ChequeDrawer _ChequeDrawer;
    public GameObject drawer, hintTowardsDrawer, drawerPanel;
    public GameObject hintTowardsCash, billDrawerPanel,hintTowardsCashBill,chequeDrawerPanel;
    public GameObject hintAwayFromCash, hintOnDrawer;
    public GameObject cash, cashOfBill, chequeGiven;
    public AudioClip[] sounds;
    void Start()
    {
        aud = GetComponent<AudioSource>();
    }
    public void Drawer()
    {
        aud.PlayOneShot(sounds[0]);
        hintOnDrawer.gameObject.SetActive(false);

        drawer.GetComponent<Button>().interactable = false;
        hintTowardsDrawer.gameObject.SetActive(false);
        // For cash and bill, the cash object is hidden, tagged "Move" and put back at local (-113,
        // 60, 0) before CurrencyInDrawer is called.
        if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 3)
        {
            drawerPanel.gameObject.SetActive(true);
            hintTowardsCash.gameObject.SetActive(true);
            cash.SetActive(false);
            cash.gameObject.tag = "Move";
            cash.transform.localPosition = new Vector3(-113f, 60f, 0);
            _CashDrag.CurrencyInDrawer();

        }
        else if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 2)
        {
            billDrawerPanel.gameObject.SetActive(true);
            hintTowardsCashBill.gameObject.SetActive(true);
            cashOfBill.SetActive(false);
            cashOfBill.gameObject.tag = "Move";
            cashOfBill.transform.localPosition = new Vector3(-113, 60, 0);
            _BillCashDrag.CurrencyInDrawer();
        }
        else if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 1)
        {
            _ChequeDrawer.CurrencyInDrawer();
            chequeGiven.gameObject.SetActive(false);
            chequeDrawerPanel.gameObject.SetActive(true);
            hintAwayFromCash.gameObject.SetActive(true);

        }
        drawer.gameObject.GetComponent<Button>().interactable = false;
    }
}
