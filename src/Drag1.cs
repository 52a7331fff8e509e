/*
 * Gives an object the grab and release handling of Drag without moving it. OnMouseDown records the
 * cursor offset, hides the cursor and raises the down event. OnMouseUp shows the cursor, raises
 * the up event and returns Indicator1 to sorting order 0 for Honey or Sugar.
 */
using UnityEngine;

/// <summary>
/// A collider is required for the OnMouse callbacks to fire.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public event System.Action ActionDownEvent;

    public event System.Action ActionMoveEvent;

    public event System.Action ActionUpEvent;

    private void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // This class has no OnDestroy, so the cursor comes back only through OnMouseUp.
        Cursor.visible = false;
        
        if (ActionDownEvent != null)
            ActionDownEvent();
           

        //Scene_8
        if (this.gameObject.transform.name == "Box")
        {
            if (this.gameObject.transform.position.x > -1.525f)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                        }
                    }
                }
            }
        }

        if (this.gameObject.transform.name == "Box1")
        {
            if (this.gameObject.transform.position.x > -1.525f)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                        }
                    }
                }
            }
        }
        
       

    }



    private void OnMouseUp()
    {
        // Shown again before the up event so listeners run with the cursor visible.
        Cursor.visible = true;
        if (ActionUpEvent != null)
            ActionUpEvent();
        
        if (this.gameObject.transform.name == "Honey")
        {
            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 0;
        }

        if (this.gameObject.transform.name == "Sugar")
        {
            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 0;
        }
    }
}
