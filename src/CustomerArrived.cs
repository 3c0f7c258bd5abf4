/*
 * Runs the queue of customers at a bank counter for one level. It brings each entry of
 * GameManager.customersToServe to the counter, drains that customer's patience bar once a second,
 * and shows the objects for each of their tasks in turn. ArriveAtCounter starts both the Task
 * coroutine and the repeating CustomerDuration timer. Checking moves on to the next task or
 * customer when a task is reported done, and CheckIfCustomerNotDone does the same when patience
 * runs out. After the last customer, both paths clear the static GameManager lists and call
 * Gameplay.LevelCompleted. The shared progress lives in GameManager statics (customerNo,
 * customerIndividualTask, slipNo, amount), which other scripts read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerArrived : MonoBehaviour
{
    /// <summary>
    /// Slot in customersAtCounter of the customer now being served; it is re-read from
    /// customersToServe on every timer tick and in Checking.
    /// </summary>
    private int customerIndex;
    private GameManager _gameManage;
    private Gameplay _gameplay;
    public AudioClip[] sounds;
    AudioSource aud;
    ChequeDrawer _ChequeDrawer;

    /// <summary>
    /// Position in customersToServe, and in GameManager.individualTasks, of the customer now at the
    /// counter. It is reset to 0 together with GameManager.customerNo when the level ends.
    /// </summary>
    int NoOfcustomersIn;
    /// <summary>
    /// One object per customer character; customersToServe holds indices into this array.
    /// AllTaskDisable addresses slots 0 to 5, so at least six entries are needed.
    /// </summary>
    public GameObject[] customersAtCounter;

    /// <summary>
    /// Latest fill amount of the current customer's patience bar, from 0 to 1. Checking hands it to
    /// Gameplay as the score for a finished task.
    /// </summary>
    float health;
    public GameObject fixitBtn1, fixitBtn2, fixitBtn3, fixitBtn4, fixitBtn5, fixChequePopup, fixCashPopup, fixBillPopup, fixSlipPopup;
    public Sprite[] goodMachines;
    public GameObject chequeScanner, cashCountingMachine, billScanner;
    /// <summary>
    /// Working copy of the PlayerPrefs "CoinsEarned" value while a repair is paid for.
    /// </summary>
    int coins;
    public GameObject[] tasksGiven;
    public GameObject[] drawerPanels, slips, verify, proceed, hints, panels, objectsByCustomer, scannedObject;
    public ChequeScene _ChequeScene;
    public BillScript _BillScript;
    public BalanceScript _BalanceScript;
    public DepositScript _DepositScript;
    public GameObject amountWithdraw;
    public GameObject computer, billInput, service;
    public GameObject fixComputerPopUp, serviceObject, prefParent, chequeObject, cashObject, billObject, balanceObject, hintOnObject, particles, hintTowardsChequeScanner, hintTowardsBillScanner, levelCompletePanel;
    public Text coinsText;
    public GameObject particlesOnLevelComplete, particlesOnLevelComplete2, particlesOnLevelComplete3;

    // Use this for initialization
    void Start()
    {
        _gameManage = FindObjectOfType<GameManager>();
        _gameplay = FindObjectOfType<Gameplay>();
        // The coroutine runs at once up to its first yield and plays no sound before it, so aud is
        // assigned before Task's first PlayOneShot.
        StartCoroutine(ArriveAtCounter());
        aud = GetComponent<AudioSource>();
    }

    IEnumerator ArriveAtCounter()
    {
        // Does nothing once every listed customer has arrived. With an empty list, Count - 1 is
        // -1, so no customer is shown.
        if (NoOfcustomersIn <= GameManager.customersToServe.Count - 1)
        {
            // The alpha drops to 0 instantly before the object is activated, so the customer fades
            // in instead of popping in. The one-second wait also lets a leaving customer start
            // moving first.
            customersAtCounter[GameManager.customersToServe[NoOfcustomersIn]].GetComponent<Image>().CrossFadeAlpha(0, 0, true);
            yield return new WaitForSeconds(1f);
            customersAtCounter[GameManager.customersToServe[NoOfcustomersIn]].gameObject.SetActive(true);
            // Slides to local position (-18, 12) over 1 second while the alpha rises to full over
            // 0.7 seconds.
            iTween.MoveTo(customersAtCounter[GameManager.customersToServe[NoOfcustomersIn]].gameObject, iTween.Hash("position", new Vector3(-18f, 12f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            customersAtCounter[GameManager.customersToServe[NoOfcustomersIn]].GetComponent<Image>().CrossFadeAlpha(1f, 0.7f, true);
            // Tasks and the patience timer start right away, not after the slide, so patience
            // already drains during the walk-in.
            StartCoroutine(Task());
            StartCustomerDuration();
        }
    }

    public void StartCustomerDuration()
    {
        // The first tick comes after 0.1 seconds, then one every second until the timer is
        // cancelled.
        InvokeRepeating("CustomerDuration", 0.1f, 1f);
    }
    public void CancelCustomerDuration()
    {
        CancelInvoke("CustomerDuration");
    }
    void CustomerDuration()
    {
        // Child 1 of the customer object is the patience bar Image; its fillAmount is the patience
        // left.
        customerIndex = GameManager.customersToServe[NoOfcustomersIn];
        // Mood thresholds are 0.7 and above for Smile, 0.5 for Normal and 0.3 for Angry. Below 0.3
        // no trigger is set, so the last mood stays. The trigger is set again on every tick.
        if (customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.7f)
        {
            customersAtCounter[customerIndex].GetComponent<Animator>().SetTrigger("Smile");
        }
        else if (customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.5f)
        {
            customersAtCounter[customerIndex].GetComponent<Animator>().SetTrigger("Normal");
        }
        else if (customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.3f)
        {
            customersAtCounter[customerIndex].GetComponent<Animator>().SetTrigger("Angry");
        }

        // While GameManager.PauseGamePlay is set, the tick still runs but the bar does not drain.
        if (customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount > 0 && !GameManager.PauseGamePlay)
        {
            // Drains 1 / timeArray[levelNo] per second, so a full bar lasts about that many
            // seconds. For example, 60 gives about 0.0167 per tick.
            customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount -= 1f / GameManager.timeArray[GameManager.levelNo];
            // A bar at 0.05 or less counts as empty. With 60 seconds this is reached after about
            // 57 ticks.
            if (customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount <= 0.05f)
            {
                CancelInvoke("CustomerDuration");
                // The bar is zeroed and tinted green. The customer then leaves through
                // CheckIfCustomerNotDone without TaskComplete or AverageHealth being called.
                customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().color = Color.green;
                customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount = 0;
                CheckIfCustomerNotDone();
            }
        }
        // Read after the drain, so health is the value Checking reports for this second.
        health = customersAtCounter[customerIndex].transform.GetChild(1).GetComponent<Image>().fillAmount;
    }

    /// <summary>
    /// Each fix…Click handler opens its repair popup and hides only the button's Image; the object
    /// stays active. The matching …ByCoins method turns the Image back on and deactivates the
    /// button.
    /// </summary>
    public void fixComputerClick()
    {
        fixComputerPopUp.gameObject.SetActive(true);
        fixitBtn1.gameObject.GetComponent<Image>().enabled = false;
    }
    public void fixChequeClick()
    {
        fixChequePopup.gameObject.SetActive(true);
        fixitBtn2.gameObject.GetComponent<Image>().enabled = false;
    }
    public void fixCashClick()
    {
        fixCashPopup.gameObject.SetActive(true);
        fixitBtn3.gameObject.GetComponent<Image>().enabled = false;
    }
    public void fixBillClick()
    {
        fixBillPopup.gameObject.SetActive(true);
        fixitBtn4.gameObject.GetComponent<Image>().enabled = false;
    }
    public void fixSlipClick()
    {
        fixSlipPopup.gameObject.SetActive(true);
        fixitBtn5.gameObject.GetComponent<Image>().enabled = false;
    }
    public void FixComputerByCoins()
    {
        // A repair costs 40 coins from PlayerPrefs "CoinsEarned". For example, 100 becomes 60,
        // which is shown and saved. With fewer than 40 nothing happens and the popup stays open.
        if (PlayerPrefs.GetInt("CoinsEarned") >= 40)
        {
            coins = PlayerPrefs.GetInt("CoinsEarned");
            coins -= 40;
            coinsText.text = coins.ToString();
            PlayerPrefs.SetInt("CoinsEarned", coins);
            // Re-enabling the collider makes the machine clickable again. goodMachines is indexed
            // 0 for the computer, 1 for the cheque scanner, 2 for the cash machine and 3 for the
            // bill scanner.
            computer.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            fixComputerPopUp.gameObject.SetActive(false);
            fixitBtn1.gameObject.SetActive(false);
            fixitBtn1.gameObject.GetComponent<Image>().enabled = true;
            computer.gameObject.GetComponent<Image>().sprite = goodMachines[0];
            // Restarts Task for the current customerNo and customerIndividualTask, so that task's
            // objects, hints and sound are shown again.
            StartCoroutine(Task());
        }
        else
        {

        }
    }
    public void FixChequeSannerByCoins()
    {
        if (PlayerPrefs.GetInt("CoinsEarned") >= 40)
        {
            coins = PlayerPrefs.GetInt("CoinsEarned");
            coins -= 40;
            coinsText.text = coins.ToString();
            PlayerPrefs.SetInt("CoinsEarned", coins);
            chequeScanner.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            fixChequePopup.gameObject.SetActive(false);
            fixitBtn2.gameObject.SetActive(false);
            fixitBtn2.gameObject.GetComponent<Image>().enabled = true;
            chequeScanner.gameObject.GetComponent<Image>().sprite = goodMachines[1];
            StartCoroutine(Task());
        }
        else
        {

        }
    }
    /// <summary>
    /// Same payment and restore steps as the computer repair, applied to the cash counting machine
    /// with goodMachines[2].
    /// </summary>
    public void FixCachCountingMachineByCoins()
    {
        if (PlayerPrefs.GetInt("CoinsEarned") >= 40)
        {
            coins = PlayerPrefs.GetInt("CoinsEarned");
            coins -= 40;
            coinsText.text = coins.ToString();
            PlayerPrefs.SetInt("CoinsEarned", coins);
            cashCountingMachine.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            fixCashPopup.gameObject.SetActive(false);
            fixitBtn3.gameObject.SetActive(false);
            fixitBtn3.gameObject.GetComponent<Image>().enabled = true;
            cashCountingMachine.gameObject.GetComponent<Image>().sprite = goodMachines[2];
            StartCoroutine(Task());
        }
        else
        {

        }
    }
    public void FixBillScannerByCoins()
    {
        if (PlayerPrefs.GetInt("CoinsEarned") >= 40)
        {
            coins = PlayerPrefs.GetInt("CoinsEarned");
            coins -= 40;
            coinsText.text = coins.ToString();
            PlayerPrefs.SetInt("CoinsEarned", coins);
            billScanner.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            fixBillPopup.gameObject.SetActive(false);
            fixitBtn4.gameObject.SetActive(false);
            fixitBtn4.gameObject.GetComponent<Image>().enabled = true;
            billScanner.gameObject.GetComponent<Image>().sprite = goodMachines[3];
            StartCoroutine(Task());
        }
        else
        {

        }
    }

    /// <summary>
    /// Called only when the patience bar empties, after the timer is cancelled, so no later tick
    /// reads the lists this method may clear. The last customer ends the level; any other hands off
    /// to NextCustomerArrived.
    /// </summary>
    void CheckIfCustomerNotDone()
    {
        if (GameManager.customersToServe.Count - 1 == NoOfcustomersIn)
        {
            int CustomerIndex = GameManager.customersToServe[NoOfcustomersIn];
            customersAtCounter[CustomerIndex].gameObject.GetComponent<BoxCollider2D>().enabled = true;
            // The customer walks off to local (750, -112) over 1.5 seconds.
            iTween.MoveTo(customersAtCounter[CustomerIndex].gameObject, iTween.Hash("position", new Vector3(750f, -112f, 0), "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            AllTaskDisable();
            GameManager.customerIndividualTask = 0;
            GameManager.customerNo = 0;
            NoOfcustomersIn = 0;
            GameManager.individualTasks.Clear();
            GameManager.customersToServe.Clear();
            GameManager.AllCustomersTasks.Clear();
            // LevelCompleted is called only after the shared lists and counters have been cleared.
            _gameplay.LevelCompleted();
        }
        else
        {
            StartCoroutine(NextCustomerArrived());
        }

    }
    /// <summary>
    /// Resets the task UI and advances customerNo at once. It then waits 0.5 seconds and sends off
    /// the customer at NoOfcustomersIn before incrementing it, so the leaving customer is the one
    /// whose patience ran out. ArriveAtCounter waits another second before showing the next one.
    /// </summary>
    IEnumerator NextCustomerArrived()
    {
        AllTaskDisable();
        GameManager.customerIndividualTask = 0;
        GameManager.customerNo++;
        yield return new WaitForSeconds(0.5f);
        int customerIndex = GameManager.customersToServe[NoOfcustomersIn];
        customersAtCounter[customerIndex].gameObject.GetComponent<BoxCollider2D>().enabled = true;
        iTween.MoveTo(customersAtCounter[customerIndex].gameObject, iTween.Hash("position", new Vector3(750f, -112f, 0f), "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        NoOfcustomersIn++;
        StartCoroutine(ArriveAtCounter());
    }
    /// <summary>
    /// Hides every per-task element, resets the data in the cheque, bill, balance and deposit
    /// scripts, and zeroes GameManager.amount. The fixed indices need panels with at least 4
    /// entries, tasksGiven 3, drawerPanels, slips, verify and proceed 3 each, hints 9, and
    /// objectsByCustomer and scannedObject 4 each.
    /// </summary>
    void AllTaskDisable()
    {
        panels[0].gameObject.SetActive(false);
        panels[1].gameObject.SetActive(false);
        panels[2].gameObject.SetActive(false);
        panels[3].gameObject.SetActive(false);
        // Moves the task cards back to their start positions: (-113, 60) for the first two and
        // (-118, 66) for the third.
        tasksGiven[0].gameObject.transform.localPosition = new Vector3(-113f, 60f, 0);
        tasksGiven[0].gameObject.SetActive(false);
        tasksGiven[1].gameObject.transform.localPosition = new Vector3(-113f, 60f, 0);
        tasksGiven[1].gameObject.SetActive(false);
        tasksGiven[2].gameObject.transform.localPosition = new Vector3(-118, 66, 0);
        tasksGiven[2].gameObject.SetActive(false);
        chequeObject.gameObject.SetActive(false);
        cashObject.gameObject.SetActive(false);
        billObject.gameObject.SetActive(false);
        balanceObject.gameObject.SetActive(false);
        hintOnObject.gameObject.SetActive(false);
        _ChequeScene.ResetInformation();
        _BillScript.ResetElectricityBillInformation();
        _BillScript.ResetGasBillInformation();
        _BillScript.ResetTeleBillInformation();
        _BalanceScript.ResetINformation();
        _DepositScript.ResetInformation();
        drawerPanels[0].gameObject.SetActive(false);
        drawerPanels[1].gameObject.SetActive(false);
        drawerPanels[2].gameObject.SetActive(false);
        GameManager.amount = 0;
        slips[0].gameObject.SetActive(false);
        slips[1].gameObject.SetActive(false);
        slips[2].gameObject.SetActive(false);
        amountWithdraw.gameObject.SetActive(false);
        verify[0].gameObject.SetActive(false);
        verify[1].gameObject.SetActive(false);
        verify[2].gameObject.SetActive(false);
        proceed[0].gameObject.SetActive(false);
        proceed[1].gameObject.SetActive(false);
        proceed[2].gameObject.SetActive(false);
        customersAtCounter[0].gameObject.GetComponent<BoxCollider2D>().enabled = false;
        customersAtCounter[1].gameObject.GetComponent<BoxCollider2D>().enabled = false;
        customersAtCounter[2].gameObject.GetComponent<BoxCollider2D>().enabled = false;
        customersAtCounter[3].gameObject.GetComponent<BoxCollider2D>().enabled = false;
        customersAtCounter[4].gameObject.GetComponent<BoxCollider2D>().enabled = false;
        customersAtCounter[5].gameObject.GetComponent<BoxCollider2D>().enabled = false;
        // The computer is made clickable again because Task's bill and cheque branches turn its
        // collider off while a scanner is in use.
        computer.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        hints[0].gameObject.SetActive(false);
        hints[1].gameObject.SetActive(false);
        hints[2].gameObject.SetActive(false);
        hints[3].gameObject.SetActive(false);
        hints[4].gameObject.SetActive(false);
        hints[5].gameObject.SetActive(false);
        hints[6].gameObject.SetActive(false);
        hints[7].gameObject.SetActive(false);
        hints[8].gameObject.SetActive(false);
        billInput.gameObject.SetActive(false);
        serviceObject.gameObject.SetActive(false);
        fixitBtn1.SetActive(false);
        fixitBtn2.SetActive(false);
        fixitBtn3.SetActive(false);
        fixitBtn4.SetActive(false);
        fixitBtn5.SetActive(false);
        fixChequePopup.SetActive(false);
        fixCashPopup.SetActive(false);
        fixComputerPopUp.SetActive(false);
        fixBillPopup.SetActive(false);
        fixSlipPopup.SetActive(false);
        objectsByCustomer[0].gameObject.SetActive(false);
        objectsByCustomer[1].gameObject.SetActive(false);
        objectsByCustomer[2].gameObject.SetActive(false);
        objectsByCustomer[3].gameObject.SetActive(false);
        scannedObject[0].gameObject.SetActive(false);
        scannedObject[1].gameObject.SetActive(false);
        scannedObject[2].gameObject.SetActive(false);
        scannedObject[3].gameObject.SetActive(false);
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and every spawned child under prefParent is reached.
        for (int i = 0; i < prefParent.transform.childCount; i++)
        {
            Destroy(prefParent.transform.GetChild(i).transform.gameObject);
        }
    }
    /// <summary>
    /// Reads the task code AllCustomersTasks[customerNo][customerIndividualTask] and shows its
    /// object: 3 is cash with slipNo 0, 2 is bill with slipNo 1, 0 is balance with slipNo 2, and 1
    /// is cheque. Any other code shows nothing. Each branch plays sounds[0] and hides particles 2
    /// seconds later.
    /// </summary>
    IEnumerator Task()
    {
        if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 3)
        {
            yield return new WaitForSeconds(0.8f);
            hintOnObject.gameObject.SetActive(true);
            cashObject.gameObject.SetActive(true);
            cashObject.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            GameManager.slipNo = 0;
            aud.PlayOneShot(sounds[0]);
            yield return new WaitForSeconds(2f);
            particles.gameObject.SetActive(false);
        }
        else if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 2)
        {
            // The bill object appears before the 0.8-second wait, as the cheque does; cash and
            // balance appear after it.
            billObject.gameObject.SetActive(true);
            billObject.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            GameManager.slipNo = 1;
            yield return new WaitForSeconds(0.8f);
            // Without an active bill scanner, the hint points at the object itself. Otherwise the
            // hint points at the scanner and the computer is blocked until AllTaskDisable turns it
            // back on.
            if (!billScanner.gameObject.activeInHierarchy)
            {
                hintOnObject.gameObject.SetActive(true);
            }
            else
            {
                hintTowardsBillScanner.gameObject.SetActive(true);
                billScanner.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                computer.gameObject.GetComponent<BoxCollider2D>().enabled = false;

            }
            aud.PlayOneShot(sounds[0]);
            yield return new WaitForSeconds(2f);
            particles.gameObject.SetActive(false);
        }
        else if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 0)
        {
            yield return new WaitForSeconds(0.8f);
            hintOnObject.gameObject.SetActive(true);
            balanceObject.gameObject.SetActive(true);
            balanceObject.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            GameManager.slipNo = 2;
            aud.PlayOneShot(sounds[0]);
            yield return new WaitForSeconds(2f);
            particles.gameObject.SetActive(false);
        }
        else if (GameManager.AllCustomersTasks[GameManager.customerNo][GameManager.customerIndividualTask] == 1)
        {
            // The cheque branch leaves GameManager.slipNo at whatever value it held before.
            chequeObject.gameObject.SetActive(true);
            chequeObject.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            yield return new WaitForSeconds(0.8f);
            if (!chequeScanner.gameObject.activeInHierarchy)
            {
                hintOnObject.gameObject.SetActive(true);
            }
            else
            {
                chequeScanner.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                computer.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                hintTowardsChequeScanner.gameObject.SetActive(true);
            }
            aud.PlayOneShot(sounds[0]);
            yield return new WaitForSeconds(2f);
            particles.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called when the current task is done. individualTasks[NoOfcustomersIn] holds the index of
    /// the customer's last task. For example, with 2, the calls at task 0 and task 1 just advance
    /// to the next task, and the call at task 2 finishes the customer.
    /// </summary>
    public void Checking()
    {
        if (GameManager.individualTasks[NoOfcustomersIn] == GameManager.customerIndividualTask)
        {
            if (GameManager.customersToServe.Count - 1 == NoOfcustomersIn)
            {
                // For the final customer, the score calls and LevelCompleted run before the
                // counters and static lists are cleared.
                _gameplay.CustomerServed();
                CancelInvoke("CustomerDuration");
                _gameplay.TaskComplete(health);
                _gameplay.AverageHealth(health);
                _gameplay.LevelCompleted();
                GameManager.customerIndividualTask = 0;
                GameManager.customerNo = 0;
                NoOfcustomersIn = 0;
                GameManager.individualTasks.Clear();
                GameManager.customersToServe.Clear();
                GameManager.AllCustomersTasks.Clear();
                // Every customer slot is deactivated and parked at local (12, 56), ready for the
                // next level.
                for (int i = 0; i < customersAtCounter.Length; i++)
                {
                    customersAtCounter[i].gameObject.SetActive(false);
                    customersAtCounter[i].gameObject.transform.localPosition = new Vector3(12, 56, 0);
                }
                // Hides the three level-complete particle objects at 0, 2 and 4 seconds.
                StartCoroutine(DeactiveParticles());
            }
            else
            {
                // For a customer who is not the last, the timer stops and the customer is scored.
                // The customer leaves smiling to local (706, -19) over 1 second, and customerNo
                // and NoOfcustomersIn both advance before the next arrival.
                CancelInvoke("CustomerDuration");
                _gameplay.TaskComplete(health);
                _gameplay.AverageHealth(health);
                _gameplay.CustomerServed();
                customerIndex = GameManager.customersToServe[NoOfcustomersIn];
                GameManager.customerIndividualTask = 0;
                GameManager.customerNo++;

                customersAtCounter[customerIndex].gameObject.GetComponent<BoxCollider2D>().enabled = true;
                // Smile and Normal are set in the same frame, one right after the other.
                customersAtCounter[customerIndex].GetComponent<Animator>().SetTrigger("Smile");
                iTween.MoveTo(customersAtCounter[customerIndex].gameObject, iTween.Hash("position", new Vector3(706f, -19f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
                customersAtCounter[customerIndex].GetComponent<Animator>().SetTrigger("Normal");
                NoOfcustomersIn++;
                if (NoOfcustomersIn <= GameManager.customersToServe.Count - 1)
                {
                    StartCoroutine(ArriveAtCounter());
                }
            }
        }
        else
        {
            // Moves to the next task of the same customer and scores the finished one with the
            // current health. Task then shows the new task's object.
            GameManager.customerIndividualTask++;
            _gameplay.TaskComplete(health);
            StartCoroutine(Task());
        }

    }

    IEnumerator DeactiveParticles()
    {
        particlesOnLevelComplete.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        particlesOnLevelComplete2.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        particlesOnLevelComplete3.gameObject.SetActive(false);
    }
}
