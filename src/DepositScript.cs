/*
 * Runs a typing task in which the player copies the current customer's name, then account number,
 * then deposit amount onto the monitor one character at a time, and then moves on to handling the
 * cash. GetInformation must run first, because it fills the form from GameManager and stores the
 * three strings that each key press is checked against. keyboardButtonsClick, spacebarClick and
 * backSpaceClick edit the monitor text, with infoCounter picking the field and counter the
 * position in it. Enter moves to the next field once the current one is complete. After the
 * amount, a timed verify popup leads to proceedBtnClick, which clears the form and points the
 * player at the drawer or the counting machine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
public class DepositScript : MonoBehaviour
{
    public Text subTotalTxt, totalTxt, custname, date, cash, accNo;
    /// <summary>
    /// Index into GameManager.customerAmmount, drawn fresh in GetInformation and read again by
    /// Enter to check the typed amount.
    /// </summary>
    int randNum;
    AudioSource aud;
    /// <summary>
    /// Index of the current customer in GameManager's name and account tables.
    /// </summary>
    int temp;
    /// <summary>
    /// The strings the player must type. Enter sets each to null once its field is accepted, which
    /// is how it tells which field is active.
    /// </summary>
    string tempName, tempAccount, tempAmount;
    /// <summary>
    /// infoCounter picks the field (0 name, 1 account, 2 amount), and counter is the index of the
    /// next character expected in that field.
    /// </summary>
    int infoCounter = 0, counter = 0;
    /// <summary>
    /// wrongInput keeps the monitor text from before a wrong key so it can be restored after the
    /// flash.
    /// </summary>
    string tempText, wrongInput;
    public GameObject monitorDisplay;
    /// <summary>
    /// isCheck blocks key presses while one is handled or a wrong key is flashing. isEnterBool
    /// marks the field as fully typed, and checkBool holds isEnterBool while a wrong-key flash
    /// runs.
    /// </summary>
    bool  isCheck = false, isEnterBool = false, checkBool;
    public AudioClip[] sounds;
    public Button backSpace, enter;
    public GameObject wrongText, promptMsg, verifyObject, proceedBtn, verifiedImage, verifyingImage, blankImage;
    public GameObject[] dots;
    public GameObject hintTowardsDrawer, dragHere, hintTowardCashMachine;
    public GameObject countingMachine, particlesOnPc, cashCountMachine,cashGiven,drawer;
    void Start()
    {
        aud = GetComponent<AudioSource>();
    }
    public void GetInformation()
    {
        isCheck = false;
        temp = GameManager.customersToServe[GameManager.customerNo];
        promptMsg.gameObject.GetComponent<Image>().enabled = true;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");
        // Range with int bounds excludes the top, so this picks one of the first six amounts,
        // indices 0 to 5.
        randNum = UnityEngine.Random.Range(0, 6);
        custname.GetComponent<Text>().text = GameManager.customerNames[temp];
        tempName = custname.GetComponent<Text>().text;
        accNo.GetComponent<Text>().text=GameManager.customerAccounts[temp].ToString();
        tempAccount = accNo.GetComponent<Text>().text;
       // "d" is the short date pattern of the current culture.
       date.GetComponent<Text>().text = DateTime.Now.Date.ToString("d");
        GameManager.amount = GameManager.customerAmmount[randNum];
          cash.GetComponent<Text>().text = GameManager.amount.ToString();
      tempAmount= cash.GetComponent<Text>().text ;
        subTotalTxt.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
         totalTxt.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
    }
    public void keyboardButtonsClick(string chr)
    {
        // sounds[1] is the key click; sounds[0] is the error sound played by wrongInputText.
        aud.PlayOneShot(sounds[1]);
        if (!isCheck)
        {
            // A key pressed after the field is complete parks the ready state in checkBool, so
            // Enter does nothing during the flash; wrongInputText puts it back.
            if (isEnterBool)
            {
                checkBool = true;
                isEnterBool = false;
            }
            // Locked until the key is judged: a correct character unlocks at once, a wrong one
            // only when wrongInputText ends.
            isCheck = true;
            if (infoCounter == 0)
            {
                // Example for name "Ann": keys A, n, n give "A", "An", "Ann" with counter going 0,
                // 1, 2. On the last key the text matches, so counter stays at 2 and isEnterBool is
                // set instead.
                string tempCharecter = tempName.Substring(counter, 1);
                if (tempCharecter == chr)

                {
                    // Once the field is complete, any further key, even one that matches, is
                    // treated as wrong.
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text = monitorDisplay.gameObject.GetComponent<Text>().text + chr;
                        isCheck = false;
                        if (monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
                        {
                            counter++;
                        }
                        else
                        {
                            isEnterBool = true;
                        }
                    }
                    else {
                        // Enter and backspace are disabled so the text cannot change under the
                        // flash.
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
                // Same checks as the name branch, against the account number string.
                string tempCharecter = tempAccount.Substring(counter, 1);
                if (tempCharecter == chr)

                {
                    if (monitorDisplay.gameObject.GetComponent<Text>().text !=tempAccount) {
                        monitorDisplay.gameObject.GetComponent<Text>().text = monitorDisplay.gameObject.GetComponent<Text>().text + chr;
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
                // Same checks again, against the amount as shown on the form.
                string tempCharecter = tempAmount.Substring(counter, 1);
                if (tempCharecter == chr)

                {
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempAmount) {
                        monitorDisplay.gameObject.GetComponent<Text>().text = monitorDisplay.gameObject.GetComponent<Text>().text + chr;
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
        }
    }
    /// <summary>
    /// Shows the wrong key appended for 0.3 s, then swaps the monitor for the wrong-input message
    /// for 0.5 s. It then restores the saved text and unlocks the keyboard and buttons.
    /// WaitForSeconds runs on scaled time, so this stalls while timeScale is zero.
    /// </summary>
    IEnumerator wrongInputText(string temp)
    {
        aud.PlayOneShot(sounds[0]);
        wrongInput = monitorDisplay.gameObject.GetComponent<Text>().text;
        monitorDisplay.gameObject.GetComponent<Text>().text = monitorDisplay.gameObject.GetComponent<Text>().text + temp;
        yield return new WaitForSeconds(0.3f);
        monitorDisplay.SetActive(false);
        wrongText.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        monitorDisplay.gameObject.GetComponent<Text>().text = wrongInput;
        monitorDisplay.SetActive(true);
        wrongText.SetActive(false);
        isCheck = false;
        backSpace.enabled = true;
        enter.enabled = true;
        if (checkBool)
        {
            isEnterBool = true;
            checkBool = false;
        }
    }
    /// <summary>
    /// Removes the last character. The position is stepped back only when the field was not
    /// complete, because on completion counter was left on the last character. With "Ann" typed,
    /// one press gives "An" with counter still 2, and a second gives "A" with counter 1. Does
    /// nothing while counter is zero.
    /// </summary>
    public void backSpaceClick()
    {
        if (counter != 0)
        {
            if (isEnterBool)
            {
                isEnterBool = false;
            }
            else {
                counter--;
            }
            tempText = monitorDisplay.gameObject.GetComponent<Text>().text;
            tempText = tempText.Remove(tempText.Length - 1);
            monitorDisplay.gameObject.GetComponent<Text>().text = tempText;
        }
    }
    /// <summary>
    /// A space is checked like any other key against the expected text.
    /// </summary>
    public void spacebarClick() {
        keyboardButtonsClick(" ");
    }
    /// <summary>
    /// Accepts the finished field. The three tests run in order, and each passes only while its
    /// stored string is still set. Nulling tempName and then tempAccount therefore makes the same
    /// call step from name to account to amount.
    /// </summary>
    public void Enter() {
        aud.PlayOneShot(sounds[1]);
        if (isEnterBool)
        {
            isEnterBool = false;
            if (tempName == GameManager.customerNames[temp])
            {
                infoCounter++;
                counter = 0;
                monitorDisplay.gameObject.GetComponent<Text>().text = null;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-account");
                // Clearing this makes the name test fail on the next Enter, so the account test is
                // reached.
                tempName = null;
            }
              else  if (tempAccount == GameManager.customerAccounts[temp].ToString())
            {
             
                    infoCounter++;
                    counter = 0;
                    monitorDisplay.gameObject.GetComponent<Text>().text = null;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-digits-amount");
                tempAccount = null;
                              
            }
            else if (tempAmount == GameManager.customerAmmount[randNum].ToString()) {
                promptMsg.gameObject.GetComponent<Image>().enabled = false;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");
                monitorDisplay.gameObject.GetComponent<Text>().text = null;
                // The keyboard stays locked from here until the next GetInformation call clears
                // isCheck.
                isCheck = true;
                infoCounter = 0;
                counter = 0;
                tempAmount = null;
                StartCoroutine(verifyPopupOn());
             
            }
        }
    }
    /// <summary>
    /// Shows "verifying" with three dots appearing one per second, then "verified" for a second,
    /// about five seconds in all, before showing the proceed button.
    /// </summary>
    IEnumerator verifyPopupOn() {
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
        proceedBtn.gameObject.SetActive(true);
        blankImage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Sends the player to the cash step. If the cash counting machine is not active, the drawer
    /// and its drop area are enabled with a hint. Otherwise the drop area is hidden and the
    /// counting machine's collider and hint are turned on. The panel then deactivates itself.
    /// </summary>
    public void proceedBtnClick() {
        particlesOnPc.gameObject.SetActive(true);
        ResetInformation();
        verifyObject.gameObject.SetActive(false);
        proceedBtn.gameObject.SetActive(false);
        cashGiven.gameObject.SetActive(true);
        cashGiven.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        StartCoroutine(deactiveParticle());
        if (!cashCountMachine.gameObject.activeInHierarchy)
        {
            dragHere.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            hintTowardsDrawer.gameObject.SetActive(true);
            drawer.gameObject.GetComponent<Button>().interactable = true;
        }
        else {
            dragHere.gameObject.SetActive(false);
            countingMachine.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            hintTowardCashMachine.gameObject.SetActive(true);
        }
        particlesOnPc.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    IEnumerator deactiveParticle() {
        yield return new WaitForSeconds(0.5f);
    }
    /// <summary>
    /// Clears the form, the prompt and the typing state for the next customer. isCheck is left as
    /// it is, and GetInformation resets it.
    /// </summary>
    public void ResetInformation() {
        blankImage.gameObject.SetActive(false);
        custname.GetComponent<Text>().text = null;
        accNo.GetComponent<Text>().text = null;
        cash.GetComponent<Text>().text=null;
        subTotalTxt.GetComponent<Text>().text = null;
        totalTxt.GetComponent<Text>().text = null;
        monitorDisplay.gameObject.GetComponent<Text>().text = null;
        promptMsg.gameObject.GetComponent<Image>().enabled = false;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");
        infoCounter = 0;
        counter = 0;
        tempName = null;
        tempAccount = null;
        tempAmount = null;

    }
}
