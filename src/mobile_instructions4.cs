/*
 * On mobile builds, the last instructions page moves the keyboard and achievements blocks up to y
 * 760 and 704 and a text block down to -747, relative to their anchors, and puts a single mainMenu
 * button at (140, 65) scaled to 0.95.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_instructions4 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (GameManager.forMobile)
        {
            setMobilePositions();
        }
    }

    public void setMobilePositions()
    {
        RectTransform instructionRectangle = GetComponent<RectTransform>();
        instructionRectangle.Find("keyboard stuff").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 760f);
        instructionRectangle.Find("achievements").GetComponent<RectTransform>().anchoredPosition = new Vector2(-5f, 704f);
        instructionRectangle.Find("Text (5)").GetComponent<RectTransform>().anchoredPosition = new Vector2(28f, -747f);
        instructionRectangle.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(140f, 65f);
        instructionRectangle.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(0.95f, 0.95f);
    }
}
