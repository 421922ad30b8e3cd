/*
 * Shows a notification badge with a count when the count is positive and hides it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder
{
    public class NotificationButton : MonoBehaviour
    {
        public GameObject _Notification;
        public Text _NotificationText;

        public void SetNotifications(int count)
        {
            if (count >0)
            {
                _NotificationText.text = count.ToString();
                if(!_Notification.activeSelf)_Notification.SetActive(true);
            }
            else
            {
                // SetActive is called only when the state changes. For zero or negative counts the
                // badge hides, and its text keeps its last value.
                if(_Notification.activeSelf)_Notification.SetActive(false);
            }
        }
    }
}
