// Stand-in for the OneSignal push notification service: no push server here, so start-up is
// printed and the handler for opened notifications is kept; no notification arrives.
using System;

public class OSNotificationOpenedResult { }

public static class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static UnityBuilder StartInit(string appId, string googleProjectNumber) => new UnityBuilder(appId);

    public class UnityBuilder
    {
        readonly string appId;
        NotificationOpened opened;
        internal UnityBuilder(string appId) { this.appId = appId; }

        public UnityBuilder HandleNotificationOpened(NotificationOpened handler) { opened = handler; return this; }

        public void EndInit() =>
            Console.WriteLine("[push] OneSignal started for app " + appId + (opened != null ? ", opened notifications handled" : ""));
    }
}
