using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scores the level: coins for each finished task, the customers served and their patience, and the
/// level complete panel.
/// </summary>
public class Gameplay : MonoBehaviour
{
    public Text coinsText, customersServedText, averagePatienceText;
    public GameObject levelCompletePanel, particlesOnLevelComplete, particlesOnLevelComplete2, particlesOnLevelComplete3;
    int customersServed;
    float totalHealth;

    // The coins saved by earlier plays are shown from the start, so a repair's cost can be weighed.
    void Start()
    {
        coinsText.text = PlayerPrefs.GetInt("CoinsEarned").ToString();
    }

    // A finished task earns coins for the patience left: a full bar gives 10.
    public void TaskComplete(float health)
    {
        int coins = PlayerPrefs.GetInt("CoinsEarned") + Mathf.RoundToInt(health * 10);
        PlayerPrefs.SetInt("CoinsEarned", coins);
        coinsText.text = coins.ToString();
    }

    public void CustomerServed()
    {
        customersServed++;
    }

    public void AverageHealth(float health)
    {
        totalHealth += health;
    }

    public void LevelCompleted()
    {
        levelCompletePanel.SetActive(true);
        particlesOnLevelComplete.SetActive(true);
        particlesOnLevelComplete2.SetActive(true);
        particlesOnLevelComplete3.SetActive(true);
        customersServedText.text = customersServed.ToString();
        averagePatienceText.text = (customersServed == 0 ? 0 : Mathf.RoundToInt(totalHealth / customersServed * 100)) + "%";
    }
}
