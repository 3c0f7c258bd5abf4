using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the bill-copying step: shows one random bill, checks each typed key against the expected
/// field, and after verification hands over to the cash step.
/// </summary>
public class BillScript : MonoBehaviour
{
    //to hold which bill will be active for current customer
    public GameObject[] bills;

    //randnum is to hold the random number for previous and present reading.
    private int randNum;

    //audiosource component to play the sound.
    private AudioSource aud;

    //to hold sound files
    public AudioClip[] sounds;

    //temp variable to hold the customer number j
    private int temp;

    //variables to hold text of electricity bill
    public Text eBillName;
    public Text eBillAccount;
    public Text eBillAmount;
    public Text eBillAmount1;
    public Text eBillPrevious;
    public Text eBillPresent;

    //temporary variables to hold name,account,amount,previous and present values.
    private string tempName;
    private string tempAccount;
    private string tempAmount;
    private string tempPrevious;
    private string tempPresent;
    private string tempAdjustment;

    //variables to hold text of gas bill
    public GameObject gBillName;
    public GameObject gBillAccount;
    public GameObject gBillAmount;
    public GameObject gBillAmount1;
    public GameObject gBillPrevious;
    public GameObject gBillPresent;

    //variables to hold text of telephone bill
    public GameObject tBillName;
    public GameObject tBillAccount;
    public GameObject tBillPayment;
    public GameObject tBillTotal;
    public GameObject tBillPrevious;
    public GameObject tBillPrevious1;
    public GameObject tBillCurrent;
    public GameObject tBillAdjustment;
    private int randomForAdjustment;

    //counter to go the next line in enter button event
    private int infoCounter;

    //counter to show next character in keyboard button events
    private int counter;

    //temporary variable to hold string
    private string tempText;

    //variable used to hold previous input if last input is wrong
    private string wrongInput;

    //ipad screen display text
    public GameObject monitorDisplay;

    /// <summary>
    /// isCheck is true while key input is locked.
    /// </summary>
    bool isCheck;

    //variables to disable and enable buttons
    private bool isEnterBool;
    /// <summary>
    /// checkBool remembers that a field was complete when a wrong key came in, so the wrong-key
    /// flash can restore isEnterBool afterwards.
    /// </summary>
    private bool checkBool;

    //buttons on the suite keyboard
    public Button backSpace;
    public Button enter;

    public GameObject wrongText;

    //empty prompt msg object
    public GameObject promptMsg;

    //verify bill game objects
    public GameObject verifyObject;

    //texts are displayed when random bill is verifying
    public GameObject verifyingImage;
    public GameObject verifiedImage;

    //blank img when new text is shown
    public GameObject blankImage;

    //3dots image
    public GameObject[] dots;

    //btn to proceed towards cash machine and activate respective objects
    public GameObject proceedBtn;

    // hintTowardsDrawer object
    public GameObject hintTowardsDrawer;

    //cash give object that player needs to drag to the act out scene
    public GameObject cashGiven;

    //drawer slide out object
    public GameObject drawer;

    //drag here object to signify dragging cash here
    public GameObject dragHere;

    // hintTowardCashMachine object
    public GameObject hintTowardCashMachine;

    //counting machine object to be dragged into
    public GameObject countingMachine;

    //particle of pc destroy
    public GameObject particlesOnPc;
    public GameObject cashCountingMachine;

    //initialize audio
    private void Start()
    {
        // The AudioSource must be on the same GameObject as this script.
        aud = GetComponent<AudioSource>();
    }

    //to select a random bill to be checked for every client
    public void RandomBill()
    {
        isCheck = false;
        // Random.Range with ints excludes the upper bound, so both indices are 0 to 5.
        // customerAmmount, current, previous and adjustmentAmm need at least 6 entries.
        randomForAdjustment = Random.Range(0, 6);
        randNum = UnityEngine.Random.Range(0, 6);
        // billNo is 0 to 2 and selects electricity, gas or telephone. bills needs at least 3
        // entries in that order.
        GameManager.billNo = UnityEngine.Random.Range(0, 3);
        bills[GameManager.billNo].gameObject.SetActive(true);
        if (GameManager.billNo == 0)
        {
            ElectricBill();

        }
        else if (GameManager.billNo == 1)
        {
            GasBill();
        }
        else if (GameManager.billNo == 2)
        {
            TeleBill();
        }
    }

