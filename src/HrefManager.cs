/*
 * Opens a URL when a link in the sibling TextPic is clicked. OnEnable subscribes OnHrefClick to
 * its onHrefClick event and OnDisable removes it, and each click's link name is matched against
 * the inspector-filled hyperLinkDetails list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;


public class HrefManager : MonoBehaviour
{
    public List<HyperLinkDetails> hyperLinkDetails = new List<HyperLinkDetails>();

    void OnEnable()
    {
        gameObject.GetComponent<TextPic>().onHrefClick.AddListener(OnHrefClick);
    }

    private void OnDisable()
    {
        gameObject.GetComponent<TextPic>().onHrefClick.RemoveListener(OnHrefClick);
    }

    void OnHrefClick(string hrefName)
    {
        Debug.Log("Click on the " + hrefName);
        for (int i = 0; i < hyperLinkDetails.Count; i++)
        {
            // The first entry with a matching name wins; a name with no entry opens nothing.
            if (hyperLinkDetails[i].hyperlinkName == hrefName)
            {
                Application.OpenURL(hyperLinkDetails[i].hyperlinkURL);
                break;
            }
        }

    }
}
[System.Serializable]
public class HyperLinkDetails
{

    public string hyperlinkName;
    public string hyperlinkURL;
}
