/*
 * Holds the layout rectangles, GUI styles, textures, label strings and button controls for the
 * coin-purchase screen: five purchase tiles, a restore button, a cash box with title and a
 * resource-pack panel. Everything is grouped in one serializable object so it can be kept as a
 * single block of settings on whatever component owns it.
 */
using System;
using UnityEngine;

/// <summary>
/// [Serializable] lets Unity store and edit the public fields of this plain class when it is a
/// field of a serialized component. The auto-properties at the end of the class are not serialized,
/// so their values exist only at run time.
/// </summary>
[Serializable]
public class AVGUIMoreCoinsButtons
{
    /// <summary>
    /// This field has no initializer, so it stays null when the class is built with new instead of
    /// being filled by Unity's serializer.
    /// </summary>
    public GUIButtonControl ButtonCoinPurchaseA;
    public GUIButtonControl ButtonCoinPurchaseB = new GUIButtonControl();
    public GUIButtonControl ButtonCoinPurchaseC = new GUIButtonControl();
    public GUIButtonControl ButtonCoinPurchaseD = new GUIButtonControl();
    public GUIButtonControl ButtonCoinPurchaseE = new GUIButtonControl();
    public GUIButtonControl ButtonRestore = new GUIButtonControl();
    public string CoinATileText;
    public string CoinBTileText;
    public string CoinCTileText;
    public string CoinDTileText;
    public string CoinETileText;
    public string CoinText;
    public Rect RectVirtualCoinCashBox;
    public Rect RectVirtualCoinCashTitle;
    public Rect RectCoinPurchaseA;
    public Rect RectCoinPurchaseB;
    public Rect RectCoinPurchaseC;
    public Rect RectCoinPurchaseD;
    public Rect RectCoinPurchaseE;
    public Rect RectResourcePackVertical;
    public Rect RectResourcePackImage;
    public Rect RectRestore;
    public string ResourcePackText;
    public GUIStyle StyleCoin;
    public GUIStyle StyleVirtualCoinCashBox;
    public GUIStyle StyleVirtualCoinCashTitle;
    public GUIStyle StyleCoinPurchaseA;
    public GUIStyle StyleCoinPurchaseB;
    public GUIStyle StyleCoinPurchaseC;
    public GUIStyle StyleCoinPurchaseD;
    public GUIStyle StyleCoinPurchaseE;
    public GUIStyle StyleResourcePackBox;
    public GUIStyle StyleResourcePackImage;
    public GUIStyle StyleRestore;
    public GUIStyle StyleCoinAmountText;
    public GUIStyle StyleCoinAmountShadowText;
    public GUIStyle StyleCoinPriceText;
    public Texture2D TextureBuyIcon;
    public ProTextureAnimation TextureCoinPurchaseA = new ProTextureAnimation();
    public ProTextureAnimation TextureCoinPurchaseB = new ProTextureAnimation();
    public ProTextureAnimation TextureCoinPurchaseC = new ProTextureAnimation();
    public ProTextureAnimation TextureCoinPurchaseD = new ProTextureAnimation();
    public ProTextureAnimation TextureCoinPurchaseE = new ProTextureAnimation();
    /// <summary>
    /// Allocates a new 400 by 500 texture each time an instance is constructed.
    /// </summary>
    public Texture2D TextureRestore = new Texture2D(400, 500);
    public ProTextureAnimation TextureVirtualCoinCashBox = new ProTextureAnimation();
    public ProTextureAnimation TextureVirtualCoinCashTitle = new ProTextureAnimation();

    /// <summary>
    /// TextPrice and the price and restore strings are properties, so code must fill them at run
    /// time; they are not saved with the serialized fields.
    /// </summary>
    public GUIText TextPrice { get; set; }

    public string PriceTextA { get; set; }

    public string PriceTextB { get; set; }

    public string PriceTextC { get; set; }

    public string PriceTextD { get; set; }

    public string PriceTextE { get; set; }

    public string RestoreText { get; set; }
}
