/*
 * Lets a UI element follow the pointer while it is dragged, then returns it to the local position
 * it had at Start once the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragObject : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Vector3 startR;
    RectTransform r;
    public static string dragText = string.Empty;
    // Use this for initialization
    void Start()
    {
        r = GetComponent<RectTransform>();
        // Recorded once, so every drag ends back at this spot.
        startR = r.localPosition;
    }


    public void OnBeginDrag(PointerEventData e)
    {
        Debug.Log("OnBegin");
    }
    

    public void OnDrag(PointerEventData e)
    {
        Debug.Log("OnDragme");
        // Assigns the screen-space pointer position directly as the world position.
        r.position = e.position;
    }

    public void OnEndDrag(PointerEventData e)
    {
        Debug.Log("OnEnd:"); Debug.Log(e.pointerDrag.name);
        r.localPosition = startR;
    }
}
