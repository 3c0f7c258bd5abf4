// Plays the part of the engine's scene file: creates the bank counter's objects, puts the scripts
// on them, fills their fields and wires the buttons, as ../shared/scene.md maps them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the bank counter in code. Make and its helpers create the objects, Set assigns the fields
/// that scene.md maps apart from their names, Wire fills the remaining GameObject and Component
/// fields by name, and Engine.EndLoad then wakes the scripts. Load starts with Engine.Reset and
/// TypingPanels.Clear, so every call builds the whole scene again.
/// </summary>
public static class Scene
{
    /// <summary>
    /// One key button per character, 62 in all; Program.Type finds them by these one-character
    /// names.
    /// </summary>
    const string Keys = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
    /// <summary>
    /// Shared by the draggable notes in each drawer panel and by the Targets boxes of the same
    /// names.
    /// </summary>
    static readonly string[] NoteNames = { "$1", "$2", "$5", "$10", "$20", "$50", "$100" };
    /// <summary>
    /// Indexed in step with NoteNames; for example, "$20" sits at (47, 43) in its panel.
    /// </summary>
    static readonly Vector3[] NotePositions = { new Vector3(0, 0), new Vector3(0, 0), new Vector3(0, 15), new Vector3(-19, 0), new Vector3(47, 43), new Vector3(25, 19), new Vector3(0, 0) };

    /// <summary>The machines that may stand on the counter, by scene name.</summary>
    public static readonly string[] Machines = { "ChequeScanner", "BillScanner", "CashCountingMachine" };

    /// <summary>The typing panels, and the script that each one's keys call.</summary>
    public static readonly Dictionary<GameObject, MonoBehaviour> TypingPanels = new Dictionary<GameObject, MonoBehaviour>();

