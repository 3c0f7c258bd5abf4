/*
 * Routes a customer's document into the computer. When this object touches a "Computer"-tagged
 * trigger on levels 3, 6, 9, 12, 15 or 18, the computer can fail: it gets a dead sprite, its
 * collider is turned off and a service object is shown. Otherwise ComputerFix uses this object's
 * name to pick which panel to open and which script to ask for data (cheque, cash deposit, bill or
 * balance), then turns off both colliders and hides the object. The flags randomForDeadMachine and
 * randomForMachine are shared with ChequeScannerScript.
 */
using UnityEngine;

public class Computer : MonoBehaviour {

    public GameObject cashPanel;
    public GameObject chequePanel;
    public GameObject billPanel;
    public GameObject balancePanel, hintOnObject, hintOnBillScanner;

    public static int randNo;
    public DepositScript _DepositScript;
    public BillScript _BillScript;
    public BalanceScript _BalanceScript;
    public ChequeScene _ChequeScene;
    public GameObject smokeParticles;

    public GameObject serviceObject, chequeServiceGO, billServiceGO;
    public Sprite[] deadMachines;
    public GameObject chequeScanner, billScanner;

    void Start () {
    }
	
    void OnTriggerEnter2D (Collider2D coll)
    {
        if (coll.gameObject.tag == "Computer")
        {
            if (GameManager.levelNo == 3 || GameManager.levelNo == 6 || GameManager.levelNo == 9 || GameManager.levelNo == 12 || GameManager.levelNo == 15 || GameManager.levelNo == 18)
            {
                // A value of 0 selects the computer as the machine that may break; 1 is handled by
                // the cheque scanner instead.
                if (GameManager.randomForDeadMachine == 0)
                {
                    if (GameManager.randomForMachine == 0)
                    {
                        // Resetting to -1 sends later contacts with the same flags to ComputerFix,
                        // so the breakdown happens only once.
                        GameManager.randomForMachine = -1;
                        coll.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = deadMachines[0];
                        coll.GetComponent<BoxCollider2D>().enabled = false;
                        hintOnObject.gameObject.SetActive(false);
                        serviceObject.gameObject.SetActive(true);
                    }
                    else
                    {
                        ComputerFix(coll);
                    }
                }
                else
                {
                    ComputerFix(coll);
                }
            }
            else
            {
                ComputerFix(coll);
            }
        }
    }

    void ComputerFix(Collider2D coll)
    {
        // The hint is hidden for every name, including names that match no branch.
        hintOnObject.gameObject.SetActive(false);
        if (this.gameObject.name == "ChequeObject")
        {
            this.gameObject.transform.localPosition = new Vector3(-135f, 44, 0);
            chequePanel.gameObject.SetActive(true);
            // The scanner's collider is turned off when the panel opens, so ChequeScannerScript
            // cannot react until that collider is turned back on.
            chequeScanner.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _ChequeScene.GetInformation();
        }
        else if (this.gameObject.name == "CashObject")
        {
            this.gameObject.transform.localPosition = new Vector3(-135f, 48, 0);
            cashPanel.gameObject.SetActive(true);
            _DepositScript.GetInformation();
        }
        else if (this.gameObject.name == "BillObject")
        {
            this.gameObject.transform.localPosition = new Vector3(-149f, 57, 0);
            billPanel.gameObject.SetActive(true);
            billScanner.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _BillScript.RandomBill();
           
        }
        else if (this.gameObject.name == "BalanceObject")
        {
            this.gameObject.transform.localPosition = new Vector3(-117f, 48, 0);
            balancePanel.gameObject.SetActive(true);
            _BalanceScript.BalanceInquiry();
        }

        // Turning off both colliders and hiding the document stops it from triggering the computer
        // again; CashDragToCustomer turns the computer's collider back on after delivery.
        coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.SetActive(false);
    }
}
