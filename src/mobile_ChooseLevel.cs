/*
 * Adapts the level-selection screen for mobile builds by repositioning and rescaling its named
 * child elements in Start. When GameManager.forMobile is set, setMobilePositions lays out eight
 * airport tiles in a four-by-two grid, with labels beneath them and buy buttons over seven of
 * them. When GameManager.fullMobileVersion is set, hidePurchaseComponents then moves the wait
 * message, the buy buttons, and the restore and help buttons to a y of -1000. Both methods only
 * write anchoredPosition and localScale, found through Transform.Find on direct children, so each
 * named child must exist or the method throws at that line.
 */
using UnityEngine;
using UnityEngine.UI;
public class mobile_ChooseLevel : MonoBehaviour
{
    void Start()
    {
        // The two flags are read independently, so a non-mobile build with fullMobileVersion set
        // still gets the purchase elements moved, while every other element keeps its editor
        // position.
        if(GameManager.forMobile)
            setMobilePositions();

        // Must run after setMobilePositions: both write the anchoredPosition of the same buy, wait
        // and help elements and the later call wins, while the scales set earlier are kept.
        if (GameManager.fullMobileVersion)
            hidePurchaseComponents();
    }

    /// <summary>
    /// Every value is an absolute anchored position or scale, so calling it again gives the same
    /// layout; it does not check forMobile itself.
    /// </summary>
    public void setMobilePositions()
    {

        RectTransform rectTrafPai = GetComponent<RectTransform>();
        // The header moves 69 units below its anchor and grows about 1.46 times; the blocks after
        // it follow the same Find, then position, then scale pattern.
        rectTrafPai.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -69f);
        rectTrafPai.Find("header").GetComponent<RectTransform>().localScale = new Vector2(1.456568f, 1.456568f);
        rectTrafPai.Find("pleaseWait").GetComponent<RectTransform>().anchoredPosition = new Vector2(-3f, 283f);
        rectTrafPai.Find("pleaseWait").GetComponent<RectTransform>().localScale = new Vector2(1.616569f, 1.616569f);
        // Airport tiles form a grid of four columns at x -500, -168, 166 and 500 and two rows at y
        // 157 and -125, each tile scaled to 0.3159.
        rectTrafPai.Find("LondonCity").GetComponent<RectTransform>().anchoredPosition = new Vector2(-500f, 157f);
        rectTrafPai.Find("LondonCity").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("Chicago").GetComponent<RectTransform>().anchoredPosition = new Vector2(-168f, 157f);
        rectTrafPai.Find("Chicago").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("JFK").GetComponent<RectTransform>().anchoredPosition = new Vector2(166f, 157f);
        rectTrafPai.Find("JFK").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("SanFrancisco").GetComponent<RectTransform>().anchoredPosition = new Vector2(500f, 157f);
        rectTrafPai.Find("SanFrancisco").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("Miami").GetComponent<RectTransform>().anchoredPosition = new Vector2(-500f, -125f);
        rectTrafPai.Find("Miami").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("Toronto").GetComponent<RectTransform>().anchoredPosition = new Vector2(-168f, -125f);
        rectTrafPai.Find("Toronto").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("Lukla").GetComponent<RectTransform>().anchoredPosition = new Vector2(166f, -125f);
        rectTrafPai.Find("Lukla").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        rectTrafPai.Find("HongKong").GetComponent<RectTransform>().anchoredPosition = new Vector2(500f, -125f);
        rectTrafPai.Find("HongKong").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);
        // Each label sits about 108 units below its tile: London City's tile at y 157 puts its
        // label at 49, and the bottom row's -125 puts its labels at -232.
        rectTrafPai.Find("londoncity_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-497f, 49f);
        rectTrafPai.Find("londoncity_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("chicago_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-172f, 49f);
        rectTrafPai.Find("chicago_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("jfk_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(165f, 49f);
        rectTrafPai.Find("jfk_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("sanfrancisco_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, 49f);
        rectTrafPai.Find("sanfrancisco_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("miami_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-497f, -232f);
        rectTrafPai.Find("miami_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("toronto_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-172f, -232f);
        rectTrafPai.Find("toronto_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("lukla_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(165f, -232f);
        rectTrafPai.Find("lukla_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
        rectTrafPai.Find("HongKong_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, -232f);
        rectTrafPai.Find("HongKong_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);
		// Seven buy buttons, none for LondonCity, sit a few units off their tiles, for example
		// Chicago_buy at (-167, 164) over the Chicago tile at (-168, 157).
		rectTrafPai.Find("Chicago_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-167f, 164f);
		rectTrafPai.Find("Chicago_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);
		rectTrafPai.Find("Jfk_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(171f, 164f);
		rectTrafPai.Find("Jfk_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);
		rectTrafPai.Find("SanFrancisco_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, 164f);
		rectTrafPai.Find("SanFrancisco_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);
		rectTrafPai.Find("Miami_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-501f, -120f);
		rectTrafPai.Find("Miami_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);
		rectTrafPai.Find("Toronto_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-167f, -120f);
		rectTrafPai.Find("Toronto_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);
		rectTrafPai.Find("Lukla_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(171f, -120f);
		rectTrafPai.Find("Lukla_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);
		rectTrafPai.Find("HongKong_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, -120f);
		rectTrafPai.Find("HongKong_buy").GetComponent<RectTransform>().localScale = new Vector2(0.31f, 0.31f);

        // Back and Help keep a y of about 50 from their anchors; RestorePurchasesButton is sent to
        // x -2500, well past the -500 to 500 span the tiles cover.
        rectTrafPai.Find("Back").GetComponent<RectTransform>().anchoredPosition = new Vector2(-129f, 47f);
        rectTrafPai.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);

        rectTrafPai.Find("RestorePurchasesButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-2500f, 50f);
        rectTrafPai.Find("RestorePurchasesButton").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);
        rectTrafPai.Find("Help").GetComponent<RectTransform>().anchoredPosition = new Vector2(510f, 50f);
        rectTrafPai.Find("Help").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);

        // Only the panel's scale changes, doubled; its position stays as set in the scene.
        rectTrafPai.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2.0f, 2.0f);
    }
	
	/// <summary>
	/// Moves each purchase-related element to a y of -1000 from its anchor, replacing the y set by
	/// setMobilePositions; the x values also change, for example Chicago_buy goes from -167 to
	/// -415.
	/// </summary>
	public void hidePurchaseComponents(){
	
		RectTransform rectTrafPai = GetComponent<RectTransform>();
		rectTrafPai.Find("pleaseWait").GetComponent<RectTransform>().anchoredPosition = new Vector2(-3f, -1000f);
		rectTrafPai.Find("Chicago_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000f);
		rectTrafPai.Find("Jfk_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);
		rectTrafPai.Find("SanFrancisco_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);
		rectTrafPai.Find("Miami_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000f);
		rectTrafPai.Find("Toronto_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000f);
		rectTrafPai.Find("Lukla_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);
		rectTrafPai.Find("HongKong_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000f);
		
		// Restore and Help both get (-599, -1000); Back, header, tiles and labels stay where they
		// were.
		rectTrafPai.Find("RestorePurchasesButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-599f, -1000f);
        rectTrafPai.Find("Help").GetComponent<RectTransform>().anchoredPosition = new Vector2(-599f, -1000f);
	}
}
