/*
 * On mobile builds, moves the second instructions page's mainMenu and next buttons to (-150.2, 66)
 * and (160.2, 66), the same spots the first page uses.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_instructions2 : MonoBehaviour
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
        instructionRectangle.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-150.2f, 66f);
        instructionRectangle.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(0.9550714f, 0.9550716f);
        instructionRectangle.Find("next").GetComponent<RectTransform>().anchoredPosition = new Vector2(160.2f, 66f);
        // next gets 0.9 here while mainMenu keeps about 0.955, so the two buttons differ slightly
        // in size.
        instructionRectangle.Find("next").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);
    }
}
