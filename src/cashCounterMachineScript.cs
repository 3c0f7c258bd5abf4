/*
 * Acts as a cash drop zone. When a collider tagged "Counting" enters, it shows the amount, locks
 * the drawer and plays a note animation. On some levels a random flag in GameManager stops
 * counting and calls up a service prompt instead. Afterwards, either the slip machine breaks and
 * pauses the game, or a deposit or bill slip fills in, chosen by this object's name. deactiveNotes
 * then hides the zone and resets it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cashCounterMachineScript : MonoBehaviour
{
	/// <summary>
	/// Index into customers, read from customersToServe at the current customerNo.
	/// </summary>
	private int temp;
	public GameObject drawer;
	public GameObject hintTowardsCounterMachine;
	public GameObject serviceObject;
	public GameObject smokeParticles;
	public GameObject amountText;
	public GameObject[] customers;
	public GameObject note1;
	public GameObject recieptMachine;
	public GameObject servicePopupOnSlipMachine;
	public Sprite[] slipMachine;//0 for lifted slip, 1 for normal slip
	public GameObject depositSlip, billSlip;
	public GameObject hintTowardsCustomer;
	void Start ()
	{
	
	}
	void OnTriggerEnter2D (Collider2D coll)
	{
		// On levels 3 through 18 in steps of three, a dead-machine roll of 2 with randomForMachine
		// 0 shows the service object instead of counting. Setting the flag to -1 lets the next
		// entry count normally.
		if (GameManager.levelNo == 3 || GameManager.levelNo == 6 || GameManager.levelNo == 9 || GameManager.levelNo == 12 || GameManager.levelNo == 15 || GameManager.levelNo == 18) {
			if (GameManager.randomForDeadMachine == 2) {
				if (GameManager.randomForMachine == 0) {
					GameManager.randomForMachine = -1;
					serviceObject.gameObject.SetActive (true);
					hintTowardsCounterMachine.gameObject.SetActive (false);
				} else {
					CashMachine (coll);
				}
			} else {
				CashMachine (coll);
			}
		} else {
			CashMachine (coll);
		}
		
	}
	void CashMachine (Collider2D coll)
	{
		if(coll.gameObject.tag=="Counting"){
			amountText.gameObject.GetComponent<Text>().text=GameManager.amount.ToString();
			temp=GameManager.customersToServe[GameManager.customerNo];
			// Marks the zone as busy while notes animate; deactiveNotes sets the tag back to
			// "Move".
			tag="NotMove";
			hintTowardsCounterMachine.gameObject.SetActive(false);
			StartCoroutine(currencyAnimation());
			drawer.gameObject.GetComponent<Button>().interactable=false;
			customers [temp].gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
	}
	IEnumerator notesCount()
	{
		yield return new WaitForSeconds (0.5f);

		StartCoroutine (currencyAnimation ());
	}
	IEnumerator currencyAnimation(){
		this.gameObject.GetComponent<Image>().enabled=false;
		note1.SetActive(true);
		note1.gameObject.GetComponent<Animator>().SetTrigger("StartAnim");
		yield return new WaitForSeconds(0.5f);
		note1.gameObject.GetComponent<Animator>().SetTrigger("Idle");
		yield return new WaitForSeconds(1f);
		note1.gameObject.GetComponent<Image>().enabled=false;
		yield return new WaitForSeconds(1f);
		// Any multiple of three passes here, not just the six listed levels. With timeScale 0,
		// scaled waits stall until something resets it.
		if(GameManager.levelNo%3==0 && GameManager.randomForMachine==1){
			GameManager.randomForMachine=-1;
			recieptMachine.gameObject.GetComponent<Image>().sprite=slipMachine[0];
			Time.timeScale=0;
			servicePopupOnSlipMachine.gameObject.SetActive(true);
			deactiveNotes();
		}else{
			StartCoroutine(slipAnim());
		}
	}
	IEnumerator slipAnim()
	{
		yield return new WaitForSeconds(0.6f);
		amountText.gameObject.GetComponent<Text>().text="0";
		// Any other object name fills no slip and leaves the zone active and tagged "NotMove".
		if(this.gameObject.name=="CashGiven"){
			depositSlip.SetActive(true);
			depositSlip.gameObject.GetComponent<BoxCollider2D>().enabled=true;
			// Ten steps of 0.1 at 0.09 s each raise fillAmount by 1.0 over about 0.9 s, for
			// example from 0 to full.
			for(int i=0;i<10;i++){
				depositSlip.gameObject.GetComponent<Image>().fillAmount+=0.1f;
				yield return new WaitForSeconds (0.09f);
			}
			hintTowardsCustomer.SetActive(true);
			deactiveNotes();
		}else if(this.gameObject.name=="CashGivenForBill"){
			billSlip.SetActive(true);
			billSlip.gameObject.GetComponent<BoxCollider2D>().enabled=true;
			for(int i=0;i<10;i++){
				billSlip.gameObject.GetComponent<Image>().fillAmount+=0.1f;
				yield return new WaitForSeconds (0.09f);
			}
			hintTowardsCustomer.SetActive(true);
			deactiveNotes();
		}
	}
	/// <summary>
	/// Re-enables both Images while hiding their objects, so the next run starts visible. It also
	/// snaps the zone back to local position (-113, 60).
	/// </summary>
	void deactiveNotes()
	{
		note1.SetActive(false);
		note1.gameObject.GetComponent<Image>().enabled=true;
		tag="Move";
		// Deactivating stops this object's coroutines, which is why slipAnim calls this as its
		// last step.
		this.gameObject.SetActive(false);
		this.gameObject.GetComponent<Image>().enabled=true;
		transform.localPosition=new Vector3(-113f,60f,0f);
		
	}
}
