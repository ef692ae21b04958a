/*
 * On mobile builds, doubles the traffic-pattern screen's header and panel and moves the header 88
 * units down from its anchor, while the two pattern buttons and Back are reset to unit scale.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_choose_traffic_pattern : MonoBehaviour
{
    void Start()
    {
        setMobilePositions();
    }

    public void setMobilePositions()
    {
        if (GameManager.forMobile)
        {
            RectTransform rectTrafPai = GetComponent<RectTransform>();
            rectTrafPai.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -88f);
            rectTrafPai.Find("header").GetComponent<RectTransform>().localScale = new Vector2(2.0f, 2.0f);
			
			// Scale 1 overrides whatever scale the scene gave these buttons.
			rectTrafPai.Find("Pattern A").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
            rectTrafPai.Find("Pattern B").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
			
            rectTrafPai.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(1.0f, 1.0f);

            rectTrafPai.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2.0f, 2.0f);
        }
    }
}
