/*
 * Moves this object to the mouse pointer's screen position whenever OnDrag is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableUIElement : MonoBehaviour {

    public void OnDrag() {
        transform.position = Input.mousePosition;
    }

}
