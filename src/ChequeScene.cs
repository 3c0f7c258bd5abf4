/*
 * Runs a cheque-entry minigame. GetInformation fills the cheque with a queued customer's name and
 * account, plus one of six random amounts. The player then retypes the name, the account and the
 * amount digits one key at a time on an on-screen keyboard. Each key is checked against the next
 * expected character, and a wrong key starts a short error flash that locks input until it ends.
 * Enter moves to the next field only once the typed text matches in full, and after the amount it
 * plays a timed verifying popup. The proceed button then clears the screen, hands over the cheque
 * object and enables the drawer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class ChequeScene : MonoBehaviour
{

    public Text customerName, date, cash, accNo, amountInWords;
    /// <summary>
    /// Index into GameManager.customerAmmount and amountWords; Random.Range(0, 6) on ints excludes
    /// 6, so it is 0 to 5.
    /// </summary>
    int randNum;
    public GameObject chequeGiven;
    AudioSource aud;
    public AudioClip[] sounds;
    /// <summary>
    /// Index of the current customer, read from GameManager.customersToServe at
    /// GameManager.customerNo.
    /// </summary>
    int temp;
    string tempName, tempAccount, tempAmount, tempAmountWords;
    /// <summary>
    /// infoCounter selects the field being typed (0 name, 1 account, 2 amount); counter is the
    /// index of the next expected character in that field.
    /// </summary>
    int infoCounter = 0, counter = 0;
    string tempText, wrongInput;

    public GameObject monitorDisplay;
    /// <summary>
    /// Input lock: while true, keyboardButtonsClick ignores keys. It is set during each key check,
    /// held through the error flash, and left on after the amount is accepted until GetInformation
    /// clears it.
    /// </summary>
    bool isCheck;

    /// <summary>
    /// True once the typed text equals the whole current field; Enter only acts while it is set.
    /// </summary>
    bool isEnterBool = false;
    /// <summary>
    /// Remembers that isEnterBool was set when a key arrived, so wrongInputText can restore it
    /// after the error flash.
    /// </summary>
    bool checkBool = false;
    public Button backSpace, enter;
    public GameObject wrongText, promptMsg;

    public GameObject verifyObject, proceedBtn, verifiedImage, verifyingImage, blankImage;

    /// <summary>
    /// Three dots shown one per second by verifyPopupOn; at least three elements are required.
    /// </summary>
    public GameObject[] dots;

    public GameObject hintOnDrawer;

    public GameObject drawer;

    public GameObject particleOnPc;

    void Start()
    {
        aud = GetComponent<AudioSource>();
    }

    public void GetInformation()
    {
        isCheck = false;
        // Sets isCheck false first, which unlocks the keyboard for a new cheque.
        temp = GameManager.customersToServe[GameManager.customerNo];

        promptMsg.gameObject.GetComponent<Image>().enabled = true;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");

        customerName.GetComponent<Text>().text = GameManager.customerNames[temp];
        tempName = customerName.GetComponent<Text>().text;

        // The same randNum is used later by Enter to check the typed amount, so it must not change
        // between here and the amount entry.
        randNum = UnityEngine.Random.Range(0, 6);
        accNo.GetComponent<Text>().text = GameManager.customerAccounts[temp];
        tempAccount = accNo.GetComponent<Text>().text;
        GameManager.amount = GameManager.customerAmmount[randNum];
        // "d" is the current culture's short date pattern, for example 3/14/2025 in en-US.
        date.GetComponent<Text>().text = System.DateTime.Now.Date.ToString("d");
        cash.GetComponent<Text>().text = GameManager.customerAmmount[randNum].ToString();
        tempAmount = cash.GetComponent<Text>().text;
        amountInWords.GetComponent<Text>().text = GameManager.amountWords[randNum];
        tempAmountWords = amountInWords.GetComponent<Text>().text;

    }
    /// <summary>
    /// Also overwrites randNum, which Enter compares the typed amount against.
    /// </summary>
    public int GetInformationForScanner()
    {
        randNum = UnityEngine.Random.Range(0, 6);
        return randNum;
    }

    /// <summary>
    /// sounds[1] is the key click and sounds[0] the error sound; both indices must exist.
    /// </summary>
    public void keyboardButtonsClick(string chr) 
    {
        aud.PlayOneShot(sounds[1]);
        if (!isCheck)
        {
            // A key pressed on a completed field is always rejected below. Stashing the flag in
            // checkBool lets the field count as complete again after the flash.
            if (isEnterBool)
            {
                checkBool = true;
                isEnterBool = false;
            }
            isCheck = true;
            if(infoCounter == 0)
            {
                // When the field is complete, counter still points at its last character (it is
                // not incremented on the final match). An extra key therefore either mismatches or
                // fails the not-yet-full test, and both paths go to the error flash.
                string test_string = tempName.Substring(counter, 1);
                if (test_string == chr)
                {
                    // For example, with tempName "Ann": typing A then n moves counter 0 to 1 to 2,
                    // and the final n makes the text equal "Ann", so isEnterBool is set and
                    // counter stays 2.
                    if (monitorDisplay.gameObject.GetComponent<Text>().text != tempName)
                    {
                        monitorDisplay.gameObject.GetComponent<Text>().text += chr;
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
                    else
                    {
                        // Backspace is disabled so the restore in wrongInputText cannot be
                        // disturbed; isCheck stays true until the coroutine ends.
                        backSpace.enabled = false;
                        StartCoroutine(wrongInputText(chr));
                    }
                }
                else
                {
                    backSpace.enabled = false;
                    StartCoroutine(wrongInputText(chr));

                }
            }
            // These are separate ifs rather than else-ifs, but infoCounter is not changed here, so
            // only one branch runs per key.
            if (infoCounter == 1)
            {
                string test_string = tempAccount.Substring(counter, 1);
                if (test_string == chr)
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
                        backSpace.enabled = false;
                        StartCoroutine(wrongInputText(chr));
                    }
                }
                else
                {
                    backSpace.enabled = false;
                    StartCoroutine(wrongInputText(chr));

                }
            }
            if (infoCounter == 2)
            {
                string test_string = tempAmount.Substring(counter, 1);
                if (test_string == chr)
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
                        // For the amount field Enter is also disabled during the flash;
                        // wrongInputText re-enables both buttons.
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
    /// Saves the current text, shows the wrong character for 0.3 s, then swaps the display for the
    /// error message for 0.5 s. It then restores the saved text and unlocks input.
    /// </summary>
    IEnumerator wrongInputText(string temp) 
    {
        aud.PlayOneShot(sounds[0]);
        wrongInput = monitorDisplay.gameObject.GetComponent<Text>().text;
        monitorDisplay.gameObject.GetComponent<Text>().text += temp;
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
        // Restores the completed-field state that keyboardButtonsClick cleared when the extra key
        // arrived.
        if (checkBool)
        {
            isEnterBool = true;
            checkBool = false;
        }
    }

    /// <summary>
    /// Does nothing while counter is 0. For example, one correct character of an incomplete field
    /// leaves counter at 1, and backspace drops it to 0 and removes it.
    /// </summary>
    public void backSpaceClick() 
    {
        if (counter != 0)
        {
            // On a completed field counter already sits on the last character, so only the flag is
            // cleared. That way the next key is checked against the character just removed.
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
        keyboardButtonsClick(" ");
    }
    /// <summary>
    /// Which branch runs depends on which temp strings are still non-null: each branch nulls its
    /// own string. The next Enter then falls through to the following field, name then account then
    /// amount.
    /// </summary>
    public void Enter() 
    {
        aud.PlayOneShot(sounds[1]);
        if (isEnterBool)
        {                    
            isEnterBool = false;
            if (tempName == GameManager.customerNames[temp])
            {
                monitorDisplay.gameObject.GetComponent<Text>().text = null;
                infoCounter++;
                counter = 0;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-account");
                tempName = null;
            }
            else if (tempAccount == GameManager.customerAccounts[temp].ToString())
            {
                monitorDisplay.gameObject.GetComponent<Text>().text = null;
                infoCounter++;
                counter = 0;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-digits-amount");
                tempAccount = null;
            }
            else if(tempAmount == GameManager.customerAmmount[randNum].ToString())
            {
                promptMsg.gameObject.GetComponent<Image>().enabled = false;
                promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");
                monitorDisplay.gameObject.GetComponent<Text>().text = null;
                // Keeps the keyboard locked after the last field; only GetInformation unlocks it
                // again.
                isCheck = true;
                tempAmount = null;
                infoCounter = 0;
                counter = 0;
                StartCoroutine(verifyPopupOn());
            }
        }
    }
    /// <summary>
    /// Takes about five seconds: the verifying image, three dots one second apart, then the
    /// verified image for one second, and finally the blank image with the proceed button.
    /// </summary>
    IEnumerator verifyPopupOn() 
    {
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
        blankImage.gameObject.SetActive(true);
        proceedBtn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Clears the cheque and input state, shows the particle briefly, and closes the popup. It then
    /// makes the handed-over cheque clickable through its BoxCollider2D and enables the drawer with
    /// its hint.
    /// </summary>
    public void proceedBtnClick() 
    {
        particleOnPc.gameObject.SetActive(true);
        ResetInformation();
        StartCoroutine(deactiveParticle());


        verifyObject.gameObject.SetActive(false);
        proceedBtn.gameObject.SetActive(false);
        chequeGiven.gameObject.SetActive(true);
        chequeGiven.gameObject.GetComponent<BoxCollider2D>().enabled = true;

        drawer.gameObject.GetComponent<Button>().interactable = true;
        hintOnDrawer.gameObject.SetActive(true);

        this.gameObject.SetActive(false);
    }

    IEnumerator deactiveParticle() 
    {
        yield return new WaitForSeconds(0.5f);
        particleOnPc.gameObject.SetActive(false);
    }

    /// <summary>
    /// Does not reset isCheck, so the keyboard stays locked until the next GetInformation call.
    /// </summary>
    public void ResetInformation() 
    {
        blankImage.gameObject.SetActive(false);
        customerName.GetComponent<Text>().text = null;
        accNo.GetComponent<Text>().text = null;
        cash.GetComponent<Text>().text = null;
        amountInWords.GetComponent<Text>().text = null;
        monitorDisplay.gameObject.GetComponent<Text>().text = null;
        promptMsg.gameObject.GetComponent<Image>().enabled = false;
        promptMsg.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("enter-name");
        infoCounter = 0;
        counter = 0;
        tempName = null;
        tempAmount = null;
        tempAccount = null;

    }
}
