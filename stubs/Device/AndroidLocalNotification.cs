// Stand-in for the phone's local notification plug-in (Assets.External_Assets.NotificationsAndroid): a notification
// is recorded and logged, not shown; the SDK level reports 21.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.NotificationsAndroid
{
    public static class AndroidLocalNotification
    {
        public class Sent
        {
            public int Id;
            public long DelaySeconds;
            public string Title, Message;
        }

        /// <summary>The notifications scheduled so far, by id.</summary>
        public static readonly Dictionary<int, Sent> Scheduled = new Dictionary<int, Sent>();

        public static void SendNotificationBasic(int id, long delaySeconds, string title, string message, bool enabled)
        {
            if (!enabled) return;
            Scheduled[id] = new Sent { Id = id, DelaySeconds = delaySeconds, Title = title, Message = message };
            Debug.Log("Notification " + id + " in " + delaySeconds + " s: " + title + " - " + message);
        }
    }

    public static class AndroidHelper
    {
        public static int GetSdkLevel() => 21;
    }
}
