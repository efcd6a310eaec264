/*
 * Defines string keys for the collaboration alert and sharing options, and a static method that
 * writes a default Boolean for each key into a Profile. The defaults turn on popup-dialog alerts,
 * alerts on baton pass and baton request, and data caching. They turn off beep alerts, task-tray
 * alerts and user publishing.
 */
using System;
namespace com.renvonix.collaboration {
public class CollaborationOptions {
    public const String COLLAB_OPTIONS_PROFILE_KEY = "Collaboration.Options";
    public const String POPUP_DIALOG_ALERT = "Alert by Popup Dialog";
    public const String BEEP_ALERT = "Alert by Beep";
    public const String TASK_TRAY_ALERT = "Alert by Task Tray";
    public const String ALERT_ON_BATON_PASS = "Alert on Baton Pass";
    public const String ALERT_ON_BATON_REQUEST = "Alert on Baton Request";
    public const String PUBLISH_USER = "Publish User";
    public const String CACHE_DATA = "Cache Data";

    /// <summary>
    /// The option names themselves are the keys, each paired with a java.lang.Boolean.
    /// </summary>
    public static void setDefaults(com.renvonix.utils.Profile profile) {
        profile.setValue(POPUP_DIALOG_ALERT, new java.lang.Boolean(true));
        profile.setValue(BEEP_ALERT, new java.lang.Boolean(false));
        profile.setValue(TASK_TRAY_ALERT, new java.lang.Boolean(false));
        profile.setValue(ALERT_ON_BATON_PASS, new java.lang.Boolean(true));
        profile.setValue(ALERT_ON_BATON_REQUEST, new java.lang.Boolean(true));
        profile.setValue(PUBLISH_USER, new java.lang.Boolean(false));
        profile.setValue(CACHE_DATA, new java.lang.Boolean(true));
    }
}
}
