// Stand-ins for the game's outside services, plain and printing what they are asked:
// PlayHaven (content requests, purchase tracking), RevMob (ads), GA (analytics), the house-ad manager,
// Facebook and Game Center bridges, the phone's native alert (AVDialogBox) and StoreKit (events only).
using System;
using UnityEngine;

namespace PlayHaven
{
    public class PlayHavenContentRequester : MonoBehaviour
    {
        /// <summary>
        /// Only logs here; PlayHaven's requester would fetch content from its server and show it.
        /// </summary>
        public void Request()
        {
            Debug.Log("PlayHaven: content request " + name);
        }
    }

    public class Purchase
    {
        public string productIdentifier;
    }

    public enum PurchaseResolution
    {
        Buy
    }
}

namespace AVGame
{
    // The game's scripts open this namespace; nothing in it is used.
    internal static class Namespace
    {
    }
}

public class PlayHavenManager : MonoBehaviour
{
    public static PlayHavenManager instance { get; private set; }

    public event Action<int, PlayHaven.Purchase> OnPurchasePresented;

    private void Awake()
    {
        instance = this;
    }

    public void ProductPurchaseTrackingRequest(PlayHaven.Purchase purchase, PlayHaven.PurchaseResolution resolution)
    {
        Debug.Log("PlayHaven: purchase tracking " + purchase.productIdentifier + " " + resolution);
    }

    public void ProductPurchaseResolutionRequest(PlayHaven.PurchaseResolution resolution)
    {
        Debug.Log("PlayHaven: purchase resolution " + resolution);
    }
}

public class RevMobAds : MonoBehaviour
{
    /// <summary>
    /// Only logs here; RevMob's SDK would show a banner ad.
    /// </summary>
    public void ShowBanner()
    {
        Debug.Log("RevMob: show banner");
    }

    public void HideBanner()
    {
        Debug.Log("RevMob: hide banner");
    }

    public void revmobFullScreen()
    {
        Debug.Log("RevMob: full-screen ad");
    }
}

public class GA
{
    public static GA_API API { get; } = new GA_API();
}

public class GA_API
{
    public GA_Business Business { get; } = new GA_Business();
}

public class GA_Business
{
    /// <summary>
    /// Only logs here; GameAnalytics would record this business event and send it.
    /// </summary>
    public void NewEvent(string eventName, string currency, int amount)
    {
        Debug.Log("GA: " + eventName + " " + amount + " " + currency);
    }
}

// Never shows a full-screen ad.
public class AVHouseAdManager : MonoBehaviour
{
    public static AVHouseAdManager Manager { get; private set; }

    private void Awake()
    {
        Manager = this;
    }

    public void GetXMLFromServer(bool b)
    {
        Debug.Log("AVHouseAdManager: GetXMLFromServer");
    }

    public bool IsFullscreenAdShowing()
    {
        return false;
    }
}

public class AVFacebookUnity
{
    public static AVFacebookUnity Instance { get; } = new AVFacebookUnity();

    public void PostMessage(string message)
    {
        Debug.Log("Facebook: post " + message);
    }

    public void PostScore(int score)
    {
        Debug.Log("Facebook: score " + score);
    }
}

public class AVGameCenterUnity
{
    public static void ShowAchievements()
    {
        Debug.Log("Game Center: achievements");
    }

    public static void ShowLeaderboards()
    {
        Debug.Log("Game Center: leaderboards");
    }
}

// The phone's native alert: prints its title and message.
public class AVDialogBox
{
    public static void showConfirmBox(string title, string message)
    {
        Debug.Log("Dialog: " + title + ": " + message);
    }
}

public class EasyStoreKit
{
    public static event Action<StoreKitProduct[]> productsLoadedEvent;
    public static event Action<string> transactionPurchasedEvent;
    public static event Action<string, string> transactionFailedEvent;
    public static event Action<string> transactionRestoredEvent;
    public static event Action<string> transactionCancelledEvent;
    public static event Action restoreCompletedEvent;
    public static event Action<string> restoreFailedEvent;
}

public class StoreKitProduct
{
}
