/*
 * Withdraws cash from a shared balance when a bill of one denomination is dropped onto the
 * withdrawal area, one bill per drop. The object's name picks the denomination, and the drop is
 * refused if it would take GameManager.amount below zero. Each drop that is accepted updates the
 * calculator text, shows one copy of that bill under prefParent and hides this bill's image for a
 * second. Once the balance reaches zero, the spawned bills are destroyed and the OK button
 * appears. The balance is set elsewhere, for example from a scanned bill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChequeDrawer : MonoBehaviour {
	int x;
	int amount;
	public Text calculatorDisp;
	public GameObject okBtn;
	public GameObject hintAwayFromCash;
	/// <summary>
	/// One of these prefabs is spawned as the visible withdrawn bill; which one depends on this
	/// object's name.
	/// </summary>
	public GameObject dollarPref1;
	public GameObject dollarPref2;
	public GameObject dollarPref5;
	public GameObject dollarPref10;
	public GameObject dollarPref20;
	public GameObject dollarPref50;
	public GameObject dollarPref100;

	/// <summary>
	/// These keep the spawned copy so that repeated drops of the same bill reuse one instance.
	/// After DisablePrefabs destroys it, Unity's null comparison reports it as null, so the next
	/// drop spawns a new one.
	/// </summary>
	GameObject dollarObj1;
	GameObject dollarObj2;
	GameObject dollarObj5;
	GameObject dollarObj10;
	GameObject dollarObj20;
	GameObject dollarObj50;
	GameObject dollarObj100;

	/// <summary>
	/// DisablePrefabs destroys every child of this parent, not only the bills spawned by this
	/// component.
	/// </summary>
	public GameObject prefParent;

	void Start()
	{
		CurrencyInDrawer();
	}

	/// <summary>
	/// This re-reads the shared balance into the display. Start calls it so the display is correct
	/// before any drop.
	/// </summary>
	public void CurrencyInDrawer()
	{
		calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "CashWithdraw")
		{
			// The denomination comes from this object's own name, not from the collider. An object
			// with any other name withdraws nothing.
			if(gameObject.name == "$1")
			{
				// A drop is ignored when it would leave a negative balance. With 7 left, $5 leaves
				// 2, a second $5 is ignored, and $2 then brings the balance to 0.
				if(GameManager.amount - 1 >= 0)
				{
					GameManager.amount = GameManager.amount - 1;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj1 == null)
					{
						var go = Instantiate(dollarPref1) as GameObject;
						// Passing false keeps the prefab's local position, rotation and scale
						// relative to prefParent instead of preserving its world placement.
						go.transform.SetParent(prefParent.transform, false);
						dollarObj1 = go.gameObject;
					}
					// Each accepted drop starts its own one-second coroutine.
					StartCoroutine(EnableObj());
				}
			}
			else if(gameObject.name == "$2")
			{
				if(GameManager.amount - 2 >= 0)
				{
					GameManager.amount = GameManager.amount - 2;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj2 == null)
					{
						var go = Instantiate(dollarPref2) as GameObject;
						go.transform.SetParent(prefParent.transform, false);
						dollarObj2 = go.gameObject;
					}
					StartCoroutine(EnableObj());
				}
			}
			else if(gameObject.name == "$5")
			{
				if(GameManager.amount - 5 >= 0)
				{
					GameManager.amount = GameManager.amount - 5;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj5 == null)
					{
						var go = Instantiate(dollarPref5) as GameObject;
						go.transform.SetParent(prefParent.transform, false);
						dollarObj5 = go.gameObject;
					}
					StartCoroutine(EnableObj());
				}
			}
			else if(gameObject.name == "$10")
			{
				if(GameManager.amount - 10 >= 0)
				{
					GameManager.amount = GameManager.amount - 10;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj10 == null)
					{
						var go = Instantiate(dollarPref10) as GameObject;
						go.transform.SetParent(prefParent.transform, false);
						dollarObj10 = go.gameObject;
					}
					StartCoroutine(EnableObj());
				}
			}
			else if(gameObject.name == "$20")
			{
				if(GameManager.amount - 20 >= 0)
				{
					GameManager.amount = GameManager.amount - 20;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj20 == null)
					{
						var go = Instantiate(dollarPref20) as GameObject;
						go.transform.SetParent(prefParent.transform, false);
						dollarObj20 = go.gameObject;
					}
					StartCoroutine(EnableObj());
				}
			}
			else if(gameObject.name == "$50")
			{
				if(GameManager.amount - 50 >= 0)
				{
					GameManager.amount = GameManager.amount - 50;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj50 == null)
					{
						var go = Instantiate(dollarPref50) as GameObject;
						go.transform.SetParent(prefParent.transform, false);
						dollarObj50 = go.gameObject;
					}
					StartCoroutine(EnableObj());
				}
			}
			else if(gameObject.name == "$100")
			{
				if(GameManager.amount - 100 >= amount)
				{
					GameManager.amount = GameManager.amount - 100;
					calculatorDisp.gameObject.GetComponent<Text>().text = "" + GameManager.amount;
					if(dollarObj100 == null)
					{
						var go = Instantiate(dollarPref100) as GameObject;
						go.transform.SetParent(prefParent.transform, false);
						dollarObj100 = go.gameObject;
					}
					StartCoroutine(EnableObj());
				}
			}
		}
	}

	public void DisablePrefabs()
	{
		for (int i = 0; i < prefParent.transform.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount and the child indices
			// stay the same while this loop runs.
			Destroy(prefParent.transform.GetChild(i).transform.gameObject);
		}
	}

	IEnumerator EnableObj()
	{
		// The bill's image is hidden for one second to show that it was taken.
		this.gameObject.GetComponent<Image>().enabled = false;
		yield return new WaitForSeconds (1f);
		this.gameObject.GetComponent<Image>().enabled = true;

		// The zero check runs after the wait, so the OK button appears one second after the drop
		// that emptied the balance.
		if(GameManager.amount == 0)
		{
			hintAwayFromCash.gameObject.SetActive(false);
			DisablePrefabs();
			okBtn.gameObject.SetActive(true);
		}
	}
}
