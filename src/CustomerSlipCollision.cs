/*
 * When a collider tagged "Customer" enters this slip's trigger, the slip and its hints are hidden,
 * the zoom object is pulled back, and the customer is walked to a fixed spot before the six chair
 * buttons are enabled. The trigger starts two coroutines that run side by side. ZoomOut tweens the
 * view back and later moves the slip. moveTowardsChairs steps through animator triggers and iTween
 * moves for about 3.7 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerSlipCollision : MonoBehaviour
{
    public GameObject chairBtn1, chairBtn2, chairBtn3, chairBtn4, chairBtn5, chairBtn6, counter;
    public GameObject zoomObject, requestPopup, hintOnChairObject;
    public GameObject[] ticks, taskReq;
    public GameObject hintOnSlip;
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {

        // Hiding the slip's image and turning off both colliders stops this contact from
        // triggering again while the coroutines run.
        if (coll.gameObject.tag == "Customer")
        {
            this.GetComponent<Image>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            coll.gameObject.GetComponent<Animator>().SetTrigger("Idle");
            hintOnSlip.gameObject.SetActive(false);
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            requestPopup.gameObject.SetActive(false);
            StartCoroutine(ZoomOut());
            deactiveTicks();
            deactiveRequest();
            StartCoroutine(moveTowardsChairs(coll));
        }

    }
    void deactiveRequest()
    {
        for (int i = 0; i < taskReq.Length; i++)
        {
            taskReq[i].gameObject.SetActive(false);
        }
    }
    void deactiveTicks()
    {
        for (int i = 0; i < ticks.Length; i++)
        {
            ticks[i].gameObject.SetActive(false);
        }
    }
    IEnumerator ZoomOut()
    {
        iTween.MoveTo(zoomObject.gameObject, iTween.Hash("position", new Vector3(1.2f, 9f, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(zoomObject.gameObject, iTween.Hash("scale", new Vector3(0.577f, 0.577f, 0.577f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        // This runs 2 seconds in, after the 1-second zoom tween has ended, so the hidden slip is
        // moved once the view is settled.
        transform.localPosition = new Vector3(-461.3f, 57.6f, 0);

    }
    IEnumerator moveTowardsChairs(Collider2D customerObj)
    {
        // The 1-second delay makes the customer's walk start as the zoom-out tween finishes.
        yield return new WaitForSeconds(1f);
        customerObj.gameObject.GetComponent<Animator>().SetTrigger("FrontAnim");
        iTween.MoveTo(customerObj.gameObject, iTween.Hash("position", new Vector3(-7f, -240f, 0f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(customerObj.gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0.8f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        // The wait matches the 1-second move and scale tweens, so Idle is set once the customer
        // has arrived.
        yield return new WaitForSeconds(1f);
        customerObj.gameObject.GetComponent<Animator>().SetTrigger("Idle");
       
        yield return new WaitForSeconds(1.2f);
        hintOnChairObject.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // The chairs become clickable 3.7 seconds after contact, half a second after the chair
        // hint appears.
        ChairBtnActive();
    }
    //EnableAllButtons
    void ChairBtnActive()
    {
        // Only each chair's Button component is enabled, and the GameObjects' active state is left
        // as it is.
        chairBtn1.gameObject.GetComponent<Button>().enabled = true;
        chairBtn2.gameObject.GetComponent<Button>().enabled = true;
        chairBtn3.gameObject.GetComponent<Button>().enabled = true;
        chairBtn4.gameObject.GetComponent<Button>().enabled = true;
        chairBtn5.gameObject.GetComponent<Button>().enabled = true;
        chairBtn6.gameObject.GetComponent<Button>().enabled = true;
    }

}
