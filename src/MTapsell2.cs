/*
 * Starts the TapsellPlus SDK at Start. Request_Video asks for a rewarded video in one zone and
 * shows it from inside the request's success callback, using the returned response id. The reward
 * callback calls Complete_Video, which grants 200 coins, saves, and during state 4 sets the
 * continue flag once. Firebase events mark the request and the opening of the ad.
 */
using UnityEngine;
using TapsellPlusSDK;
public class MTapsell2 : MonoBehaviour
{
    readonly string TAPSELLPLUS_KEY = "YOUR_TAPSELLPLUS_KEY";
    readonly string ZONE_ID = "YOUR_ZONE_ID";

    public string _responseId;   
    //////////////////////
    public static int F_ShowBaner = 0;  
    public Transform DeActive_Video;
    public Transform[] Trans_CountMovie;
    public TextMesh Text_Noti;

    private int F_LocalBaner = -1;

    void Start()
    {  
        F_ShowBaner = 0;
        F_LocalBaner = -1;
        TapsellPlus.Initialize(TAPSELLPLUS_KEY, (adNetworkName) =>
        {
            Debug.Log(adNetworkName + " Initialized Successfully.");
        }, (error) =>
        {
            Debug.Log(error.ToString());
        });
        Debug.Log("Zone       :  " + ZONE_ID );
    }

    private void Update()
    {
        // F_LocalBaner follows F_ShowBaner for any value but 1; while F_ShowBaner is 1 the two
        // stay unequal and the log line runs every frame.
        if (F_ShowBaner != F_LocalBaner)
        {
            if (F_ShowBaner == 1)
            {
                Debug.Log("FFFFFFFFF ");
            }
            else
            {
                F_LocalBaner = F_ShowBaner;
            }
        }

    }


    public void Request_Video()
    {
        MFi.Send_FireBase("adsReq");
        Debug.Log("0001111 ");
        TapsellPlus.RequestRewardedVideoAd(ZONE_ID, (tapsellPlusAdModel) =>
        {
            Debug.Log("on response " + tapsellPlusAdModel.responseId);
            _responseId = tapsellPlusAdModel.responseId;
            Debug.Log("0003 "); 

            // Nested in the success callback so the ad is shown only after a response id exists.
            TapsellPlus.ShowRewardedVideoAd(_responseId, (adModel) =>
                {
                    Debug.Log("onOpenAd " + adModel.zoneId);   
                    Debug.Log("0002 "); 
                    MFi.Send_FireBase("adsShow");    
                }, (adModel) =>    
                {
                    Debug.Log("onReward " + adModel.zoneId);
                    Debug.Log("00022 ");    
                    Complete_Video();    
                }, (adModel) =>    
                {
                    Debug.Log("onCloseAd " + adModel.zoneId);   
                    Debug.Log("0002222 "); 
                }, (error) =>
                {
                    Debug.Log("onError " + error.errorMessage);
                    Debug.Log("00022222222 ");   
                });   
           }, (error) =>
            {
                Debug.Log("Error " + error.message);
                Debug.Log("00033 "); 
            });
        Debug.Log("00033333 ");  
        Debug.Log("00044 ");
    }
    private void Complete_Video()
    {
        EconomyLoop.SetCoin(EconomyLoop.Coin + 200);
        SaveLoad.SetFSave();
        // Continue is granted only in state 4 and only if not already used; the coins are added in
        // every case.
        if (Lanrefen_CM.StateGame == 4 && !Lanrefen_CM.F_Continue)
        {
            Lanrefen_CM.F_Continue = true;
            MFi.Send_FireBase("adsCountinue_done");
        }
    }


}
