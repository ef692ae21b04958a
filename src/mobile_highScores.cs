/*
 * On mobile builds, moves the high-score screen's MainMenu and LocalScores buttons to either side
 * of the anchor, at x -220 and 206 with y 47, and enlarges both by half.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_highScores : MonoBehaviour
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
        // Both buttons must exist as direct children of this object for Find to return them.
        RectTransform rectTrafPai = GetComponent<RectTransform>();
        rectTrafPai.Find("MainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-220f, 47f);
        rectTrafPai.Find("MainMenu").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);
        rectTrafPai.Find("LocalScores").GetComponent<RectTransform>().anchoredPosition = new Vector2(206f, 47f);
        rectTrafPai.Find("LocalScores").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);
    }
}