    /// <summary>
    /// The position is set before parenting, and SetParent with worldPositionStays false keeps it
    /// as the local position under the parent. SetActive comes last, so a hidden object is built in
    /// full and then switched off.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool shown = true, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.localPosition = new Vector3(x, y);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(shown);
        return go;
    }

    /// <summary>
    /// Unlike Make, Img starts hidden unless shown is passed.
    /// </summary>
    static GameObject Img(string name, GameObject parent = null, float x = 0, float y = 0, bool shown = false) => Make(name, parent, x, y, shown, typeof(Image));
    /// <summary>
    /// Text objects always start shown, at the origin.
    /// </summary>
    static GameObject Txt(string name, GameObject parent = null) => Make(name, parent, 0, 0, true, typeof(Text));

    /// <summary>An image that can be dragged or dropped on: Image and a box collider.</summary>
    static GameObject Box(string name, GameObject parent, float x, float y, bool shown, bool collider, string tag = "Untagged", params Type[] scripts)
    {
        // Image and BoxCollider2D are always added, then the extra scripts.
        GameObject go = Make(name, parent, x, y, shown, new[] { typeof(Image), typeof(BoxCollider2D) }.Concat(scripts).ToArray());
        go.tag = tag;
        // The collider can start disabled while the object is shown.
        go.GetComponent<BoxCollider2D>().enabled = collider;
        return go;
    }

    static GameObject Btn(string name, GameObject parent, Action click, bool shown = true)
    {
        GameObject go = Make(name, parent, 0, 0, shown, typeof(Image), typeof(Button));
        // With a null click the button has no listener; the drawer button gets its own below.
        if (click != null) go.GetComponent<Button>().onClick.AddListener(() => click());
        return go;
    }

    /// <summary>
    /// Each call makes new Sprite objects, so two calls with the same name give distinct sprites.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite(n)).ToArray();
    /// <summary>
    /// A fresh pair on each call, so each script gets its own array.
    /// </summary>
    static AudioClip[] Clips() => new[] { new AudioClip { name = "wrong" }, new AudioClip { name = "click" } };
    static GameObject[] Kids(GameObject parent, params string[] names) => names.Select(n => Child(parent, n)).ToArray();

    /// <summary>
    /// Searches the parent itself and its hidden descendants. First throws when no object has the
    /// name, so every name passed to Child and Kids must exist.
    /// </summary>
    public static GameObject Child(GameObject parent, string name) =>
        parent.transform.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).First(g => g.name == name);

    /// <summary>The keyboard, monitor, prompt and verify objects that every typing panel has.</summary>
    static void Terminal(GameObject panel, MonoBehaviour script)
    {
        // Every panel gets the same names, so Name prints them with their panel, such as
        // "cashPanel/enter".
        Txt("monitorDisplay", panel);
        GameObject wrong = Txt("wrongText", panel);
        wrong.GetComponent<Text>().text = "Wrong input";
        wrong.SetActive(false);
        Img("promptMsg", panel, 0, 0, true);
        foreach (string n in new[] { "verifyObject", "verifyingImage", "verifiedImage", "blankImage", "dot1", "dot2", "dot3", "transBG" }) Img(n, panel);
        // Hidden at start; proceedBtn stays unclickable until it is shown again.
        Btn("proceedBtn", panel, () => Call(script, "proceedBtnClick"), false);
        Btn("backSpace", panel, () => Call(script, "backSpaceClick"));
        Btn("enter", panel, () => Call(script, "Enter"));
        Btn("space", panel, () => Call(script, "spacebarClick"));
        // k is copied inside the loop so that each listener keeps its own character.
        foreach (char c in Keys) { string k = c.ToString(); Btn(k, panel, () => Call(script, "keyboardButtonsClick", k)); }
    }

    /// <summary>
    /// GetMethod finds only public methods by this name. Exceptions from the method come out
    /// wrapped by Invoke, which Program.Click unwraps.
    /// </summary>
    static void Call(object target, string method, params object[] args) => target.GetType().GetMethod(method).Invoke(target, args);

    static GameObject DrawerPanel(string name, Type noteScript, string okName, Action ok)
    {
        // A hidden root object at y -400, one per drawer kind.
        GameObject panel = Make(name, null, 0, -400, false);
        Txt("calculatorDisp", panel);
        // The ok button starts hidden.
        Btn(okName, panel, ok, false);
        for (int i = 0; i < NoteNames.Length; i++)
            Box(NoteNames[i], panel, NotePositions[i].x, NotePositions[i].y, true, true, "Untagged", noteScript);
        return panel;
    }

    /// <summary>The "Cash"-tagged targets that take the notes of their names, and the amount's stacks.</summary>
    static void CashTargets(GameObject panel, string prefix)
    {
        // Targets sits 100 below the panel's origin; its boxes are 30 apart from x -90, so "$1" is
        // at -90 and "$100" at 90.
        GameObject targets = Make("Targets", panel, 0, -100);
        for (int i = 0; i < NoteNames.Length; i++) Box(NoteNames[i], targets, i * 30 - 90, 0, true, true, "Cash");
        // Stacks named like "dollar25", one for each amount in GameManager.customerAmmount.
        foreach (string a in new[] { "10", "20", "25", "50", "75", "100" }) Img(prefix + a, panel);
    }

    /// <summary>Creates the scene, fills every field, then wakes the scripts as a scene load does.
    /// Of the cheque scanner, bill scanner and counting machine, those named in machines stand on the counter.</summary>
    public static void Load(string[] machines)
    {
        Engine.Reset();
        // Stays set until EndLoad at the end of Load.
        Engine.Loading = true;
        TypingPanels.Clear();

        // Objects that stay shown.
        Make("GameManager", null, 0, 0, true, typeof(GameManager));
        Make("Gameplay", null, 0, 0, true, typeof(Gameplay));
        // These hosts get an AudioSource beside their script.
        GameObject arrived = Make("CustomerArrived", null, 0, 0, true, typeof(CustomerArrived), typeof(AudioSource));
        GameObject drawerHost = Make("Drawer", null, 400, 400, true, typeof(Drawer), typeof(AudioSource));
        GameObject balanceHost = Make("BalanceScript", null, 0, 0, true, typeof(BalanceScript), typeof(AudioSource));
        Make("ItemsDrag", null, 0, 0, true, typeof(ItemsDrag));
        Make("AdsController", null, 0, 0, true, typeof(AdsController));
        Make("FlurryAnalyticsCheck", null, 0, 0, true, typeof(FlurryAnalyticsCheck));
        var customerArrived = arrived.GetComponent<CustomerArrived>();
        var drawerScript = drawerHost.GetComponent<Drawer>();

        // Machines.
        GameObject computer = Box("Computer", null, -250, 0, true, true, "Computer");
        // Only the machines that were named are shown, and their colliders start off.
        GameObject chequeScanner = Box("ChequeScanner", null, -250, 100, machines.Contains("ChequeScanner"), false, "Scanner");
        GameObject billScanner = Box("BillScanner", null, -250, 200, machines.Contains("BillScanner"), false, "BillScanner");
        GameObject countingMachine = Box("CashCountingMachine", null, -250, -100, machines.Contains("CashCountingMachine"), false, "Counting");
        // The receipt printer starts shown with the working sprite, slipMachine[0].
        GameObject receipt = Img("recieptMachine", null, 250, 0, true);
        computer.GetComponent<Image>().sprite = new Sprite("computer");
        chequeScanner.GetComponent<Image>().sprite = new Sprite("chequeScanner");
        billScanner.GetComponent<Image>().sprite = new Sprite("billScanner");
        countingMachine.GetComponent<Image>().sprite = new Sprite("countingMachine");
        Sprite[] slipMachine = Sprites("slipMachine", "slipMachineBroken");
        receipt.GetComponent<Image>().sprite = slipMachine[0];
        // BalanceScript and cashCounterMachineScript show slipMachine[0] when the printer breaks.
        Sprite[] slipMachineBrokenFirst = slipMachine.Reverse().ToArray();

        // Customers, hidden at the door, each with its patience bar as child 1.
        GameObject[] customers = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Tagged "Customer", with an Animator whose last trigger Describe prints.
            customers[i] = Box("Customer" + (i + 1), null, 12, 56, false, false, "Customer", typeof(Animator));
            Img("face", customers[i], 0, 0, true);
            Img("patience", customers[i], 0, 20, true);
        }

        // Items the customer hands over, and what goes to the drawer or the counting machine.
        GameObject chequeObject = Box("ChequeObject", null, -135, 44, false, false, "Untagged", typeof(Computer), typeof(ChequeScannerScript));
        // The four handover items start hidden with colliders off. Each carries Computer; the
        // cheque and the bill also carry their scanner's script.
        GameObject cashObject = Box("CashObject", null, -135, 48, false, false, "Untagged", typeof(Computer));
        GameObject billObject = Box("BillObject", null, -149, 57, false, false, "Untagged", typeof(Computer), typeof(billScannerScript));
        GameObject balanceObject = Box("BalanceObject", null, -117, 48, false, false, "Untagged", typeof(Computer));
        // The two cash items share the "Move" tag and cashCounterMachineScript.
        GameObject cashGiven = Box("CashGiven", null, -113, 60, false, false, "Move", typeof(cashCounterMachineScript));
        GameObject cashForBill = Box("CashGivenForBill", null, -113, 60, false, false, "Move", typeof(cashCounterMachineScript));
        GameObject chequeGiven = Box("ChequeGiven", null, -118, 66, false, false);

        // Service panels.
        GameObject cashPanel = Make("cashPanel", null, 0, 300, false, typeof(DepositScript), typeof(AudioSource));
        GameObject chequePanel = Make("chequePanel", null, 0, 300, false, typeof(ChequeScene), typeof(AudioSource));
        GameObject billPanel = Make("billPanel", null, 0, 300, false, typeof(BillScript), typeof(AudioSource));
        // balancePanel has no script of its own; its keys call the BalanceScript on balanceHost.
        GameObject balancePanel = Make("balancePanel", null, 0, 300, false);
        TypingPanels[cashPanel] = cashPanel.GetComponent<DepositScript>();
        TypingPanels[chequePanel] = chequePanel.GetComponent<ChequeScene>();
        TypingPanels[billPanel] = billPanel.GetComponent<BillScript>();
        TypingPanels[balancePanel] = balanceHost.GetComponent<BalanceScript>();
        // Runs after the dictionary is filled, so each panel's keys call the script mapped to it.
        foreach (var p in TypingPanels) Terminal(p.Key, p.Value);
        foreach (string n in new[] { "subTotalTxt", "totalTxt", "custname", "date", "cash", "accNo" }) Txt(n, cashPanel);
        foreach (string n in new[] { "customerName", "date", "cash", "accNo", "amountInWords" }) Txt(n, chequePanel);
        foreach (string n in new[] { "name", "account", "date" }) Txt(n, balancePanel);
        // Bill layouts start hidden inside billPanel.
        GameObject[] bills = { Make("electricityBill", billPanel, 0, 0, false), Make("gasBill", billPanel, 0, 0, false), Make("telephoneBill", billPanel, 0, 0, false) };
        BillFields(bills[0], bills[1], bills[2]);

        // Scanners' own parts.
        Img("cheque", chequeScanner);
        // Scanner parts made with Img start hidden.
        foreach (string n in new[] { "verifyingImage", "dot1", "dot2", "dot3", "verifiedImage" }) Img(n, chequeScanner);
        GameObject scannedCheque = Make("scannedChequePanel", chequeScanner, 0, 0, false);
        foreach (string n in new[] { "amountInWords", "date", "amount", "name", "account" }) Txt(n, scannedCheque);
        // The listener calls the script directly rather than through Call, so its exceptions are
        // not wrapped.
        Btn("proceed", scannedCheque, () => chequeObject.GetComponent<ChequeScannerScript>().proceedClick());
        Img("billUpper", billScanner);
        foreach (string n in new[] { "billScannerVerifyingImage", "billScannerdot1", "billScannerdot2", "billScannerdot3", "billScannerverifiedImage" }) Img(n, billScanner);
        // billInput starts with an empty fill.
        Img("billInput", billScanner).GetComponent<Image>().fillAmount = 0;
        GameObject[] scanBills = { Make("scannedElectricityBill", billScanner, 0, 0, false), Make("scannedGasBill", billScanner, 0, 0, false), Make("scannedTelephoneBill", billScanner, 0, 0, false) };
        BillFields(scanBills[0], scanBills[1], scanBills[2]);
        // Each scanned bill gets its own "proceed" button, which makes four "proceed" objects with
        // scannedCheque's, so Name prints each one with its parents.
        foreach (GameObject b in scanBills) Btn("proceed", b, () => billObject.GetComponent<billScannerScript>().proceedClick());
        Txt("amountText", countingMachine);
        Make("note1", countingMachine, 0, 0, false, typeof(Image), typeof(Animator));

        // The drawer button, the slid-out drawer and the drawer panels.
        GameObject drawerButton = Btn("drawer", null, null);
        DrawerClick drawerClick = drawerButton.AddComponent<DrawerClick>();
        drawerButton.AddComponent<AudioSource>();
        // The listener is added directly because Btn got null.
        drawerButton.GetComponent<Button>().onClick.AddListener(drawerClick.Drawer);
        // Click refuses the drawer until interactable is set again.
        drawerButton.GetComponent<Button>().interactable = false;
        drawerButton.transform.localPosition = new Vector3(0, -250);
        GameObject drawerOut = Img("drawerOut", null, 0, -300, true);
        // Both this panel and chequeDrawerPanel name their button "okBtn", so each is found below
        // with Child on its own panel.
        GameObject drawerPanel = DrawerPanel("drawerPanel", typeof(CashDrag), "okBtn", drawerScript.CloseDrawer);
        CashTargets(drawerPanel, "dollar");
        GameObject billDrawerPanel = DrawerPanel("billDrawerPanel", typeof(BillCashDrag), "billDrawerOkBtn", drawerScript.BillCloseDrawer);
        CashTargets(billDrawerPanel, "billDollar");
        GameObject chequeDrawerPanel = DrawerPanel("chequeDrawerPanel", typeof(ChequeDrawer), "okBtn", drawerScript.ChequeDrawerClose);
        Box("tray", chequeDrawerPanel, 0, -100, true, true, "CashWithdraw");
        Make("prefParent", chequeDrawerPanel, 0, -150);
        // A hidden root, so the shown dollarPref images under it stay hidden in the hierarchy.
        GameObject prefabs = Make("Prefabs", null, 0, 0, false);
        foreach (string n in new[] { "1", "2", "5", "10", "20", "50", "100" }) Img("dollarPref" + n, prefabs, 0, 0, true);
        // dragHere starts shown with its collider off.
        Box("dragHere", null, -300, -250, true, false);

        // Slips.
        GameObject depositSlip = Slip("DepositCashSlip", 177.3f, -60.9f);
        GameObject billSlip = Slip("BillPaySlip", 179.5f, -60.9f);
        GameObject balanceSlip = Slip("BalanceSlip", 177.3f, -60.9f);
        GameObject amountWithdraw = Slip("AmountWithdrawCheque", -71.4f, -266);
        // CustomerSlip starts shown with its collider on, unlike the four slips made with Slip.
        Box("CustomerSlip", null, 300, -200, true, true, "Untagged", typeof(CustomerSlipCollision));

        // Hints, effects, coins and the level's end.
        foreach (string n in new[] { "hintTowardsDrawer", "hintTowardCashMachine", "hintTowardsCash", "hintTowardsCashBill", "hintAwayFromCash", "hintOnDrawer", "hintTowardsCustomer",
            "hintTowardsChequeScanner", "hintTowardsBillScanner", "hintTowardsCustomerCheque", "hintOnObject", "hintOnChairObject", "hintOnSlip",
            "particles", "particle", "particleOnSlipMachine", "particlesOnPc", "particleOnPc", "particlesOnLevelComplete", "particlesOnLevelComplete2", "particlesOnLevelComplete3" })
            Img(n, null, 500, 500);
        Txt("coinsText");
        // The level's end panel starts hidden, with its two texts inside.
        GameObject levelComplete = Make("levelCompletePanel", null, 0, 0, false);
        Txt("customersServedText", levelComplete);
        Txt("averagePatienceText", levelComplete);
        Img("zoomObject", null, 0, 0, true);
        Img("counter", null, 0, 0, true);
        // requestPopup starts shown; its ticks and taskReq images start hidden.
        GameObject request = Img("requestPopup", null, 0, 100, true);
        GameObject[] ticks = { Img("tick1", request), Img("tick2", request) };
        GameObject[] taskReq = { Img("taskReq1", request), Img("taskReq2", request) };
        // No listeners, and the Button is disabled, so Click refuses these chairs.
        for (int i = 1; i <= 6; i++) Btn("chairBtn" + i, null, null).GetComponent<Button>().enabled = false;

        // Breakdowns: the fix buttons and their popups.
        Action[] clicks = { customerArrived.fixComputerClick, customerArrived.fixChequeClick, customerArrived.fixCashClick, customerArrived.fixBillClick, customerArrived.fixSlipClick };
        // Hidden at start; index i pairs fixitBtnN with clicks[i], so fixitBtn1 is the computer
        // and fixitBtn5 the slip printer.
        for (int i = 0; i < 5; i++) Btn("fixitBtn" + (i + 1), null, clicks[i], false);
        // Each popup starts hidden with a button named "pay", printed as a path such as
        // "fixComputerPopUp/pay".
        Btn("pay", Make("fixComputerPopUp", null, 0, 0, false), customerArrived.FixComputerByCoins);
        Btn("pay", Make("fixChequePopup", null, 0, 0, false), customerArrived.FixChequeSannerByCoins);
        Btn("pay", Make("fixCashPopup", null, 0, 0, false), customerArrived.FixCachCountingMachineByCoins);
        Btn("pay", Make("fixBillPopup", null, 0, 0, false), customerArrived.FixBillScannerByCoins);
        GameObject slipPopup = Make("servicePopupOnSlipMachine", null, 0, 0, false);
        Btn("pay", slipPopup, drawerScript.FixSlipScannerByCoins);

        // Fields that scene.md sets apart from their names; every other field is filled by name.
        GameObject Find(string path) => GameObject.Find(path);
        // Kids keeps NoteNames order.
        GameObject[] cashNotes = Kids(drawerPanel, NoteNames), billNotes = Kids(billDrawerPanel, NoteNames);
        // Every note in a panel shares one array of that panel's seven notes.
        foreach (GameObject n in cashNotes) n.GetComponent<CashDrag>().currencyInDrawerDeposit = cashNotes;
        foreach (GameObject n in billNotes)
        {
            n.GetComponent<BillCashDrag>().currencyInDrawerBill = billNotes;
            n.GetComponent<BillCashDrag>().hintTowardsCash = Find("hintTowardsCashBill");
        }
        // Returns the cash, bill and cheque panels' parts in that order, which is not the order of
        // the panels field below.
        GameObject[] panelParts(string part) => new[] { cashPanel, billPanel, chequePanel }.Select(p => Child(p, part)).ToArray();
        // Set names each field exactly, so these fields hold their values before Wire runs, and
        // Wire leaves them alone.
        Set(customerArrived, new Dictionary<string, object>
        {
            ["sounds"] = Clips(), ["customersAtCounter"] = customers, ["goodMachines"] = Sprites("computer", "chequeScanner", "countingMachine", "billScanner"),
            ["tasksGiven"] = new[] { cashGiven, cashForBill, chequeGiven }, ["drawerPanels"] = new[] { drawerPanel, billDrawerPanel, chequeDrawerPanel },
            ["slips"] = new[] { depositSlip, billSlip, balanceSlip }, ["verify"] = panelParts("verifyObject"), ["proceed"] = panelParts("proceedBtn"),
            ["hints"] = new[] { "hintTowardsDrawer", "hintTowardCashMachine", "hintTowardsCash", "hintTowardsCashBill", "hintAwayFromCash", "hintOnDrawer", "hintTowardsCustomer", "hintTowardsChequeScanner", "hintTowardsBillScanner" }.Select(Find).ToArray(),
            ["panels"] = new[] { cashPanel, chequePanel, billPanel, balancePanel }, ["objectsByCustomer"] = new[] { chequeObject, cashObject, billObject, balanceObject },
            ["scannedObject"] = new[] { scannedCheque }.Concat(scanBills).ToArray(), ["amountWithdraw"] = amountWithdraw, ["serviceObject"] = Find("fixitBtn1"), ["fixSlipPopup"] = slipPopup,
        });
        // The same values go to the Computer script on each of the four handover items.
        foreach (GameObject item in new[] { chequeObject, cashObject, billObject, balanceObject })
            Set(item.GetComponent<Computer>(), new Dictionary<string, object>
            {
                ["serviceObject"] = Find("fixitBtn1"), ["chequeServiceGO"] = Find("fixitBtn2"), ["billServiceGO"] = Find("fixitBtn4"), ["deadMachines"] = Sprites("computerDead"),
            });
        Set(chequeObject.GetComponent<ChequeScannerScript>(), new Dictionary<string, object>
        {
            ["hintChequeScanner"] = Find("hintTowardsChequeScanner"), ["chequeServiceGO"] = Find("fixitBtn2"), ["deadMachines"] = Sprites("computerDead", "chequeScannerDead"),
        });
        Set(billObject.GetComponent<billScannerScript>(), new Dictionary<string, object>
        {
            ["hintBillScanner"] = Find("hintTowardsBillScanner"), ["billServiceGO"] = Find("fixitBtn4"), ["deadMachines"] = Sprites("billScannerDead"), ["scanBills"] = scanBills,
        });
        // Both counting scripts get the sprites with the broken printer first.
        foreach (GameObject given in new[] { cashGiven, cashForBill })
            Set(given.GetComponent<cashCounterMachineScript>(), new Dictionary<string, object>
            {
                ["hintTowardsCounterMachine"] = Find("hintTowardCashMachine"), ["serviceObject"] = Find("fixitBtn3"), ["customers"] = customers, ["slipMachine"] = slipMachineBrokenFirst,
                ["depositSlip"] = depositSlip, ["billSlip"] = billSlip,
            });
        // Drawer gets slipMachine in its normal order, and its field fixitBtn4 gets the object
        // fixitBtn5.
        Set(drawerScript, new Dictionary<string, object>
        {
            ["drawer"] = drawerOut, ["cashForBill"] = cashForBill, ["customers"] = customers, ["cashDrawerOkBtn"] = Child(drawerPanel, "okBtn"), ["sounds"] = Clips(),
            ["slipMachine"] = slipMachine, ["fixitBtn4"] = Find("fixitBtn5"), ["balanceSlip"] = balanceSlip, ["depositSlip"] = depositSlip, ["billSlip"] = billSlip,
            ["amountWithdraw"] = amountWithdraw, ["chequeDrawerOkBtn"] = Child(chequeDrawerPanel, "okBtn"),
        });
        Set(drawerClick, new Dictionary<string, object> { ["cash"] = cashGiven, ["cashOfBill"] = cashForBill, ["chequeGiven"] = chequeGiven, ["sounds"] = Clips() });
        Set(cashPanel.GetComponent<DepositScript>(), new Dictionary<string, object>
        {
            ["sounds"] = Clips(), ["dots"] = Kids(cashPanel, "dot1", "dot2", "dot3"), ["countingMachine"] = countingMachine, ["cashCountMachine"] = countingMachine, ["cashGiven"] = cashGiven,
        });
        Set(billPanel.GetComponent<BillScript>(), new Dictionary<string, object>
        {
            ["sounds"] = Clips(), ["dots"] = Kids(billPanel, "dot1", "dot2", "dot3"), ["bills"] = bills, ["countingMachine"] = countingMachine, ["cashGiven"] = cashForBill,
        });
        Set(chequePanel.GetComponent<ChequeScene>(), new Dictionary<string, object> { ["sounds"] = Clips(), ["dots"] = Kids(chequePanel, "dot1", "dot2", "dot3") });
        Set(balanceHost.GetComponent<BalanceScript>(), new Dictionary<string, object>
        {
            ["sounds"] = Clips(), ["dots"] = Kids(balancePanel, "dot1", "dot2", "dot3"), ["customers"] = customers, ["slipMachine"] = slipMachineBrokenFirst, ["balanceSlip"] = balanceSlip,
        });
        Set(Find("CustomerSlip").GetComponent<CustomerSlipCollision>(), new Dictionary<string, object> { ["ticks"] = ticks, ["taskReq"] = taskReq });

        // Runs after every Set, over a snapshot of all scripts. BalanceScript also searches
        // balancePanel, and the scanner scripts, which sit on the handover items, also search
        // their machines.
        foreach (GameObject go in Engine.Objects.ToList())
            foreach (MonoBehaviour s in go.GetComponents<MonoBehaviour>())
                Wire(s, s == balanceHost.GetComponent<BalanceScript>() ? balancePanel : s is ChequeScannerScript ? chequeScanner : s is billScannerScript ? billScanner : null);
        // Slips start with an empty fill.
        foreach (Image fill in new[] { depositSlip, billSlip, balanceSlip }.Select(s => s.GetComponent<Image>())) fill.fillAmount = 0;
        // Scripts wake only here, after every field is in place; GameManager.Awake then reads
        // levelNo as Start set it.
        Engine.EndLoad();
    }

    /// <summary>
    /// Slips start hidden with colliders off.
    /// </summary>
    static GameObject Slip(string name, float x, float y) => Box(name, null, x, y, false, false, "Untagged", typeof(CashDragToCustomer));

    static void BillFields(GameObject e, GameObject g, GameObject t)
    {
        // The electricity and gas bills share six field names under the prefixes eBill and gBill;
        // the telephone bill has its own eight.
        foreach (string n in new[] { "Name", "Account", "Amount", "Amount1", "Previous", "Present" }) { Txt("eBill" + n, e); Txt("gBill" + n, g); }
        foreach (string n in new[] { "Name", "Account", "Payment", "Total", "Previous", "Previous1", "Current", "Adjustment" }) Txt("tBill" + n, t);
    }

    static void Set(object script, Dictionary<string, object> fields)
    {
        // GetField finds only public fields; for a name it does not find, it returns null and
        // SetValue throws.
        foreach (var f in fields) script.GetType().GetField(f.Key).SetValue(script, f.Value);
    }

    /// <summary>Fills each field still unset with the object of the field's name: first under the
    /// script's own object, then under the extra root, then under each of its parents, and last in
    /// the whole scene where the name is unique, by exact name before a name that differs in case.
    /// A field of a script's type takes the first object that holds that script.</summary>
    static void Wire(MonoBehaviour script, GameObject extraRoot)
    {
        // Roots are searched in order: the script's own tree, the extra root, each ancestor's
        // tree, then the whole scene.
        var roots = new List<IEnumerable<GameObject>> { Tree(script.gameObject) };
        if (extraRoot != null) roots.Add(Tree(extraRoot));
        for (Transform p = script.transform.parent; p != null; p = p.parent) roots.Add(Tree(p.gameObject));
        roots.Add(Engine.Objects);
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type t = f.FieldType;
            // Filled fields are skipped, and so are types other than GameObject and Component, so
            // arrays, strings and numbers are never touched.
            if (f.GetValue(script) != null || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) continue;
            // A field whose type is a script takes the first object holding that script, and the
            // name search below then stops at once.
            GameObject found = typeof(MonoBehaviour).IsAssignableFrom(t) ? Engine.Objects.FirstOrDefault(o => o.GetComponent(t) != null) : null;
            // Exact names are tried in every root before case is ignored anywhere.
            foreach (StringComparison cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
                foreach (var root in roots)
                {
                    if (found != null) break;
                    var named = root.Where(o => string.Equals(o.name, f.Name, cmp)).ToList();
                    // A root counts only when exactly one object in it has the name. A field named
                    // date on the script on cashPanel would get cashPanel/date from its own tree,
                    // although the whole scene has several objects named date.
                    if (named.Count == 1) found = named[0];
                }
            // A Component field takes the found object's component of the field's type.
            if (found != null) f.SetValue(script, t == typeof(GameObject) ? found : found.GetComponent(t));
        }
    }

    /// <summary>
    /// Includes the root itself and its hidden descendants.
    /// </summary>
    static IEnumerable<GameObject> Tree(GameObject root) => root.transform.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject);
}
