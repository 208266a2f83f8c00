/*
 * Shifts this UI element down once at Awake when the long screen side exceeds 2.15 times the short
 * side, in either orientation.
 */
using UnityEngine;

/// <summary>
/// 上下にノッチが入っているスマホにおいて、自分のオブジェクトを調整する
/// </summary>
public class SafeAreaItems : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.CanvasScaler parentCanvas;

    [SerializeField]
    private float offset;

    private void Awake()
    {
        if ((float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height) > 2.15f)
        {
            var offsetPos = Vector3.zero;
            // Example: offset 28, height 2400, reference 1920 gives (72+28)*1920/2400 = 80 units.
            offsetPos.y = (72f + offset) * parentCanvas.referenceResolution.y / Screen.height;
            transform.GetComponent<RectTransform>().anchoredPosition -= (Vector2)(offsetPos);
        }
    }
}
