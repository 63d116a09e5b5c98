/*
 * Fills an announcement entry's title and description from a message, optionally loads a
 * background image, and on click either calls a static UIEvent method named in the stored custom
 * data or opens a URL.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace WellaRo
{
    public class AnnouncementItem : MonoBehaviour
    {
        public Text Title;
        public Text Description;
        public Image Background;

        /// <summary>
        /// Null after the plain-model SetData, which makes OnClick do nothing.
        /// </summary>
        public MessageCustomData customData;

        public AnnouncementItem()
        {
        }

        /// <summary>
        /// Title and description come from customData; model is only logged.
        /// </summary>
        public void SetData(MessageModel model, MessageCustomData customData)
        {
            Debug.Log("DESCRIPTION SATU: " + model.Description);
            Title.text = customData.Title;
            Description.text = customData.Description;
            this.customData = customData;

            // A null or empty URL leaves the current background in place.
            if (!string.IsNullOrEmpty(customData.ImageUrl))
            {
                Utilities.ImageDownloader.DownloadImage(Background, customData.ImageUrl, true);
            }
            Debug.Log("<color=orange>" + customData.ToString() + "</color>");
        }

        public void SetData(MessageModel model)
        {
            Debug.Log("DESCRIPTION DUA: " + model.Description);
            Title.text = model.Title;
            Description.text = model.Description;
            this.customData = null;
        }

        public void OnClick()
        {
            Debug.Log("Announcement item on click");
            if (customData != null)
            {
                // Any other action value is ignored.
                if (customData.CustomAction == "open_new_menu")
                {
                    Debug.Log("Open new menu");
                    Type type = typeof(UIEvent);
                    // A menu name that UIEvent does not have opens nothing.
                    var openMenu = type.GetMethod(customData.OnClickTargetMenu);
                    // Invoke passes no target and no arguments, so the named method must be static
                    // and take no parameters.
                    if (openMenu != null)
                        openMenu.Invoke(null, null);
                }
                else if (customData.CustomAction == "open_url")
                {
                    Debug.Log("Open url = " + customData.OnClickTargetUrl);
                    Application.OpenURL(customData.OnClickTargetUrl);
                }
            }
        }
    }
}