    //to set the text to the electricity bill textfield
    public void ElectricBill()
    {
        // Name and account are picked by customer, while amount and readings share randNum, so
        // each bill shows a matching amount and reading pair.
        temp = GameManager.customersToServe[GameManager.customerNo];

        promptMsg.gameObject.GetComponent<Image>().enabled = true;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        eBillName.GetComponent<Text>().text = GameManager.customerNames[temp];
        // The expected keys are read back from the displayed text, so the player types exactly
        // what the bill shows. An amount of 1250 is entered as "1", "2", "5", "0".
        tempName = eBillName.GetComponent<Text>().text;

        eBillAccount.GetComponent<Text>().text = GameManager.customerAccounts[temp].ToString();
        tempAccount = eBillAccount.GetComponent<Text>().text;

        // GameManager.amount gets the same value as the bill, before the cash step begins.
        GameManager.amount = GameManager.customerAmmount[randNum];
        eBillAmount.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
        tempAmount = eBillAmount.GetComponent<Text>().text;
        eBillAmount1.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();

        eBillPresent.GetComponent<Text>().text = GameManager.current[randNum].ToString();
        tempPresent = eBillPresent.GetComponent<Text>().text;
        eBillPrevious.gameObject.GetComponent<Text>().text = GameManager.previous[randNum].ToString();
        tempPrevious = eBillPrevious.gameObject.GetComponent<Text>().text;
    }

    //to set the text to the gas bill textfield
    public void GasBill()
    {
        temp = GameManager.customersToServe[GameManager.customerNo];


        promptMsg.gameObject.GetComponent<Image>().enabled = true;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        gBillName.GetComponent<Text>().text = GameManager.customerNames[temp];
        tempName = gBillName.GetComponent<Text>().text;

        gBillAccount.GetComponent<Text>().text = GameManager.customerAccounts[temp].ToString();
        tempAccount = gBillAccount.GetComponent<Text>().text;

        GameManager.amount = GameManager.customerAmmount[randNum];
        gBillAmount.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
        tempAmount = gBillAmount.GetComponent<Text>().text;
        gBillAmount1.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();

        gBillPresent.GetComponent<Text>().text = GameManager.current[randNum].ToString();
        tempPresent = gBillPresent.GetComponent<Text>().text;
        gBillPrevious.gameObject.GetComponent<Text>().text = GameManager.previous[randNum].ToString();
        tempPrevious = gBillPrevious.gameObject.GetComponent<Text>().text;
    }

    //to set the text to the telephone bill textfield
    public void TeleBill()
    {
        temp = GameManager.customersToServe[GameManager.customerNo];

        promptMsg.gameObject.GetComponent<Image>().enabled = true;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        tBillName.GetComponent<Text>().text = GameManager.customerNames[temp];
        tempName = tBillName.GetComponent<Text>().text;

        tBillAccount.GetComponent<Text>().text = GameManager.customerAccounts[temp].ToString();
        tempAccount = tBillAccount.GetComponent<Text>().text;

        GameManager.amount = GameManager.customerAmmount[randNum];
        tBillPayment.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
        tempAmount = tBillPayment.GetComponent<Text>().text;
        tBillTotal.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();

        tBillPrevious.gameObject.GetComponent<Text>().text = GameManager.previous[randNum].ToString();
        tempPrevious = tBillPrevious.gameObject.GetComponent<Text>().text;

        tBillPrevious1.gameObject.GetComponent<Text>().text = GameManager.previous[randNum].ToString();

        tBillCurrent.GetComponent<Text>().text = GameManager.current[randNum].ToString();
        tempPresent = tBillCurrent.GetComponent<Text>().text;

        tBillAdjustment.gameObject.GetComponent<Text>().text = GameManager.adjustmentAmm[randomForAdjustment].ToString();
        tempAdjustment = tBillAdjustment.gameObject.GetComponent<Text>().text;
    }

    // get the random number for billscanner card
    public int GetInformationForBillScanner()
    {
        // This rerolls the shared randNum and billNo without showing a bill. Enter compares amount
        // and readings through randNum, so a call between RandomBill and the last Enter changes
        // which values are expected.
        randNum = UnityEngine.Random.Range(0, 6);
        GameManager.billNo = UnityEngine.Random.Range(0, 3);
        return randNum;
    }

