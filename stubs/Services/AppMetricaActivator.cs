// Stand-in for the AppMetrica analytics activator: no AppMetrica service is here, so an event is
// printed instead of being sent.
using System;

public static class AppMetricaActivator
{
    public static void SendAppmetrica(string eventName) => Console.WriteLine("AppMetrica event: " + eventName);
}
