/*
 * Three Android notification scheduling modes, numbered zero through two.
 */
namespace Assets.External_Assets.NotificationsAndroid {
    public enum NotificationExecuteMode {
        Inexact = 0,
        Exact = 1,
        ExactAndAllowWhileIdle = 2
    }
}
