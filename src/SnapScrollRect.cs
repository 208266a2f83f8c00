using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Horizontal paging scroll: a swipe moves one page, then onPageChanged tells the listeners.
/// </summary>
public class SnapScrollRect : MonoBehaviour, IEndDragHandler
{
    public int hIndex;

    public UnityEvent onPageChanged = new UnityEvent();

    [SerializeField]
    private RectTransform content;

    [SerializeField]
    private int pageCount;

    [SerializeField]
    private float pageWidth;

    /// <summary>
    /// A swipe to the left goes to the next page, one to the right to the previous page, never
    /// past the first or last page.
    /// </summary>
    public void OnEndDrag(PointerEventData e)
    {
        if (e.position.x < e.pressPosition.x)
        {
            hIndex = Mathf.Min(hIndex + 1, pageCount - 1);
        }
        else if (e.position.x > e.pressPosition.x)
        {
            hIndex = Mathf.Max(hIndex - 1, 0);
        }
        content.anchoredPosition = new Vector2(-hIndex * pageWidth, content.anchoredPosition.y);
        onPageChanged.Invoke();
    }
}
