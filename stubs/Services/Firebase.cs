// Stand-in for the Firebase SDK (analytics and messaging): no Firebase service is here, so an
// analytics event is printed instead of being sent. notification.cs only names the namespaces.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Console.WriteLine("Firebase event: " + name);
    }
}

namespace Firebase
{
    //--- notification.cs only names this namespace and Firebase.Messaging.
    internal static class NamedOnly
    {
    }
}

namespace Firebase.Messaging
{
    internal static class NamedOnly
    {
    }
}
