/*
 * Reacts to a tap on a shop item: with no InAppStore2 set it shows the in-shop ad, otherwise it
 * buys Code_Purchase and logs the attempt to Firebase.
 */
using UnityEngine;
using TapsellPlusSDK;


public class B_Shop : MonoBehaviour
{
    public InAppStore2 Component_InApp;
    public int Code_Purchase;

    void OnMouseDown()
    {
        
        if (Component_InApp ==null)
        {
            //ads
            Manager_Advertise.Set_FAd_InShop();
        }
        else
        {
            Component_InApp.BuyProduct(Code_Purchase);
            MFi.Send_FireBase("Shop_trybuy"+ Code_Purchase.ToString());
        }

       
    }

}
