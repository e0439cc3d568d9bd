/*
 * Lets an object with a collider follow the mouse while it is dragged, then snaps it back on
 * release to where the press began. That start position is kept in the GameManager singleton, so
 * only one drag at a time is tracked. Listeners hear press, move and release through the three
 * events, and certain names or tags play the pickingSound on press.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour {
   
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
	private Vector3 screenPoint;
	private Vector3 offset;

	
	private void OnMouseDown(){
        GameManager.Instance.is_old_position = gameObject.transform.position;
        // offset keeps the grabbed point under the cursor instead of jumping the object's centre
        // to it. screenPoint is not set in this class, so its z stays 0.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        if (transform.name == "sezer" || transform.name == "loadedBasket1" || transform.name == "loadedBasket2" ||  transform.name == "sheet1" || transform.name == "sheet2" || transform.name == "sheet3" || transform.name == "sheet4")
        {
            Debug.Log("seeser");
            GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
        }
        if (transform.tag == "plant1Cotton" || transform.tag == "plant2Cotton" || transform.tag == "plant3Cotton" || transform.tag == "plant4Cotton" || transform.tag == "loadingBoxes" || transform.tag == "lastBoxes" || transform.tag == "garageItems" || transform.tag == "packedPamper")
        {
            GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
        }
    }
	
	private void OnMouseDrag(){
        
        Vector3 mousePoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 targetPosition = Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		transform.position = targetPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }
	
	private void OnMouseUp() {
        Cursor.visible = true;
        // Accepted drops avoid this reset because basketLoadingScript destroys this component in
        // its trigger handler before the mouse is released.
        gameObject.transform.position = GameManager.Instance.is_old_position;
        if (ActionUpEvent != null) {
			ActionUpEvent();
		}
	}
}
