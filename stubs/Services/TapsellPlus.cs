// Stand-in for the Tapsell Plus ad SDK's rewarded video: no ad network is here, so the stand-in
// plays the ad itself. A request answers with a new responseId; showing a responseId it handed out
// opens, rewards and closes the ad, in that order; any other responseId is an error.
using System;
using System.Collections.Generic;

namespace TapsellPlusSDK
{
    public class AdModel
    {
        public string responseId;
        public string zoneId;
    }

    public class RequestError
    {
        public string message;
    }

    public class ShowError
    {
        public string errorMessage;
    }

    public static class TapsellPlus
    {
        static readonly Dictionary<string, string> handedOut = new Dictionary<string, string>();
        static int count;

        public static void Initialize(string key, Action<string> onSuccess, Action<string> onError)
        {
            onSuccess("TapsellPlus stand-in");
        }

        public static void RequestRewardedVideoAd(string zoneId, Action<AdModel> onResponse, Action<RequestError> onError)
        {
            string id = "response-" + ++count;
            handedOut[id] = zoneId;
            onResponse(new AdModel { responseId = id, zoneId = zoneId });
        }

        public static void ShowRewardedVideoAd(string responseId, Action<AdModel> onOpen, Action<AdModel> onReward,
            Action<AdModel> onClose, Action<ShowError> onError)
        {
            if (responseId == null || !handedOut.Remove(responseId, out string zoneId))
            {
                onError(new ShowError { errorMessage = "no ad for response " + responseId });
                return;
            }
            var ad = new AdModel { responseId = responseId, zoneId = zoneId };
            Console.WriteLine("TapsellPlus: rewarded video played");
            onOpen(ad);
            onReward(ad);
            onClose(ad);
        }
    }
}
