using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the level's state and data that every script reads. Awake sets up the level in levelNo:
/// which customers come, in what order, what each one asks for, and which machine may break.
/// </summary>
public class GameManager : MonoBehaviour
{
    // Data for the six counter slots, indexed by customersToServe.
    public static string[] customerNames = { "Ann Lee", "Omar Khan", "Mia Ross", "Ben Cole", "Zoe Hart", "Sam Reid" };
    public static string[] customerAccounts = { "40213", "51876", "32940", "67125", "29583", "81467" };
    // The amounts the drawers have a note stack for.
    public static int[] customerAmmount = { 10, 20, 25, 50, 75, 100 };
    public static string[] amountWords = { "Ten", "Twenty", "Twenty Five", "Fifty", "Seventy Five", "One Hundred" };
    public static int[] balance = { 1250, 830, 4120, 975, 2360, 540 };
    public static int[] previous = { 1204, 3310, 587, 2046, 915, 4472 };
    public static int[] current = { 1290, 3425, 640, 2198, 1037, 4561 };
    public static int[] adjustmentAmm = { 5, 12, 8, 15, 3, 20 };
    // A customer's patience in seconds, indexed by levelNo.
    public static float[] timeArray = { 60, 60, 58, 56, 54, 52, 50, 48, 46, 44, 42, 40, 38, 36, 34, 32, 30, 28, 26 };

    public static int levelNo = 1;
    public static List<int> customersToServe = new List<int>();
    // Task codes for each queued customer: 3 deposit, 2 bill, 1 cheque, 0 balance.
    public static List<List<int>> AllCustomersTasks = new List<List<int>>();
    // The index of each queued customer's last task.
    public static List<int> individualTasks = new List<int>();
    public static int customerNo, customerIndividualTask;
    public static int amount, billNo, slipNo;
    public static int randomForMachine, randomForDeadMachine;
    public static bool PauseGamePlay;

    void Awake()
    {
        customerNo = 0;
        customerIndividualTask = 0;
        customersToServe.Clear();
        AllCustomersTasks.Clear();
        individualTasks.Clear();
        // Two customers on level 1, one more each level, at most the six slots.
        int count = Mathf.Min(levelNo + 1, customerNames.Length);
        List<int> slots = new List<int> { 0, 1, 2, 3, 4, 5 };
        for (int i = 0; i < count; i++)
        {
            int pick = Random.Range(0, slots.Count);
            customersToServe.Add(slots[pick]);
            slots.RemoveAt(pick);
            List<int> tasks = new List<int>();
            int taskCount = Random.Range(1, 3);
            for (int t = 0; t < taskCount; t++)
            {
                tasks.Add(Random.Range(0, 4));
            }
            AllCustomersTasks.Add(tasks);
            individualTasks.Add(taskCount - 1);
        }
        // Which machine may break on levels 3, 6 ... 18: randomForDeadMachine 0 computer, 1 cheque
        // scanner, 2 counting machine, 3 bill scanner; randomForMachine 1 arms the slip printer.
        randomForMachine = Random.Range(0, 2);
        randomForDeadMachine = Random.Range(0, 4);
    }
}
