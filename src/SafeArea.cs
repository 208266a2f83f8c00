/*
 * Moves this UI element down once at Awake on screens narrower than 9:19, by 157 screen pixels
 * converted to canvas reference units.
 */
using UnityEngine;

/// <summary>
/// 上下にノッチが入っているスマホにおいて、自分のオブジェクトを調整する
/// </summary>
public class SafeArea : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.CanvasScaler parentCanvas;

    private void Awake()
    {
        if ((float)Screen.width / Screen.height < 9f / 19f)
        {
            var offset = Vector3.zero;
            // Example: 1080x2400 screen, reference height 1920: 157*1920/2400 = 125.6.
            offset.y = 157f * parentCanvas.referenceResolution.y / Screen.height;
            transform.GetComponent<RectTransform>().anchoredPosition -= (Vector2)(offset);
        }
    }
}
