/*
 * Runs a balance-inquiry minigame on an on-screen keyboard. BalanceInquiry loads the served
 * customer's name and account from GameManager; the player must type the account, press Enter,
 * then type the name, one character at a time. Each key is checked against the next expected
 * character, and a wrong or surplus key flashes an error and locks input briefly. Entering the
 * full name starts a timed verification sequence that shows a random balance and then a proceed
 * button. Proceeding clears the form and either animates a balance slip or, on every third level
 * when GameManager's flag is set, pauses the game with a slip-machine service popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class BalanceScript : MonoBehaviour {

	public Text name;	
	public Text account;		
	public Text date;
	/// <summary>
	/// Index into GameManager.balance, drawn from 0 to 5 per inquiry, so that array needs at least
	/// six entries.
	/// </summary>
	int randNum;

	AudioSource aud;
	/// <summary>
	/// sounds[1] plays on every key and Enter press; sounds[0] plays on a wrong key.
	/// </summary>
	public AudioClip[] sounds;

	/// <summary>
	/// Index of the customer being served; it selects the name, the account and the entry in
	/// customers.
	/// </summary>
	int temp;	
	string tempName;
	string tempAccount;
	/// <summary>
	/// Remembers that isEnterBool was set when a key arrived, so wrongInputText can restore it
	/// after the error flash.
	/// </summary>
	bool checkBool;
	
	/// <summary>
	/// 0 while the account is typed, 1 while the name is typed.
	/// </summary>
	int infoCounter;
	/// <summary>
	/// Index of the next expected character; once the last character is typed it stays on that last
	/// index instead of moving past it.
	/// </summary>
	int counter;

	string tempText;
	string wrongInput;

	public GameObject monitorDisplay;
	/// <summary>
	/// Input lock: while true, keyboard keys are ignored.
	/// </summary>
	bool isCheck;
	/// <summary>
	/// True only when the display holds the complete expected string; Enter acts only then.
	/// </summary>
	bool isEnterBool;

	public Button backSpace;
	public Button enter;

	public GameObject wrongText;
	public GameObject promptMsg;

	public GameObject verifyObject;

	public GameObject proceedBtn;

	public GameObject verifiedImage;
	public GameObject verifyingImage;
	public GameObject blankImage;
	public GameObject transBG;

	/// <summary>
	/// Three dots, switched on one per second during verification.
	/// </summary>
	public GameObject[] dots;

	public GameObject[] customers;

	public GameObject particleOnPc;

	public GameObject recieptMachine;
	public GameObject servicePopupOnSlipMachine;
	public GameObject balancePanel;

	public Sprite[] slipMachine;

	public GameObject balanceSlip;
	public GameObject hintTowardsCustomer;

	public GameObject particleOnSlipMachine;
	// Use this for initialization
	void Start () {
		aud = GetComponent<AudioSource>();
	}


	public void BalanceInquiry()
	{
		isCheck = false;
		// Reads the customer index from GameManager's serving queue; every later lookup in this
		// class uses it.
		temp = GameManager.customersToServe[GameManager.customerNo];

        promptMsg.gameObject.GetComponent<Image>().enabled = true;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-account");

        // Random.Range with int arguments excludes the upper bound, giving 0 to 5.
        randNum = UnityEngine.Random.Range(0, 6);

        name.GetComponent<Text>().text = GameManager.customerNames[temp];		
		tempName = name.GetComponent<Text>().text;
		account.gameObject.GetComponent<Text>().text = GameManager.customerAccounts[temp].ToString();
		tempAccount = account.gameObject.GetComponent<Text>().text;
		date.GetComponent<Text>().text = DateTime.Now.Date.ToString("d");

	}

	public void keyboardButtonsClick (string chr)
	{		
		aud.PlayOneShot(sounds[1]);
		if(isCheck == false)
		{
			// Pressing a key while the field is already complete moves the ready state into
			// checkBool, so the key is always rejected but Enter still works afterwards.
			if(isEnterBool == true)
			{
				checkBool = true;
				isEnterBool = false;
			}
			// Locks input until this key is resolved; only a correct key unlocks it at once.
			isCheck = true;
		
			if(infoCounter == 0)
			{			
				string chrItr = tempAccount.Substring(counter, 1);

				if(chrItr == chr)
				{
					// A key that matches but arrives after the full string is typed is still
					// treated as wrong.
					if(monitorDisplay.gameObject.GetComponent<Text>().text != tempAccount)
					{
						monitorDisplay.gameObject.GetComponent<Text>().text += chr;
						
						isCheck = false;
						if(monitorDisplay.gameObject.GetComponent<Text>().text != tempAccount)
						{
							counter++;
						}
						else
						{
							isEnterBool = true;
						}
					}
					else
					{
						enter.enabled = false;
						backSpace.enabled = false;
						StartCoroutine(wrongInputText(chr));
					}
				}
				else
				{
					enter.enabled = false;
					backSpace.enabled = false;
					StartCoroutine(wrongInputText(chr));
				}
			}
			else if(infoCounter == 1)
			{
				string chrItr = tempName.Substring(counter, 1);
				if(chrItr == chr)
				{
					if(monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
					{
						monitorDisplay.gameObject.GetComponent<Text>().text += chr;
						
						isCheck = false;
						if(monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
						{
							counter++;
						}
						else
						{
							isEnterBool = true;
						}
					}
					else
					{
						enter.enabled = false;
						backSpace.enabled = false;
						StartCoroutine(wrongInputText(chr));
					}
				}
				else
				{
					enter.enabled = false;
					backSpace.enabled = false;
					StartCoroutine(wrongInputText(chr));
				}
			}
		}
	}

	/// <summary>
	/// Shows the rejected character for 0.3 s, then an error message for 0.5 s, then restores the
	/// prior text and unlocks input. Example: with "12" shown and "5" pressed, "125" appears
	/// briefly, then "12" returns.
	/// </summary>
	IEnumerator wrongInputText(string temp)
	{
		aud.PlayOneShot(sounds[0]);
		wrongInput = monitorDisplay.gameObject.GetComponent<Text>().text;
		monitorDisplay.gameObject.GetComponent<Text>().text += temp;
		yield return new WaitForSeconds(0.3f);
		monitorDisplay.SetActive(false);
		wrongText.SetActive(true);
		yield return new WaitForSeconds(.5f);
		
		monitorDisplay.gameObject.GetComponent<Text>().text = wrongInput ;
		monitorDisplay.SetActive(true);
		wrongText.SetActive(false);
		isCheck = false;
		backSpace.enabled = true;
		enter.enabled = true;
		
		if(checkBool == true)
		{
			isEnterBool = true;
			checkBool = false;
		}
	}

	public void backSpaceClick()
	{
		// Example: account "123" fully typed leaves counter 2 and isEnterBool true. Backspace
		// clears the flag without decrementing, so the display becomes "12" and the next expected
		// character is still index 2, '3'.
		if(counter != 0)
		{
			if(isEnterBool == true)
			{
				isEnterBool = false;
			}
			else
			{
				counter--;
			}
			tempText = monitorDisplay.gameObject.GetComponent<Text>().text;
			tempText = tempText.Remove(tempText.Length-1);
			monitorDisplay.gameObject.GetComponent<Text>().text = tempText; 
		}
	}

	public void spacebarClick()
	{
		// A space is checked like any other key against the expected character.
		keyboardButtonsClick(" ");
	}

	public void Enter()
	{
		aud.PlayOneShot(sounds[1]);
		if(isEnterBool == true)
		{
			isEnterBool = false;
			
			// During the account phase tempAccount still holds the account, so this branch runs;
			// nulling it below makes the next Enter fall through to the name check.
			if(tempAccount == GameManager.customerAccounts[temp])
			{
				infoCounter++;
				counter = 0;
				monitorDisplay.gameObject.GetComponent<Text>().text = null;
				promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");
				tempAccount = null;
				
			}
			else if(tempName == GameManager.customerNames[temp].ToString()) {
				promptMsg.gameObject.GetComponent<Image>().enabled = false;
				promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-account");
				
				// Keeps the keyboard locked for the whole verification sequence.
				isCheck = true;
				infoCounter = 0;
				counter = 0;

				monitorDisplay.gameObject.GetComponent<Text>().text = null;
				tempName = null;

				StartCoroutine (verifyPopupOn());
				
			}
		}
	}

	/// <summary>
	/// About 8.5 s in all: 1.5 s delay, four seconds of verifying with dots, one second of
	/// verified, then the balance shown for two seconds before the proceed button appears.
	/// </summary>
	IEnumerator verifyPopupOn()
	{
		yield return new WaitForSeconds(1.5f);
		verifyObject.gameObject.SetActive(true);
		verifyingImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		dots[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		dots[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		dots[2].gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		dots[0].gameObject.SetActive(false);
		dots[1].gameObject.SetActive(false);
		dots[2].gameObject.SetActive(false);
		verifyingImage.gameObject.SetActive(false);
		verifiedImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		verifiedImage.gameObject.SetActive(false);
		verifyObject.gameObject.SetActive(false);
		blankImage.gameObject.SetActive(true);
		monitorDisplay.gameObject.GetComponent<Text>().text = "Balance is "+ GameManager.balance[randNum].ToString();
		transBG.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		monitorDisplay.gameObject.GetComponent<Text>().text = null;
		proceedBtn.gameObject.SetActive(true);
	}

	public void proceedBtnClick()
	{
		if(GameManager.levelNo % 3 == 0)
		{
			if(GameManager.randomForMachine == 1)
			{
				// Setting the flag to -1 makes the breakdown happen only once until it is set to 1
				// again.
				GameManager.randomForMachine = -1;
				balancePanel.gameObject.SetActive(false);
				recieptMachine.gameObject.GetComponent<Image>().sprite = slipMachine[0];
				// Pausing also stops balanceSlipAnimContinue below from starting the slip
				// animation.
				Time.timeScale = 0;
				servicePopupOnSlipMachine.gameObject.SetActive(true);
				// The counter is left as after any proceed; the slip is printed by the repair
				// (Drawer.FixSlipScannerByCoins).
				balanceSlipAnimContinue();
			}
			else
			{
				balanceSlipAnimContinue();
			}
			
		}
		else
		{
			balanceSlipAnimContinue();
		}
		
	}

	public void balanceSlipAnimContinue()
	{
		ResetINformation();
		proceedBtn.gameObject.SetActive(false);
		customers[temp].gameObject.GetComponent<BoxCollider2D>().enabled = true;
		balancePanel.gameObject.SetActive(false);
		// WaitForSeconds runs on scaled time, so the animation would stall while the game is
		// paused.
		if(Time.timeScale != 0)
		{
			StartCoroutine (balanceSlipAnim());
		}
	}

	/// <summary>
	/// Returns the form to the account phase with empty fields, ready for the next BalanceInquiry.
	/// </summary>
	public void ResetINformation() {
		monitorDisplay.gameObject.GetComponent<Text>().text = null;
		name.text = null;
		account.gameObject.GetComponent<Text>().text = null;
		monitorDisplay.gameObject.GetComponent<Text>().text = null;
		promptMsg.gameObject.GetComponent<Image>().enabled = false;
		promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-account");
		infoCounter = 0;
		counter = 0;
		tempAccount = null;
		tempName = null;
	}

	IEnumerator balanceSlipAnim()
	{
		transBG.gameObject.SetActive(false);
		balanceSlip.gameObject.SetActive(true);
		int i = 0;
		// Ten steps of 0.1 every 0.09 s fill the slip from empty in about 0.9 s.
		while(i < 10)
		{
			balanceSlip.gameObject.GetComponent<Image>().fillAmount += 0.1f;
			yield return new WaitForSeconds(0.09f);
			i++;
		}
		


		particleOnPc.gameObject.SetActive(true);
		// The slip's collider is enabled only once the slip is fully drawn.
		balanceSlip.gameObject.GetComponent<BoxCollider2D>().enabled = true;
		hintTowardsCustomer.gameObject.SetActive(true);
		particleOnSlipMachine.gameObject.SetActive(false);
		blankImage.gameObject.SetActive(false);
	}
}
