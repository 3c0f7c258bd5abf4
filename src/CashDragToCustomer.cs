/*
 * Hands a finished document to the customer. When this object's trigger meets one tagged
 * "Customer", a branch chosen by this object's name plays the particle effect, moves the object
 * back to a fixed local position, turns off its collider, hides it and hides the matching hint.
 * Whatever the name, the computer's collider is then turned back on, the customer's collider is
 * turned off, and CustomerArrived.Checking is called.
 */
using UnityEngine;

public class CashDragToCustomer : MonoBehaviour {

    public GameObject computer;
    public GameObject particle;
    public GameObject hintTowardsCustomer,hintTowardsCustomerCheque;
    public CustomerArrived _CustomerArrived;
    Gameplay _Gameplay;

    void Start () {
        _Gameplay = FindObjectOfType<Gameplay>();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Customer")
        {
            if (this.gameObject.name == "AmountWithdrawCheque")
            {
                particle.gameObject.SetActive(true);
                // The object returns to its resting position before it is hidden, so it starts
                // there when it is shown again; turning off its collider stops the hidden object
                // from triggering again.
                gameObject.transform.localPosition = new Vector3(-71.4f ,-266, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.SetActive(false);
                hintTowardsCustomerCheque.gameObject.SetActive(false);
            }
            else if (this.gameObject.name == "DepositCashSlip")
            {
                particle.gameObject.SetActive(true);
                gameObject.transform.localPosition = new Vector3(177.3f, -60.9f, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // Empties the slip image so that it is blank the next time it is shown; the cheque
                // branch leaves its Image untouched.
                gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
                gameObject.SetActive(false);
                hintTowardsCustomer.gameObject.SetActive(false);
            }
            else if (this.gameObject.name == "BalanceSlip")
            {
                particle.gameObject.SetActive(true);
                gameObject.transform.localPosition = new Vector3(177.3f, -60.9f, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
                gameObject.SetActive(false);
                hintTowardsCustomer.gameObject.SetActive(false);
            }
            else if (this.gameObject.name == "BillPaySlip")
            {
                particle.gameObject.SetActive(true);
                gameObject.transform.localPosition = new Vector3(179.5f, -60.9f, 0);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
                gameObject.SetActive(false);
                hintTowardsCustomer.gameObject.SetActive(false);
            }
            // These last three steps run for any object with this script that touches the
            // customer, including names outside the four branches.
            computer.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            // Turning off the customer's collider means a second document cannot be delivered on
            // the same contact.
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _CustomerArrived.Checking();
        }
    }
}
