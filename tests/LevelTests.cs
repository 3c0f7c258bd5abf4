/*
 * Checks, through Play, what starting a level puts in GameManager, how coins and the
 * level-complete panel respond to patience and served customers, and that the README's example run
 * still serves its first customer. Each test starts a fresh game, so results depend only on the
 * level, seed and actions given.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The level's set-up, its coins and result, and the README's example run.</summary>
public class LevelTests
{
    [Theory]
    [InlineData(1, 2)]
    [InlineData(3, 4)]
    [InlineData(9, 6)]
    public void LevelSetUp(int level, int customers)
    {
        var codes = new HashSet<int>();
        var counts = new HashSet<int>();
        var machine = new HashSet<int>();
        var dead = new HashSet<int>();
        // Thirty seeds, each multiplied by 7919, must between them produce every task code from 0
        // to 3, both task counts and every machine choice, or the set checks after the loop fail.
        for (int seed = 1; seed <= 30; seed++)
        {
            new Play(level, seed: seed * 7919);
            // Customer slots must be distinct and lie in 0 to 5; with the count check that
            // follows, level 9 must fill all six slots.
            Assert.Equal(customers, GameManager.customersToServe.Distinct().Count(s => s >= 0 && s < 6));
            Assert.Equal(customers, GameManager.customersToServe.Count);
            Assert.Equal(0, GameManager.customerNo);
            for (int i = 0; i < customers; i++)
            {
                List<int> tasks = GameManager.AllCustomersTasks[i];
                Assert.InRange(tasks.Count, 1, 2);
                // individualTasks holds the index of a customer's last task, so one task gives 0
                // and two give 1.
                Assert.Equal(tasks.Count - 1, GameManager.individualTasks[i]);
                codes.UnionWith(tasks);
                counts.Add(tasks.Count);
            }
            machine.Add(GameManager.randomForMachine);
            dead.Add(GameManager.randomForDeadMachine);
        }
        Assert.Equal(new[] { 0, 1, 2, 3 }, codes.OrderBy(c => c));
        Assert.Equal(new[] { 1, 2 }, counts.OrderBy(c => c));
        Assert.Equal(new[] { 0, 1 }, machine.OrderBy(c => c));
        Assert.Equal(new[] { 0, 1, 2, 3 }, dead.OrderBy(c => c));
        // Later levels get less time; level 9 reads timeArray[10], so the array must reach that
        // far.
        Assert.True(GameManager.timeArray[level + 1] < GameManager.timeArray[level]);
    }

    [Fact]
    public void CoinsForPatienceLeftAndTheLevelResult()
    {
        new Play();
        PlayerPrefs.SetInt("CoinsEarned", 5);
        // Starting again after storing 5 coins shows that the coin text is read from PlayerPrefs
        // at start.
        Program.Start(1, 1, new string[0], TextWriter.Null);
        Assert.Equal("5", Text("coinsText"));
        var gameplay = O("Gameplay").GetComponent<Gameplay>();
        // Finishing a task with 0.76 patience left adds 8 coins, taking 5 to 13.
        gameplay.TaskComplete(0.76f);
        Assert.Equal(13, PlayerPrefs.GetInt("CoinsEarned"));
        Assert.Equal("13", Text("coinsText"));
        gameplay.LevelCompleted();
        Assert.True(Shown("levelCompletePanel") && Shown("particlesOnLevelComplete") && Shown("particlesOnLevelComplete2") && Shown("particlesOnLevelComplete3"));
        Assert.Equal(new[] { "0", "0%" }, new[] { Text("customersServedText"), Text("averagePatienceText") });
        gameplay.CustomerServed();
        gameplay.AverageHealth(0.8f);
        gameplay.CustomerServed();
        gameplay.AverageHealth(0.5f);
        gameplay.LevelCompleted();
        // Average patience is the mean of the values reported, (0.8 + 0.5) / 2 = 0.65, shown as
        // 65%.
        Assert.Equal(new[] { "2", "65%" }, new[] { Text("customersServedText"), Text("averagePatienceText") });
    }

    [Fact]
    public void ReadmeExampleServesTheFirstCustomer()
    {
        string readme = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "../../../../README.md"));
        // The example is the first text-fenced block in the README, cut at its closing fence.
        string example = readme.Split("```text\n")[1].Split("```")[0];
        var p = new Play(1, seed: 26);
        p.Do(example.Split('\n'));
        string output = p.Out.ToString();
        Assert.Contains("custname: shown text \"Omar Khan\"", output);
        Assert.Contains("cashPanel/promptMsg: shown sprite enter-account", output);
        Assert.Contains("cashPanel/promptMsg: shown sprite enter-digits-amount", output);
        Assert.Contains("drawerPanel/calculatorDisp: shown text \"0\"", output);
        Assert.Contains("DepositCashSlip: hidden", output);
        Assert.Contains("Customer1: shown collider off at (-18, 12, 0)", output);
        Assert.DoesNotContain("unknown", output);
        Assert.Equal(1, GameManager.customerNo);
    }
}
