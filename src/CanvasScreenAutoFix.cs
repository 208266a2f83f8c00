/*
 * Sets the CanvasScaler match once on wake from the screen aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScreenAutoFix:MonoBehaviour
{

    void Awake()
    {

        // For example, 1080x2340 gives 0.46 < 0.5625, so it matches width (0).
        if (1f * Screen.width / Screen.height < 9f / 16f)
        {
            GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
        }
        else
        {
            GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        }
    }


}
