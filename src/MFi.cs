using UnityEngine;
using Firebase.Analytics;
// Use Firebase Analytics.
//This namespace is need in all script that you use Firebase System
using System.Runtime.InteropServices;
public static class MFi
{
#if UNITY_IPHONE
	[DllImport ("__Internal")]
	extern static public void PlatformTestIosSendEvent (string KPI);
#endif
    /// <summary>
    /// ارسال آمار
    /// </summary>
    /// <param name="KPI"></param>
    public static void Send_FireBase(string KPI)
    {
        try
        {
            Debug.Log("FireBase.....   " + KPI);
#if UNITY_IPHONE
		PlatformTestIosSendEvent(KPI);
#endif
            FirebaseAnalytics.LogEvent(KPI);
        }
        catch (System.Exception)
        {
        }
    }
}
