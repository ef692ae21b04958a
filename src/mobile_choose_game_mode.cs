/*
 * Resizes the game-mode menu for mobile builds when Start runs: with GameManager.forMobile set, it
 * moves and scales the header and stacks four mode buttons in one column, otherwise it leaves the
 * scene layout untouched.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_choose_game_mode : MonoBehaviour
{
    void Start()
    {
        setMobilePositions();
    }
    
    /// <summary>
    /// Unlike the level screen, the forMobile check lives inside this method, so calling it
    /// directly on a non-mobile build does nothing.
    /// </summary>
    public void setMobilePositions()
    {
        if (GameManager.forMobile)
        {
            RectTransform rectTrafPai = GetComponent<RectTransform>();

            rectTrafPai.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -83f);
            rectTrafPai.Find("header").GetComponent<RectTransform>().localScale = new Vector2(2.0f, 2.0f);
            // The four mode buttons share x -368 and step down 100 units each, through y 128, 28,
            // -72 and -172, all at 0.8 scale.
            rectTrafPai.Find("ContinuousPlay").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, 128f);
            rectTrafPai.Find("ContinuousPlay").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            rectTrafPai.Find("BuildingTraffic").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, 28f);
            rectTrafPai.Find("BuildingTraffic").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            rectTrafPai.Find("TimeTrial").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, -72f);
            rectTrafPai.Find("TimeTrial").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            rectTrafPai.Find("Move100").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368f, -172f);
            rectTrafPai.Find("Move100").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            rectTrafPai.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(1.0f, 1.0f);

            rectTrafPai.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2.0f, 2.0f);
        }
    }
}
