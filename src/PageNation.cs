/*
 * Highlights one page indicator in a row to match the horizontal index of a SnapScrollRect. Awake
 * paints the indicators once at load, and the public onPageScrolled repeats the same pass whenever
 * a caller signals a page change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageNation : MonoBehaviour
{
    [SerializeField]
    private GameObject[] pages;

    [SerializeField]
    private SnapScrollRect snapscroll;

    void Awake()
    {
        for(var i = 0; i < pages.Length; i++)
        {
            // Only the entry at snapscroll.hIndex turns white; an out-of-range index leaves every
            // indicator in the other colour.
            if(i == snapscroll.hIndex)
            {
                pages[i].GetComponent<Image>().color = Color.white;
            }
            else
            {
                pages[i].GetComponent<Image>().color = new Color(66f / 255f, 66f / 255f, 66f / 255f, 0.5529412f);
            }
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onPageScrolled()
    {
        for (var i = 0; i < pages.Length; i++)
        {
            if (i == snapscroll.hIndex)
            {
                pages[i].GetComponent<Image>().color = Color.white;
            }
            else
            {
                pages[i].GetComponent<Image>().color = new Color(66f / 255f, 66f / 255f, 66f / 255f, 0.5529412f);
            }
        }
    }
}
