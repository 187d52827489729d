// Stand-in for the UI extension TextPic: a Text whose links, written <a href=name>...</a>, raise
// onHrefClick with the link's name when the host clicks them.
using UnityEngine.Events;
using System.Text.RegularExpressions;

namespace UnityEngine.UI.Extensions
{
    public class TextPic : Text
    {
        public class HrefClickEvent : UnityEvent<string> { }
        public HrefClickEvent onHrefClick = new HrefClickEvent();

        /// <summary>Clicks the link of that name, if the text holds one.</summary>
        public void ClickLink(string hrefName)
        {
            foreach (Match m in Regex.Matches(text, "<a href=([^>\n\\s]+)>"))
                if (m.Groups[1].Value == hrefName) { onHrefClick.Invoke(hrefName); return; }
        }
    }
}
