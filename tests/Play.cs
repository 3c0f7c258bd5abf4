using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game started as the start program starts it, played through the same actions.</summary>
public class Play
{
    public readonly StringWriter Out = new StringWriter();
    readonly Program game;

    /// <summary>machines: the start command's words for the machines on the counter. Each array in
    /// tasks replaces the task codes of the queued customer of that index.</summary>
    public Play(int level = 1, string machines = "", int seed = 1, params int[][] tasks)
    {
        PlayerPrefs.DeleteAll();
        game = Program.Start(level, seed, machines.Split(' '), Out);
        for (int i = 0; i < tasks.Length; i++)
        {
            GameManager.AllCustomersTasks[i] = tasks[i].ToList();
            GameManager.individualTasks[i] = tasks[i].Length - 1;
        }
    }

    public Play Do(params string[] lines)
    {
        foreach (string line in lines) game.Do(line);
        return this;
    }

    public static GameObject O(string name) => Engine.Objects.FirstOrDefault(o => Program.Name(o) == name) ?? GameObject.Find(name);
    public static string Text(string name) => O(name).GetComponent<Text>().text;
    public static bool Shown(string name) => O(name).activeInHierarchy;
    public static string Look(string name) => Program.Describe(O(name));

    public static int Slot => GameManager.customersToServe[GameManager.customerNo];
    public static string Name => GameManager.customerNames[Slot];
    public static string Account => GameManager.customerAccounts[Slot];

    /// <summary>The scene name of the customer now at the counter.</summary>
    public static string Customer => "Customer" + (GameManager.customersToServe[GameManager.customerNo] + 1);

    /// <summary>Types each value on the panel and presses its Enter.</summary>
    public Play Fields(string panel, params string[] values) => Do(values.SelectMany(v => new[] { "type " + v, "click " + panel + "/enter" }).ToArray());

    /// <summary>Drags notes that add up to amount onto the drawer panel's targets, largest first.</summary>
    public Play Pay(string panel, int amount, string target = null)
    {
        foreach (int note in new[] { 100, 50, 20, 10, 5, 2, 1 })
            while (amount >= note)
            {
                Do($"drag {panel}/${note} {target ?? panel + "/Targets/$" + note}", "wait 1");
                amount -= note;
            }
        return this;
    }

    /// <summary>Hands the printed slip to the customer at the counter and checks that the task ended.</summary>
    public static void HandOver(Play p, string slip)
    {
        Assert.Equal(1f, O(slip).GetComponent<Image>().fillAmount);
        int before = GameManager.customerNo;
        p.Do($"drag {slip} {Customer}");
        Assert.False(Shown(slip));
        Assert.Equal(before + 1, GameManager.customerNo);
        Assert.True(PlayerPrefs.GetInt("CoinsEarned") > 0);
    }

    /// <summary>Types the deposit form as shown and proceeds; returns the amount.</summary>
    public static int Deposit(Play p)
    {
        p.Do("wait 2", "drag CashObject Computer");
        Assert.Equal(Name, Text("custname"));
        Assert.Equal(Account, Text("cashPanel/accNo"));
        Assert.Equal(DateTime.Now.Date.ToString("d"), Text("cashPanel/date"));
        string amount = Text("cashPanel/cash");
        p.Fields("cashPanel", Name, Account, amount);
        Assert.True(Shown("cashPanel/verifyingImage"));
        p.Do("wait 5.5", "click cashPanel/proceedBtn");
        Assert.False(Shown("cashPanel"));
        return int.Parse(amount);
    }
}
