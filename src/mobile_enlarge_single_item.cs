/*
 * On mobile builds, scales the object this component sits on to 1.4 on all three axes when Start
 * runs; no child lookup is involved.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_enlarge_single_item : MonoBehaviour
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
        RectTransform diamondItem = GetComponent<RectTransform>();
        diamondItem.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
}
