/*
 * On a mobile build, the first instructions page replaces three text blocks with touch-based
 * wording and moves the mainMenu and next buttons to either side of the anchor at y 66.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_instructions1 : MonoBehaviour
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
        // These strings overwrite the scene's text at runtime; the \n breaks set each line by
        // hand, and Text (2) is left as authored.
        instructionRectangle.Find("Text").GetComponent<Text>().text = "Adjust your viewing\nangle by dragging your\nfinger left or right.";
        instructionRectangle.Find("Text (1)").GetComponent<Text>().text = "To control aircraft,\ntap on them directly.\n(Do not tap on tag).";
        instructionRectangle.Find("Text (3)").GetComponent<Text>().text = "Access game settings;\nView game from different\ncamera perspectives.";
        // The buttons sit about 310 units apart, at x -150.2 and 160.2, both scaled to roughly
        // 0.955.
        instructionRectangle.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-150.2f, 66f);
        instructionRectangle.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(0.9550714f, 0.9550716f);
        instructionRectangle.Find("next").GetComponent<RectTransform>().anchoredPosition = new Vector2(160.2f, 66f);
        instructionRectangle.Find("next").GetComponent<RectTransform>().localScale = new Vector2(0.9550714f, 0.9550716f);
    }
}
