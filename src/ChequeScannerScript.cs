/*
 * Drives the cheque scanner. When the cheque touches a "Scanner"-tagged trigger on levels 3, 6, 9,
 * 12, 15 or 18, the scanner can be shown broken: it gets a dead sprite, its collider is turned off
 * and a service object opens. Otherwise chequeScannerFix parks the cheque, asks ChequeScene for an
 * index and starts a timed coroutine. At the end of that coroutine ScannedInformation fills the
 * panel from GameManager tables and shows it. proceedClick then closes the panel and enables the
 * drawer button, and the cheque amount is passed on through GameManager.amount.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChequeScannerScript : MonoBehaviour {

    public ChequeScene _ChequeScene;
    public GameObject hintChequeScanner;
    public GameObject chequeServiceGO;
    public Sprite[] deadMachines;
    public GameObject cheque, verifyingImage, dot1, dot2, dot3, verifiedImage;
    public GameObject hintOnDrawer, drawer, scannedChequePanel;
    public Text amountInWords, date, amount, name, account;
    int temp,randNum;
    void Start() {
  	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Scanner")
        {
            // The breakdown can only happen on every third level from 3 to 18; a value of 1 in
            // randomForDeadMachine picks this scanner as the machine that may fail.
            if (GameManager.levelNo == 3 || GameManager.levelNo == 6 || GameManager.levelNo == 9 || GameManager.levelNo == 12 || GameManager.levelNo == 15 || GameManager.levelNo == 18)
            {
                if (GameManager.randomForDeadMachine == 1)
                {
                    if (GameManager.randomForMachine == 0)
                    {
                        // Setting this to -1 means a later contact with the same flags takes the
                        // normal scanning path, so the scanner fails only once.
                        GameManager.randomForMachine = -1;
                        coll.GetComponent<BoxCollider2D>().enabled = false;
                        coll.gameObject.GetComponent<Image>().sprite = deadMachines[1];
                        hintChequeScanner.gameObject.SetActive(false);
                        chequeServiceGO.gameObject.SetActive(true);
                    }
                    else
                    {
                        chequeScannerFix(coll);
                    }
                }
                else
                {
                    chequeScannerFix(coll);
                }
            }
            else
            {
                chequeScannerFix(coll);
            }
        }
    }

    void chequeScannerFix(Collider2D coll)  {
        if(this.gameObject.name == "ChequeObject")
        {
            this.gameObject.transform.localPosition = new Vector3(-135f, 44, 0);
            // randNum is used as an index into customerAmmount and amountWords, so the value
            // returned here must be within both tables.
            randNum = _ChequeScene.GetInformationForScanner();
            hintChequeScanner.gameObject.SetActive(false);
            StartCoroutine(chequeScanning());
            // Both colliders are turned off so that the scan coroutine starts only once for this
            // cheque.
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Plays the verify sequence: 1.5 s, then three 0.5 s dots, then three 1 s pauses and a final 1
    /// s, about 7 s in all before the panel appears; the coroutine stops if this object is
    /// deactivated first.
    /// </summary>
    IEnumerator chequeScanning()
    {
        
        cheque.gameObject.SetActive(true);
        // Hides this object's own Image while the separate cheque visual is shown; proceedClick
        // turns it back on.
        gameObject.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        verifyingImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        dot1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        dot2.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        dot3.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        verifyingImage.gameObject.SetActive(false);
        dot1.gameObject.SetActive(false); dot2.gameObject.SetActive(false); dot3.gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        verifiedImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        verifiedImage.gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        ScannedInformation();
        scannedChequePanel.gameObject.SetActive(true);
    }

    void ScannedInformation()
    {
        // The customer index comes from the serving order, so the name and account follow the
        // current customer while the amount and words follow randNum, which is a separate index.
        temp = GameManager.customersToServe[GameManager.customerNo];
        // Sets the shared amount that CashDrag later counts down when notes are dragged.
        GameManager.amount = GameManager.customerAmmount[randNum];
        amountInWords.gameObject.GetComponent<Text>().text = GameManager.amountWords[randNum];
        // The "d" format gives today's date in the current culture's short date pattern.
        date.gameObject.GetComponent<Text>().text = DateTime.Now.Date.ToString("d");
        amount.gameObject.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
        name.gameObject.GetComponent<Text>().text = GameManager.customerNames[temp];
        account.gameObject.GetComponent<Text>().text = GameManager.customerAccounts[temp];
    }

    public void proceedClick()
    {
        scannedChequePanel.gameObject.SetActive(false);
        hintOnDrawer.gameObject.SetActive(true);
        drawer.gameObject.GetComponent<Button>().interactable = true;
        cheque.gameObject.SetActive(false);
        gameObject.SetActive(false);
        // The Image is turned back on after the object is deactivated, so the cheque is visible
        // again the next time it is activated.
        gameObject.GetComponent<Image>().enabled = true;
    }
}
