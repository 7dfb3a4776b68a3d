// Stand-in for the in-app store (billing): no store is here, so every purchase answers unpaid and
// nothing is credited.
using System;
using UnityEngine;

public class InAppStore2 : MonoBehaviour
{
    public void BuyProduct(int code) => Console.WriteLine("InAppStore2: product " + code + " was not bought");
}
