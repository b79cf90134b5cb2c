/*
 * Lists the icon choices available for an Android notification.
 */
using UnityEngine;

namespace Assets.SimpleAndroidNotifications {
    public enum NotificationIcon {
        Bell,
        Clock,
        Event,
        Heart,
        Message,
        Star
    }
}
