/*
 * Drags a UI image with the mouse and tweens it back to its saved local position on release,
 * skipping images tagged NotMove; BeginDrag stores the object, Drag moves it, EndDrag returns and
 * clears it.
 */
using UnityEngine;

public class ItemsDrag : MonoBehaviour {
    
    private GameObject imageToMove;
    private Vector3 ItemPos;
    
	void Start () {
	
	}
    
    public void BeginDrag(RectTransform image)
    {
        if (image.gameObject.tag != "NotMove")
        {
            // Only the first image is captured until EndDrag clears the field.
            if (imageToMove == null)
            {
                ItemPos = image.transform.localPosition;
                imageToMove = image.gameObject;
            }
        }
    }
    
    public void Drag(RectTransform image)
    {

        if (image.tag != "NotMove")
        {
            if (imageToMove)
            {
                // Depth 10 sets how far in front of the main camera the point lands.
                imageToMove.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            }
        }
    }
    
    public void EndDrag(RectTransform image)
    {

        if (image.tag != "NotMove")
        {
        

            if (imageToMove != null)
            {
                iTween.MoveTo(imageToMove, iTween.Hash("position", ItemPos, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
            }
        
        }
        
        // Cleared even for NotMove images, so a new drag can start.
        imageToMove = null;

    }
    
}