    //to check all the different keyboard input event.
    public void keyboardButtonsClick(string chr)
    {
        // sounds[1] is the key click and sounds[0] is the error sound, so sounds needs at least 2
        // clips.
        aud.PlayOneShot(sounds[1]);
        // isCheck is a lock: while it is true no key is checked. This covers the wrong-key flash
        // and everything after the bill's last field is accepted, until RandomBill clears it.
        if (!isCheck)
        {
            //to check if enter bool is enabled
            if (isEnterBool)
            {
                //set the check bool to true. so it doesnt disable anyone of the card's enter button.
                checkBool = true;
                //disable the enter bool.
                isEnterBool = false;
            }

            // It stays true on a wrong key until wrongInputText finishes, about 0.8 seconds later.
            isCheck = true;

            if (infoCounter == 0)
            {
                // counter is the index of the next expected character and is not advanced past the
                // last one. For a name "Ann" it goes 0, 1, 2 and stays at 2 after the final "n",
                // with isEnterBool set instead.
                string tempTxt = tempName.Substring(counter, 1);

                if (tempTxt == chr)
                {
                    // Once the field is complete, any further key is compared with the last
                    // character and then lands here, so it always shows the wrong-key flash.
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text += chr;
                        isCheck = false;
                        //if full text is not entered.
                        if (monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
                        {
                            counter++;
                        }
                        else
                        {
                            isEnterBool = true;
                        }
                    }
                    // if full text is entered disable enter and backspace button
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
            else if (infoCounter == 1)
            {
                string tempTxt = tempAccount.Substring(counter, 1);

                if (tempTxt == chr)
                {
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAccount)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text += chr;
                        isCheck = false;
                        if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAccount)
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
            else if (infoCounter == 2)
            {
                string tempTxt = tempAmount.Substring(counter, 1);

                if (tempTxt == chr)
                {
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAmount)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text += chr;
                        isCheck = false;
                        if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAmount)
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
            else if (infoCounter == 3)
            {
                string tempTxt = tempPresent.Substring(counter, 1);

                if (tempTxt == chr)
                {
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempPresent)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text += chr;
                        isCheck = false;
                        if (monitorDisplay.gameObject.GetComponent<Text>().text != tempPresent)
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
            else if (infoCounter == 4)
            {
                string tempTxt = tempAdjustment.Substring(counter, 1);

                if (tempTxt == chr)
                {
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAdjustment)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text += chr;
                        isCheck = false;
                        if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAdjustment)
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

    /* this co routine : 
     * 1) tells info is wrong, 
     * 2) regain the text before pressing wrong input
     * 3) reset enter bool
     */
    IEnumerator wrongInputText(string temp)
    {
        aud.PlayOneShot(sounds[0]);
        // This is the text before the wrong key, restored afterwards so the player continues from
        // the last correct character.
        wrongInput = monitorDisplay.gameObject.GetComponent<Text>().text;
        // Inside this coroutine temp is the pressed key, not the customer index field. The wrong
        // key is shown for 0.3 seconds, then the error text for 0.5 seconds.
        monitorDisplay.gameObject.GetComponent<Text>().text += temp;
        yield return new WaitForSeconds(0.3f);
        monitorDisplay.SetActive(false);
        wrongText.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        monitorDisplay.gameObject.GetComponent<Text>().text = wrongInput;
        monitorDisplay.SetActive(true);
        wrongText.SetActive(false);
        // The keyboard lock and both buttons are only released here, after the flash.
        isCheck = false;
        backSpace.enabled = true;
        enter.enabled = true;
        // A wrong key pressed after the field was complete clears isEnterBool, and this puts it
        // back so Enter still works.
        if (checkBool)
        {
            isEnterBool = true;
            checkBool = false;
        }
    }

    public void backSpaceClick()
    {
        // Nothing is removed at counter 0, which is also the case for a one-character field that
        // is already complete.
        if (counter != 0)
        {
            // With the field complete, counter already points at the last character. Removing that
            // character makes it the next expected one, so only the flag is cleared and counter
            // stays put.
            if (isEnterBool)
            {
                isEnterBool = false;
            }
            else
            {
                counter--;
            }
            tempText = monitorDisplay.gameObject.GetComponent<Text>().text;
            tempText = tempText.Remove(tempText.Length - 1);
            monitorDisplay.gameObject.GetComponent<Text>().text = tempText;

        }
    }
    public void spacebarClick()
    {
        // The space is compared with the expected character like any other key. For "Ann Lee",
        // counter goes from 3 to 4 and the next key is checked against "L".
        keyboardButtonsClick(" ");
    }

    public void Enter()
    {
        aud.PlayOneShot(sounds[1]);
        // Enter does nothing until the current field has been typed out in full.
        if (isEnterBool)
        {
            isEnterBool = false;
            // Which field was just finished is found by order: each accepted field's temp string
            // is set to null below, so the next Enter skips it and matches the following branch.
            // Name, account and amount must keep this order because each check reads a value
            // copied from the same source when the bill was filled.
            if (tempName == GameManager.customerNames[temp])
            {

                infoCounter++;
                counter = 0;
                monitorDisplay.gameObject.GetComponent<Text>().text = null;

                //set prompt msg to the next text
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-account");

                tempName = null;


            }
            else if (tempAccount == GameManager.customerAccounts[temp].ToString())
            {

                infoCounter++;
                counter = 0;
                monitorDisplay.gameObject.GetComponent<Text>().text = null;

                //set prompt msg to the next text
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-digits-amount");

                tempAccount = null;

            }
            else if (tempAmount == GameManager.customerAmmount[randNum].ToString())
            {

                infoCounter++;
                counter = 0;
                monitorDisplay.gameObject.GetComponent<Text>().text = null;

                // On the telephone bill, the fourth field still checks tempPresent against
                // current[randNum], under a different prompt.
                if (GameManager.billNo == 2)
                {
                    //set prompt msg to the next text
                    promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("current-balance");
                }
                else
                {
                    //set prompt msg to the next text
                    promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-present-reading");
                }


                tempAmount = null;

            }
            else if (tempPresent == GameManager.current[randNum].ToString())
            {
                monitorDisplay.gameObject.GetComponent<Text>().text = null;

                // Electricity and gas bills end at the present reading. The telephone bill has one
                // more field, the adjustment. The previous reading is shown but never typed.
                if (GameManager.billNo == 0 || GameManager.billNo == 1)
                {
                    isCheck = true;
                    infoCounter = 0;

                    //set prompt msg to the next text
                    promptMsg.gameObject.GetComponent<Image>().enabled = false;
                    promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

                    //start co routine to show verifying info and move to next object
                    StartCoroutine(verifyPopupOn());
                }
                else
                {
                    infoCounter++;
                    //set prompt msg to the next text
                    promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-adjustment");
                }
                counter = 0;
                tempPresent = null;

            }
            else if (tempAdjustment == GameManager.adjustmentAmm[randomForAdjustment].ToString())
            {

                monitorDisplay.gameObject.GetComponent<Text>().text = null;
                //set prompt msg to the next text
                promptMsg.gameObject.GetComponent<Image>().enabled = false;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

                // This locks the keyboard until the next RandomBill. infoCounter and counter
                // return to 0 for the next customer.
                isCheck = true;
                infoCounter = 0;
                counter = 0;
                tempAdjustment = null;

                //start co routine to show verifying info and move to next object
                StartCoroutine(verifyPopupOn());
            }
            else
            {
                // Reached when no pending field matches its source value. Only the display is
                // cleared.
                monitorDisplay.gameObject.GetComponent<Text>().text = null;
            }
        }
    }

    // after verifyinf infromation show the verify screen
    IEnumerator verifyPopupOn()
    {
        // The dots appear one per second. The verified image shows after about 4 seconds, and the
        // proceed button after about 5.
        verifyObject.gameObject.SetActive(true);
        verifyingImage.gameObject.SetActive(true);
        //co routine to show changing dots
        yield return new WaitForSeconds(1);
        dots[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        dots[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        dots[2].gameObject.SetActive(true);
        yield return new WaitForSeconds(1);

        //defaulting the objects states back to previous state
        dots[0].gameObject.SetActive(false);
        dots[1].gameObject.SetActive(false);
        dots[2].gameObject.SetActive(false);
        verifyingImage.gameObject.SetActive(false);
        verifiedImage.gameObject.SetActive(true);

        yield return new WaitForSeconds(1);
        verifiedImage.gameObject.SetActive(false);
        blankImage.gameObject.SetActive(true);
        proceedBtn.gameObject.SetActive(true);
    }

    //on the verify bill screen functionality for the button
    public void proceedBtnClick()
    {

        blankImage.gameObject.SetActive(false);
        particlesOnPc.SetActive(true);

        // All three resets run whatever the bill type. Each one clears the shared monitor, prompt,
        // counters and temp strings, and also empties that bill's own fields.
        ResetElectricityBillInformation();

        ResetGasBillInformation();

        ResetTeleBillInformation();

        if (GameManager.billNo == 0)
        {
            bills[0].gameObject.SetActive(false);
        }
        else if (GameManager.billNo == 1)
        {
            bills[1].gameObject.SetActive(false);
        }
        else if (GameManager.billNo == 2)
        {
            bills[2].gameObject.SetActive(false);
        }

        verifyObject.gameObject.SetActive(false);
        proceedBtn.gameObject.SetActive(false);
        cashGiven.gameObject.SetActive(true);
        
        StartCoroutine(deactiveParticle());

        cashGiven.gameObject.GetComponent<BoxCollider2D>().enabled = true;

        // Without an active counting machine, cash goes through the drawer. Otherwise it is
        // dragged straight to the counting machine.
        if (!cashCountingMachine.gameObject.activeInHierarchy)
        {
            dragHere.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            hintTowardsDrawer.gameObject.SetActive(true);
            drawer.gameObject.GetComponent<Button>().interactable = true;
        }
        else
        {
            countingMachine.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            hintTowardCashMachine.gameObject.SetActive(true);
        }



        particlesOnPc.SetActive(false);
        // Deactivating this object also stops coroutines started on this component. The next
        // customer's bill is picked through RandomBill.
        gameObject.SetActive(false);
        
    }

    IEnumerator deactiveParticle()
    {
        yield return new WaitForSeconds(0.5f);
    }

    //reset the text in the monitor after every client is done
    public void ResetElectricityBillInformation()
    {
        eBillName.GetComponent<Text>().text = null;
        eBillAccount.GetComponent<Text>().text = null;
        eBillAmount.GetComponent<Text>().text = null;
        eBillAmount1.GetComponent<Text>().text = null;
        eBillPresent.GetComponent<Text>().text = null;
        eBillPrevious.gameObject.GetComponent<Text>().text = null;
        monitorDisplay.gameObject.GetComponent<Text>().text = null;

        promptMsg.gameObject.GetComponent<Image>().enabled = false;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        infoCounter = 0;
        counter = 0;
        tempName = null;
        tempAccount = null;
        tempAmount = null;
        tempPresent = null;
        tempAdjustment = null;
    }
    public void ResetGasBillInformation()
    {
        gBillName.GetComponent<Text>().text = null;
        gBillAccount.GetComponent<Text>().text = null;
        gBillAmount.GetComponent<Text>().text = null;
        gBillAmount1.GetComponent<Text>().text = null;
        gBillPresent.GetComponent<Text>().text = null;
        gBillPrevious.gameObject.GetComponent<Text>().text = null;
        monitorDisplay.gameObject.GetComponent<Text>().text = null;

        promptMsg.gameObject.GetComponent<Image>().enabled = false;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        infoCounter = 0;
        counter = 0;
        tempName = null;
        tempAccount = null;
        tempAmount = null;
        tempPresent = null;
        tempAdjustment = null;
    }
    public void ResetTeleBillInformation()
    {
        tBillName.GetComponent<Text>().text = null;
        tBillAccount.GetComponent<Text>().text = null;
        tBillPayment.GetComponent<Text>().text = null;
        tBillTotal.GetComponent<Text>().text = null;
        tBillPrevious.gameObject.GetComponent<Text>().text = null;
        tBillPrevious1.gameObject.GetComponent<Text>().text = null;
        tBillCurrent.GetComponent<Text>().text = null;
        tBillAdjustment.gameObject.GetComponent<Text>().text = null;
        monitorDisplay.gameObject.GetComponent<Text>().text = null;

        promptMsg.gameObject.GetComponent<Image>().enabled = false;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        infoCounter = 0;
        counter = 0;
        tempName = null;
        tempAccount = null;
        tempAmount = null;
        tempPresent = null;
        tempAdjustment = null;
    }
}
