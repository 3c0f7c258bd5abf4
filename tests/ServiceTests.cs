/*
 * Plays each counter service end to end: the customer's item goes to the computer or a scanner,
 * the form is typed or read back, money is paid from a drawer or counting machine, and the slip is
 * handed over. The tasks argument fixes the first customer's task, where 3 is a cash deposit, 2 a
 * bill, 1 a cheque and 0 a balance inquiry. The shared helpers read the panel's own shown values
 * back as input, so tests pass whatever amounts the seed picks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Each counter service, from the item the customer hands over to the slip handed back.</summary>
public class ServiceTests
{
    /// <summary>
    /// Both arrays are indexed by GameManager.billNo; the telephone bill has five fields, and its
    /// index 2 is the payment rather than an amount.
    /// </summary>
    static readonly string[] BillPanels = { "electricityBill", "gasBill", "telephoneBill" };
    static readonly string[][] BillFields =
    {
        new[] { "eBillName", "eBillAccount", "eBillAmount", "eBillPresent" },
        new[] { "gBillName", "gBillAccount", "gBillAmount", "gBillPresent" },
        new[] { "tBillName", "tBillAccount", "tBillPayment", "tBillCurrent", "tBillAdjustment" },
    };


    /// <summary>Types the bill that the computer opened, as shown, and proceeds; returns the amount.</summary>
    static int Bill(Play p)
    {
        string panel = BillPanels[GameManager.billNo];
        Assert.True(Shown(panel));
        // Reads each field shown on the opened bill; the first two must match the customer's name
        // and account, and all are typed back in order, each followed by Enter.
        string[] values = BillFields[GameManager.billNo].Select(f => Text(panel + "/" + f)).ToArray();
        Assert.Equal(new[] { Name, Account }, values.Take(2));
        p.Fields("billPanel", values).Do("wait 5.5", "click billPanel/proceedBtn");
        Assert.False(Shown("billPanel"));
        return int.Parse(values[2]);
    }

    /// <summary>
    /// Checks the drawer's remaining amount and how many note copies sit under prefParent.
    /// </summary>
    static void Note(string panel, string left, int copies)
    {
        Assert.Equal(left, Text(panel + "/calculatorDisp"));
        Assert.Equal(copies, O("prefParent").transform.childCount);
    }

    /// <summary>Pays out a cheque on the tray: a copy of each note, a too large note refused, OK at 0.</summary>
    static void Withdraw(Play p, int amount)
    {
        p.Do("click drawer");
        Assert.True(Shown("chequeDrawerPanel"));
        // With amount 40, the $5 leaves 35 and one copy; the $100 that follows changes neither,
        // and OK stays hidden until the rest is paid.
        p.Do("drag chequeDrawerPanel/$5 tray", "wait 1");
        Note("chequeDrawerPanel", (amount - 5).ToString(), 1);
        p.Do("drag chequeDrawerPanel/$100 tray", "wait 1");
        Note("chequeDrawerPanel", (amount - 5).ToString(), 1);
        Assert.False(Shown("chequeDrawerPanel/okBtn"));
        p.Pay("chequeDrawerPanel", amount - 5, "tray");
        // Once the display reaches 0, the copies on the tray are gone.
        Note("chequeDrawerPanel", "0", 0);
        p.Do("click chequeDrawerPanel/okBtn");
        Assert.False(Shown("chequeDrawerPanel"));
        HandOver(p, "AmountWithdrawCheque");
    }

    [Fact]
    public void CashDepositByTypingAndDrawer()
    {
        var p = new Play(tasks: new[] { 3 });
        int amount = Deposit(p);
        // Dropping a $1 onto the $2 target is refused: the display keeps the full amount and the
        // $1 note is still shown.
        p.Do("click drawer", "drag drawerPanel/$1 drawerPanel/Targets/$2");
        Assert.Equal(amount.ToString(), Text("drawerPanel/calculatorDisp"));
        Assert.True(Shown("dollar" + amount) && Shown("drawerPanel/$1"));
        p.Pay("drawerPanel", amount);
        Assert.Equal("0", Text("drawerPanel/calculatorDisp"));
        Assert.False(Shown("dollar" + amount));
        p.Do("click drawerPanel/okBtn", "wait 1.5");
        Assert.False(Shown("drawerPanel"));
        HandOver(p, "DepositCashSlip");
        p.Do("wait 0.5");
        // Half a second after the hand-over the drawer is back at this local position.
        Assert.Equal("(-113, 27, 0)", O("Drawer").transform.localPosition.ToString());
    }

    [Theory]
    [InlineData(3, "CashObject", "cashPanel", "enter-name", "enter-account")]
    [InlineData(2, "BillObject", "billPanel", "enter-name", "enter-account")]
    [InlineData(1, "ChequeObject", "chequePanel", "enter-name", "enter-account")]
    [InlineData(0, "BalanceObject", "balancePanel", "enter-account", "enter-name")]
    public void TypingRules(int task, string item, string panel, string prompt, string nextPrompt)
    {
        var p = new Play(tasks: new[] { task });
        p.Do("wait 2", $"drag {item} Computer");
        // A balance inquiry asks for the account first, other services for the name; that first
        // value drives the typing checks.
        string first = task == 0 ? Account : Name, display = panel + "/monitorDisplay";
        string Prompt() => O(panel + "/promptMsg").GetComponent<Image>().sprite.name;
        p.Do("type x");
        Assert.Equal("x", Text(display));
        // A wrong key shows for 0.3 s, then the display gives way to wrongText, and after 0.5 s
        // more it returns empty.
        p.Do("wait 0.3");
        Assert.False(Shown(display));
        Assert.True(Shown(panel + "/wrongText"));
        p.Do("wait 0.5");
        Assert.True(Shown(display));
        Assert.True(string.IsNullOrEmpty(Text(display)));
        // Enter on an incomplete value keeps both the text and the prompt.
        p.Do("type " + first[0], $"click {panel}/enter");
        Assert.Equal(first[..1], Text(display));
        Assert.Equal(prompt, Prompt());
        p.Do("type " + first[1], $"click {panel}/backSpace");
        Assert.Equal(first[..1], Text(display));
        p.Do("type " + first[1..]);
        Assert.Equal(first, Text(display));
        // A space where none is expected is a wrong key like any other.
        p.Do($"click {panel}/space", "wait 0.8");
        // Waiting 0.8 s covers the 0.3 s plus 0.5 s error cycle, after which the typed value is
        // intact.
        Assert.Equal(first, Text(display));
        p.Do($"click {panel}/enter");
        Assert.True(string.IsNullOrEmpty(Text(display)));
        // A full, correct value clears the display and moves to the next prompt.
        Assert.Equal(nextPrompt, Prompt());
    }

    [Theory]
    [InlineData(2, 0)]
    [InlineData(0, 2)]
    public void BillPaymentByTypingAndDrawer(int seed, int billNo)
    {
        var p = new Play(tasks: new[] { 2 });
        p.Do("wait 2");
        // Reseeding Unity's random generator right before the drag fixes which bill opens: seed 2
        // gives the electricity bill, seed 0 the telephone bill.
        UnityEngine.Random.InitState(seed);
        p.Do("drag BillObject Computer");
        Assert.Equal(billNo, GameManager.billNo);
        int amount = Bill(p);
        p.Do("click drawer");
        Assert.True(Shown("billDollar" + amount));
        p.Pay("billDrawerPanel", amount);
        p.Do("click billDrawerOkBtn", "wait 1.5");
        Assert.False(Shown("billDrawerPanel"));
        HandOver(p, "BillPaySlip");
    }

    [Fact]
    public void ChequeWithdrawalByTypingAndDrawer()
    {
        var p = new Play(tasks: new[] { 1 });
        p.Do("wait 2", "drag ChequeObject Computer");
        string amount = Text("chequePanel/cash");
        // customerAmmount and amountWords are parallel, so the amount's index gives its words.
        Assert.Equal(GameManager.amountWords[Array.IndexOf(GameManager.customerAmmount, int.Parse(amount))], Text("chequePanel/amountInWords"));
        p.Fields("chequePanel", Name, Account, amount).Do("wait 5.5", "click chequePanel/proceedBtn");
        Assert.True(Shown("ChequeGiven"));
        Withdraw(p, int.Parse(amount));
    }

    [Fact]
    public void BalanceInquiry()
    {
        var p = new Play(tasks: new[] { 0 });
        // The balance form takes the account before the name; verifying shows after 1.6 s and the
        // balance after 5 s more.
        p.Do("wait 2", "drag BalanceObject Computer").Fields("balancePanel", Account, Name).Do("wait 1.6");
        Assert.True(Shown("balancePanel/verifyingImage"));
        p.Do("wait 5");
        Assert.Contains(Text("balancePanel/monitorDisplay"), GameManager.balance.Select(b => "Balance is " + b));
        p.Do("wait 2", "click balancePanel/proceedBtn", "wait 1");
        Assert.False(Shown("balancePanel"));
        HandOver(p, "BalanceSlip");
    }

    [Fact]
    public void ChequeScanner()
    {
        // The word machines puts the cheque scanner on the counter, so the computer no longer
        // opens the cheque form.
        var p = new Play(machines: "machines", tasks: new[] { 1 });
        p.Do("wait 2");
        Assert.True(Shown("hintTowardsChequeScanner"));
        p.Do("drag ChequeObject Computer");
        Assert.False(Shown("chequePanel"));
        // Scanning takes up to 7.5 s; the scanned panel then shows the cheque's fields for
        // checking instead of typing.
        p.Do("drag ChequeObject ChequeScanner", "wait 7.5");
        Assert.True(Shown("scannedChequePanel"));
        string amount = Text("scannedChequePanel/amount");
        Assert.Equal(GameManager.amountWords[Array.IndexOf(GameManager.customerAmmount, int.Parse(amount))], Text("scannedChequePanel/amountInWords"));
        Assert.Equal(new[] { Name, Account }, new[] { Text("scannedChequePanel/name"), Text("scannedChequePanel/account") });
        Assert.Equal(DateTime.Now.Date.ToString("d"), Text("scannedChequePanel/date"));
        p.Do("click scannedChequePanel/proceed");
        Withdraw(p, int.Parse(amount));
    }

    [Fact]
    public void BillScanner()
    {
        var p = new Play(machines: "machines", tasks: new[] { 2 });
        p.Do("wait 2", "drag BillObject BillScanner", "wait 8.5");
        string bill = new[] { "scannedElectricityBill", "scannedGasBill", "scannedTelephoneBill" }[GameManager.billNo];
        Assert.True(Shown(bill));
        string[] values = BillFields[GameManager.billNo].Select(f => Text(bill + "/" + f)).ToArray();
        Assert.Equal(new[] { Name, Account }, values.Take(2));
        p.Do($"click {bill}/proceed", "click drawer");
        p.Pay("billDrawerPanel", int.Parse(values[2]));
        p.Do("click billDrawerOkBtn", "wait 1.5");
        HandOver(p, "BillPaySlip");
    }

    [Theory]
    [InlineData(3, "CashGiven", "DepositCashSlip")]
    [InlineData(2, "CashGivenForBill", "BillPaySlip")]
    public void CountingMachine(int task, string cash, string slip)
    {
        // A counter with the counting machine and no bill scanner, so that a bill is typed.
        var p = new Play(machines: "CashCountingMachine", tasks: new[] { task });
        Assert.False(Shown("BillScanner"));
        if (task == 3) Deposit(p);
        else Bill(p.Do("wait 2", "drag BillObject Computer"));
        Assert.True(Shown("hintTowardCashMachine"));
        // The machine shows note1 after 1 s and takes the cash 3.5 s later; no drawer panel opens,
        // so the slip is ready to hand over.
        p.Do($"drag {cash} CashCountingMachine", "wait 1");
        Assert.True(Shown("note1"));
        p.Do("wait 3.5");
        Assert.False(Shown(cash));
        Assert.False(Shown("drawerPanel") || Shown("billDrawerPanel"));
        HandOver(p, slip);
    }
}
