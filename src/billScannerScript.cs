/*
 * Runs the scanning step for a bill dropped onto the bill scanner. On levels 3, 6, 9, 12, 15 and
 * 18, when two GameManager random values match, the scanner breaks instead: it is disabled, its
 * sprite is swapped and a service object is shown. Otherwise the bill is hidden and a timed
 * coroutine plays the scan animation and the verifying and verified images. It then fills in one
 * of three bill views chosen by GameManager.billNo. That step sets GameManager.amount, the balance
 * that is later counted down at the cash drawer. proceedClick closes the bill view, enables the
 * drawer and resets the animation images for the next scan.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class billScannerScript : MonoBehaviour {

	public BillScript _BillScript;

	/// <summary>
	/// Only deadMachines[0] is used. It becomes the scanner's sprite when the scanner breaks.
	/// </summary>
	public Sprite[] deadMachines;
	public GameObject hintBillScanner;
	public GameObject billServiceGO;

	public GameObject billUpper;
	public GameObject billScannerVerifyingImage;
	public GameObject billScannerdot1;
	public GameObject billScannerdot2;
	public GameObject billScannerdot3;
	public GameObject billScannerverifiedImage;
	public GameObject billInput;
	public GameObject hintOnDrawer;
	public GameObject drawer;
	public GameObject[] scanBills;
	/// <summary>
	/// temp indexes the customer name and account arrays. randNum comes from BillScript and indexes
	/// the amount, current and previous arrays.
	/// </summary>
	int temp;
	int randNum;

	public UnityEngine.UI.Text eBillName;
	public UnityEngine.UI.Text eBillAccount;
	public UnityEngine.UI.Text eBillAmount;
	public UnityEngine.UI.Text eBillAmount1;
	public UnityEngine.UI.Text eBillPrevious;
	public UnityEngine.UI.Text eBillPresent;

	public GameObject gBillName;
	public GameObject gBillAccount;
	public GameObject gBillAmount;
	public GameObject gBillAmount1;
	public GameObject gBillPrevious;
	public GameObject gBillPresent;

	public GameObject tBillName;
	public GameObject tBillAccount;
	public GameObject tBillPayment;
	public GameObject tBillTotal;
	public GameObject tBillPrevious;
	public GameObject tBillPrevious1;
	public GameObject tBillCurrent;
	public GameObject tBillAdjustment;
	int randomForAdjustment;


	void Start () 
	{

	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "BillScanner")
		{
			//for machine broke
			if(GameManager.levelNo == 3 || GameManager.levelNo == 6 || GameManager.levelNo == 9 || GameManager.levelNo == 12 || GameManager.levelNo == 15 || GameManager.levelNo == 18)
			{
				// A breakdown needs both the level test and both GameManager values to match.
				// randomForMachine is then set to -1, so the next entry goes to billScannerFix
				// instead of breaking again, as long as that value is not changed.
				if(GameManager.randomForDeadMachine == 3)
				{
					if(GameManager.randomForMachine == 0)
					{
						GameManager.randomForMachine = -1;
						// The scanner's collider is turned off so that no bill can trigger it
						// while billServiceGO is shown.
						coll.GetComponent<BoxCollider2D>().enabled = false;
						coll.gameObject.GetComponent<Image>().sprite = deadMachines[0];
						hintBillScanner.gameObject.SetActive(false);
						billServiceGO.gameObject.SetActive(true);
					}
					else
					{
						billScannerFix(coll);
					}
				}
				else
				{
					billScannerFix(coll);
				}
			}
			else
			{
				billScannerFix(coll);
			}
		}
	}

	void billScannerFix(Collider2D coll)
	{
		// Only the object named BillObject is scanned. Anything else that enters the scanner is
		// ignored.
		if(gameObject.name == "BillObject")
		{
			gameObject.GetComponent<Image>().enabled = false;
			// The bill is moved to a fixed local position inside its parent.
			gameObject.transform.localPosition = new Vector3(-149,57,0);
			
			// billScanning starts before randNum is set. It only uses randNum in
			// ScannedInformation, after about 7 seconds of waits (1.5 + 0.5 × 3 + 1 × 4), so the
			// value is in place by then.
			StartCoroutine(billScanning());
			randNum = _BillScript.GetInformationForBillScanner();
			hintBillScanner.gameObject.SetActive(false);
			// Turning off both colliders stops the same contact from starting a second scan while
			// the first is still playing.
			coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	IEnumerator billScanning()
	{
		// The scaling animation runs alongside this sequence and is not waited for.
		StartCoroutine(billScalingAnim());
		yield return new WaitForSeconds(1.5f);
		billScannerVerifyingImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		billScannerdot1.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		billScannerdot2.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		billScannerdot3.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		billScannerVerifyingImage.gameObject.SetActive(false);
		billScannerdot1.gameObject.SetActive(false);
		billScannerdot2.gameObject.SetActive(false);
		billScannerdot3.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		billScannerverifiedImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		billScannerverifiedImage.gameObject.SetActive(false);
		billInput.gameObject.SetActive(true);
		// The output fill also takes about a second, which matches the 1-second wait before the
		// bill details appear.
		StartCoroutine(billOutAnim());
		yield return new WaitForSeconds(1f);
		ScannedInformation();
	}

	IEnumerator billScalingAnim()
	{
		billUpper.gameObject.SetActive(true);
		// Ten steps of 0.1, spaced 0.1 s apart, drain the fill from 1 to about 0 in about one
		// second. proceedClick sets the fill back to 1.
		for (int i = 0; i < 10; i++)
		{
			billUpper.gameObject.GetComponent<Image>().fillAmount -= 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
	}

	IEnumerator billOutAnim()
	{
		for (int i = 0; i < 10; i++)
		{
			// This mirrors billScalingAnim and raises the fill from the 0 that proceedClick
			// leaves, up to about 1.
			billInput.gameObject.GetComponent<Image>().fillAmount += 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
	}
	void ScannedInformation()
	{
		// billNo 0, 1 and 2 select the electric, gas and telephone views. Any other value shows no
		// view and leaves GameManager.amount unchanged.
		if(GameManager.billNo == 0)
		{
			ElectricBill();
			scanBills[0].gameObject.SetActive(true);
		}
		else if(GameManager.billNo == 1)
		{
			GasBill();
			scanBills[1].gameObject.SetActive(true);
		}
		else if(GameManager.billNo == 2)
		{
			TeleBill();
			scanBills[2].gameObject.SetActive(true);
		}
	}

	public void ElectricBill()
	{
		// The customer's identity comes from customersToServe[customerNo], while the bill figures
		// use randNum. The two are chosen by separate indices.
		temp = GameManager.customersToServe[GameManager.customerNo];
		eBillName.GetComponent<Text>().text = GameManager.customerNames[temp];
		eBillAccount.GetComponent<Text>().text = "" + GameManager.customerAccounts[temp];
		// This sets the balance that the cash drawer counts down to zero.
		GameManager.amount = GameManager.customerAmmount[randNum];
		eBillAmount.GetComponent<Text>().text = "" + GameManager.customerAmmount[randNum];
		eBillAmount1.GetComponent<Text>().text = "" + GameManager.customerAmmount[randNum];
		eBillPresent.GetComponent<Text>().text = "" + GameManager.current[randNum];
		eBillPrevious.gameObject.GetComponent<Text>().text = "" + GameManager.previous[randNum];
	}

	public void GasBill()
	{
		temp = GameManager.customersToServe[GameManager.customerNo];
		gBillName.GetComponent<Text>().text = GameManager.customerNames[temp];
		gBillAccount.GetComponent<Text>().text = "" + GameManager.customerAccounts[temp];
		GameManager.amount = GameManager.customerAmmount[randNum];
		gBillAmount.GetComponent<Text>().text = "" + GameManager.customerAmmount[randNum];
		gBillAmount1.GetComponent<Text>().text = "" + GameManager.customerAmmount[randNum];
		gBillPresent.GetComponent<Text>().text = "" + GameManager.current[randNum];
		gBillPrevious.gameObject.GetComponent<Text>().text = "" + GameManager.previous[randNum];
	}

	public void TeleBill()
	{
		temp = GameManager.customersToServe[GameManager.customerNo];
		tBillName.GetComponent<Text>().text = GameManager.customerNames[temp];
		tBillAccount.GetComponent<Text>().text = "" + GameManager.customerAccounts[temp];
		// The telephone view shows the previous reading twice and adds an adjustment entry.
		GameManager.amount = GameManager.customerAmmount[randNum];
		tBillPayment.GetComponent<Text>().text = "" + GameManager.customerAmmount[randNum];
		tBillTotal.GetComponent<Text>().text = "" + GameManager.customerAmmount[randNum];
		tBillPrevious.gameObject.GetComponent<Text>().text = "" + GameManager.previous[randNum];
		tBillPrevious1.gameObject.GetComponent<Text>().text = "" + GameManager.previous[randNum];
		tBillCurrent.GetComponent<Text>().text = "" + GameManager.current[randNum];
		tBillAdjustment.gameObject.GetComponent<Text>().text = "" + GameManager.adjustmentAmm[randomForAdjustment];
	}

	/// <summary>
	/// Only the view matching the current billNo is hidden, the same one that ScannedInformation
	/// showed.
	/// </summary>
	public void proceedClick()
	{
		if(GameManager.billNo == 0)
		{
			scanBills[0].gameObject.SetActive(false);
		}
		else if(GameManager.billNo == 1)
		{
			scanBills[1].gameObject.SetActive(false);
		}
		else if(GameManager.billNo == 2)
		{
			scanBills[2].gameObject.SetActive(false);
		}

		hintOnDrawer.gameObject.SetActive(true);
		// The drawer can only be used after the bill has been scanned and closed.
		drawer.gameObject.GetComponent<Button>().interactable = true;
		// Both fills go back to their starting values, 0 for the output and 1 for the upper image,
		// so the next scan animates from the same state.
		billInput.gameObject.GetComponent<Image>().fillAmount = 0;
		billInput.gameObject.SetActive(false);
		billUpper.gameObject.SetActive(false);
		billUpper.gameObject.GetComponent<Image>().fillAmount = 1;
		this.gameObject.SetActive(false);
		// The image hidden in billScannerFix is turned back on, so the bill is visible if this
		// object is activated again.
		this.gameObject.GetComponent<Image>().enabled = true;
	}
}
