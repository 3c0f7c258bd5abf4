/*
 * Each test builds a level with Play, advances frames and pointer actions through Do, and then
 * checks which objects are shown, sprite names, texts, coins in PlayerPrefs and Time.timeScale.
 * Before a repair, a test writes an exact coin balance so the pay button sees a known amount. The
 * repair tests read the price from the result: 39 coins is refused, while 40, 45 or 50 coins leave
 * "0", "5" or "10", so every repair shown costs 40.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The jobs around the services: the queue, patience, breakdowns, drags, chairs and ads.</summary>
public class CounterTests
{
    /// <summary>
    /// The patience bar is the Image on the customer's second child (index 1).
    /// </summary>
    static Image Bar(string customer) => O(customer).transform.GetChild(1).GetComponent<Image>();
    static string Trigger(string customer) => O(customer).GetComponent<Animator>().lastTrigger;
    static string Sprite(string name) => O(name).GetComponent<Image>().sprite.name;

    /// <summary>Serves a balance inquiry up to the printed slip.</summary>
    static Play Balance(Play p) =>
        p.Do("wait 2", "drag BalanceObject Computer").Fields("balancePanel", Account, Name).Do("wait 8.6", "click balancePanel/proceedBtn", "wait 1");

    [Fact]
    public void QueueServesEachCustomerThenEndsTheLevel()
    {
        // The first customer asks for two inquiries (tasks 0 and 0) and the second asks for one.
        // The first slip therefore leaves the same customer on their second task, which is
        // customerIndividualTask 1.
        var p = new Play(tasks: new[] { new[] { 0, 0 }, new[] { 0 } });
        // Customer objects are named from one: an entry of 4 in customersToServe names
        // "Customer5".
        string first = Customer, second = "Customer" + (GameManager.customersToServe[1] + 1);
        p.Do("wait 2");
        Assert.True(Shown(first) && Shown("BalanceObject"));
        Assert.False(Shown(second));
        Balance(p).Do($"drag BalanceSlip {first}");
        Assert.Equal((0, 1), (GameManager.customerNo, GameManager.customerIndividualTask));
        p.Do("wait 1");
        Assert.True(Shown("BalanceObject"));
        Assert.Equal(first, Customer);
        HandOver(Balance(p), "BalanceSlip");
        Assert.Equal(second, Customer);
        p.Do("wait 2");
        // After two more seconds the served customer has walked off to (706, -19) and the next one
        // stands at the counter.
        Assert.Equal("(706, -19, 0)", O(first).transform.localPosition.ToString());
        Assert.Equal("(-18, 12, 0)", O(second).transform.localPosition.ToString());
        int coins = PlayerPrefs.GetInt("CoinsEarned");
        Balance(p).Do($"drag BalanceSlip {second}");
        Assert.True(PlayerPrefs.GetInt("CoinsEarned") > coins);
        Assert.True(Shown("levelCompletePanel") && Shown("particlesOnLevelComplete3"));
        Assert.Equal("2", Text("customersServedText"));
        // Gameplay reports round(totalHealth / customersServed * 100), so two quick services
        // should keep the average between 50% and 100%.
        Assert.InRange(int.Parse(Text("averagePatienceText").TrimEnd('%')), 50, 100);
        Assert.Empty(GameManager.customersToServe);
        Assert.False(Shown(first) || Shown(second));
        // The level complete particles hide themselves after about four seconds.
        p.Do("wait 4.1");
        Assert.False(Shown("particlesOnLevelComplete3"));
    }

    [Fact]
    public void PatienceDrainsSetsTheMoodAndRunsOut()
    {
        var p = new Play();
        string first = Customer, second = "Customer" + (GameManager.customersToServe[1] + 1);
        p.Do("wait 10");
        // After 10 seconds the bar has lost 9/60, so the assertion expects the drain to start one
        // second in and a full bar to last 60 seconds.
        Assert.Equal(1 - 9 / 60f, Bar(first).fillAmount, 3);
        // The mood moves from Smile to Normal and then Angry as the bar falls (checked at 10, 25
        // and 35 seconds). At 60 seconds the bar is empty and the next customer is taken.
        Assert.Equal("Smile", Trigger(first));
        p.Do("wait 15");
        Assert.Equal("Normal", Trigger(first));
        p.Do("wait 10");
        Assert.Equal("Angry", Trigger(first));
        p.Do("wait 25");
        Assert.Equal(0, Bar(first).fillAmount);
        Assert.Equal(Color.green.g, Bar(first).color.g);
        Assert.Equal(second, Customer);
        Assert.True(Shown(second));
        p.Do("wait 62");
        Assert.True(Shown("levelCompletePanel"));
        // No customer was served, and Gameplay's zero guard yields "0%" instead of dividing by
        // zero.
        Assert.Equal(new[] { "0", "0%" }, new[] { Text("customersServedText"), Text("averagePatienceText") });
    }

    [Theory]
    [InlineData(0, 3, "CashObject", "Computer", "fixitBtn1", "fixComputerPopUp", "computer", "hintOnObject", "cashPanel")]
    [InlineData(1, 1, "ChequeObject", "ChequeScanner", "fixitBtn2", "fixChequePopup", "chequeScanner", "hintTowardsChequeScanner", "cheque")]
    [InlineData(3, 2, "BillObject", "BillScanner", "fixitBtn4", "fixBillPopup", "billScanner", "hintTowardsBillScanner", "billUpper")]
    public void MachineBreaksOnItsDropAndIsRepairedWithCoins(int dead, int task, string item, string machine, string fix, string popup, string sprite, string hint, string works)
    {
        // Machine breaks are forced by setting the random picks after Play is built and before the
        // first drop.
        var p = new Play(level: 3, machines: "machines", tasks: new[] { task });
        GameManager.randomForMachine = 0;
        GameManager.randomForDeadMachine = dead;
        p.Do("wait 2", $"drag {item} {machine}");
        Assert.Equal(sprite + "Dead", Sprite(machine));
        Assert.False(Shown(hint) || Shown(works));
        p.Do($"click {fix}");
        Assert.True(Shown(popup));
        // With 39 coins the popup stays open and the machine keeps its Dead sprite.
        PlayerPrefs.SetInt("CoinsEarned", 39);
        p.Do($"click {popup}/pay");
        Assert.True(Shown(popup));
        Assert.Equal(sprite + "Dead", Sprite(machine));
        PlayerPrefs.SetInt("CoinsEarned", 50);
        p.Do($"click {popup}/pay", "wait 1");
        Assert.False(Shown(popup) || Shown(fix));
        Assert.Equal(sprite, Sprite(machine));
        Assert.Equal("10", Text("coinsText"));
        Assert.True(Shown(hint));
        p.Do($"drag {item} {machine}", "wait 1");
        Assert.True(Shown(works));
    }

    [Fact]
    public void CountingMachineBreaksOnTheCashAndIsRepairedWithCoins()
    {
        var p = new Play(level: 3, machines: "machines", tasks: new[] { 3 });
        GameManager.randomForMachine = 0;
        GameManager.randomForDeadMachine = 2;
        Deposit(p);
        p.Do("drag CashGiven CashCountingMachine", "wait 1");
        Assert.True(Shown("fixitBtn3"));
        Assert.False(Shown("note1") || Shown("hintTowardCashMachine"));
        PlayerPrefs.SetInt("CoinsEarned", 40);
        // Paying 40 from exactly 40 leaves "0". The cash is then dropped again, and this time it
        // is counted.
        p.Do("click fixitBtn3", "click fixCashPopup/pay", "drag CashGiven CashCountingMachine", "wait 1");
        Assert.Equal("0", Text("coinsText"));
        Assert.True(Shown("note1"));
        p.Do("wait 3.5");
        HandOver(p, "DepositCashSlip");
    }

    [Theory]
    [InlineData(3, "", "DepositCashSlip")]
    [InlineData(3, "CashCountingMachine", "DepositCashSlip")]
    [InlineData(0, "", "BalanceSlip")]
    public void SlipPrinterBreaksOnceAfterTheDrawerCountOrInquiryAndStopsTimeUntilRepaired(int task, string machines, string slip)
    {
        // Each row serves two customers with the same task. The row's machine setting chooses
        // either the counting machine or a hand count in the drawer panel.
        var p = new Play(level: 3, machines: machines, tasks: new[] { new[] { task }, new[] { task } });
        // A machine pick of 1 breaks the slip printer instead of a service machine.
        GameManager.randomForMachine = 1;
        void Serve()
        {
            if (task == 0)
            {
                Balance(p);
                return;
            }
            int amount = Deposit(p);
            if (machines != "") p.Do("drag CashGiven CashCountingMachine", "wait 4.5");
            else p.Do("click drawer").Pay("drawerPanel", amount).Do("click drawerPanel/okBtn", "wait 2");
        }
        Serve();
        Assert.Equal("slipMachineBroken", Sprite("recieptMachine"));
        // A time scale of 0 makes Engine.Frame advance zero scaled seconds. Coroutines, invokes
        // and tweens therefore freeze, and the slip stays partly printed.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("servicePopupOnSlipMachine"));
        Assert.True(O(slip).GetComponent<Image>().fillAmount < 1);
        PlayerPrefs.SetInt("CoinsEarned", 39);
        p.Do("click servicePopupOnSlipMachine/pay", "wait 2");
        // A refused payment leaves time stopped even after two real seconds.
        Assert.Equal(0, Time.timeScale);
        PlayerPrefs.SetInt("CoinsEarned", 45);
        // The repair prints the slip once, so it is not full half a second in.
        p.Do("click servicePopupOnSlipMachine/pay", "wait 0.5");
        Assert.True(O(slip).GetComponent<Image>().fillAmount < 1);
        p.Do("wait 2.5");
        // The slip finishes within three seconds of the paid repair, and then the time scale
        // returns to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("slipMachine", Sprite("recieptMachine"));
        Assert.Equal("5", Text("coinsText"));
        HandOver(p, slip);
        // The next customer is taken and printed for without a second break.
        Serve();
        Assert.Equal("slipMachine", Sprite("recieptMachine"));
        HandOver(p, slip);
    }

    [Fact]
    public void ItemFollowsThePointerAndSlidesBackUnlessNotMove()
    {
        var p = new Play(tasks: new[] { 3 });
        p.Do("wait 2");
        var drag = Object.FindObjectOfType<ItemsDrag>();
        var cash = (RectTransform)O("CashObject").transform;
        // The drag calls are made directly, without the drag step of Do, so the pointer position
        // can be set between them.
        drag.BeginDrag(cash);
        Input.mousePosition = new Vector3(40, -30);
        drag.Drag(cash);
        // While dragged, the item sits at the pointer's world point with z 10.
        Assert.Equal("(40, -30, 10)", cash.position.ToString());
        drag.EndDrag(cash);
        p.Do("wait 0.3");
        // Within 0.3 seconds of release, the item is back at its local start point.
        Assert.Equal("(-135, 48, 0)", cash.localPosition.ToString());
        // Once the item is tagged NotMove, neither drop opens a panel and the item does not move.
        // The refusal appears in the text the play writes to Out.
        cash.tag = "NotMove";
        p.Do("drag CashObject Computer", "drag BalanceObject Computer");
        Assert.False(Shown("cashPanel") || Shown("balancePanel"));
        Assert.Equal("(-135, 48, 0)", cash.localPosition.ToString());
        Assert.Contains("BalanceObject can't be grabbed", p.Out.ToString());
    }

    [Fact]
    public void SlipOnTheCustomerSendsThemToTheChairs()
    {
        var p = new Play(tasks: new[] { 0 });
        string customer = Customer;
        Balance(p).Do($"drag CustomerSlip {customer}");
        // Handing over the customer slip hides the slip, the request popup and the tick, and
        // leaves the customer on Idle.
        Assert.False(O("CustomerSlip").GetComponent<Image>().enabled || Shown("requestPopup") || Shown("tick1"));
        Assert.Equal("Idle", Trigger(customer));
        // The chair buttons stay disabled until the customer has walked to the chairs.
        Assert.False(O("chairBtn1").GetComponent<Button>().enabled);
        p.Do("wait 1.1");
        Assert.Equal("FrontAnim", Trigger(customer));
        // After about a second the customer turns to the front and the zoom object shrinks to
        // 0.577 scale.
        Assert.Equal(0.577f, O("zoomObject").transform.localScale.x, 3);
        p.Do("wait 2.7");
        Assert.Equal("(-7, -240, 0)", O(customer).transform.localPosition.ToString());
        Assert.True(Shown("hintOnChairObject"));
        // All six chair buttons are enabled once the customer stands at (-7, -240).
        Assert.True(Enumerable.Range(1, 6).All(i => O("chairBtn" + i).GetComponent<Button>().enabled));
    }

    [Fact]
    public void AdsAskForTheirPlacementsUnlessRemoved()
    {
        new Play();
        var ads = O("AdsController").GetComponent<AdsController>();
        // The controller found in the scene is the same instance held in the static field.
        Assert.Same(ads, AdsController._adsController);
        void All()
        {
            // ConsoliAds.Instance is static and outlives a single Play, so the record of shown
            // placements is cleared before each round.
            ConsoliAds.Instance.Shown.Clear();
            ads.MAIN_MENU(); ads.LOADING_1(); ads.LOADING_2(); ads.ON_PAUSE(); ads.ON_SUCCESS();
            ads.ON_FAIL(); ads.REWARDED_VIDEO(); ads.ON_EXIT(); ads.SHOW_UNITY();
        }
        All();
        // Placements 0 to 7 follow the call order, and only REWARDED_VIDEO asks for a rewarded
        // video. SHOW_UNITY asks for interstitial 4 again.
        Assert.Equal(new[] { "interstitial 0", "interstitial 1", "interstitial 2", "interstitial 3", "interstitial 4", "interstitial 5", "rewarded 6", "interstitial 7", "interstitial 4" }, ConsoliAds.Instance.Shown);
        // With RemoveAds set to 1, none of the nine calls asks for an ad.
        PlayerPrefs.SetInt("RemoveAds", 1);
        All();
        Assert.Empty(ConsoliAds.Instance.Shown);
    }
}
