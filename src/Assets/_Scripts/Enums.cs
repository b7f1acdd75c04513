/*
 * Shared enums and delegate signatures used across the game: GUI scale modes, reasons a coin is
 * removed, the top-level game and menu states, power-up kinds, and handlers for touch and swipe
 * input and for GUI and in-app purchase callbacks.
 */
using UnityEngine;

/// <summary>
/// Four unsigned 32-bit fields, visible only inside this assembly.
/// </summary>
internal struct ABCDStruct
{
    public uint A;
    public uint B;
    public uint C;
    public uint D;
}

public enum AVScaleType
{
    Width,
    Height,
    Both,
    NoScale
}

public enum CoinDestroyReason
{
    DEFAULT,
    RECYCLING_TILE,
    PLAYER_PICKUP,
    DELETE_ALL
}

public delegate void GUIButtonFunction();

public enum GameState
{
    MainMenu,
    MenuStatistics,
    MenuOptions,
    MenuStore,
    MenuCharacterSelect,
    MenuMoreCoins,
    Playing,
    Pause,
    Death
}

public delegate void InAppBoughtFunction();

public enum PowerUpType
{
    SlowTime,
    CoinMultiplier,
    Sprint,
    Invincibility,
    Magnet,
    TripleValue,
    Resurrect,
    Boost,
    SuperBoost
}

/// <summary>
/// Touch handlers receive the sender and the touch; swipe handlers receive an InputManager.Swipe
/// instead.
/// </summary>
public delegate void TouchBeginEventHandler(object sender, Touch t);

public delegate void TouchEndedEventHandler(object sender, Touch t);

public delegate void TouchMovedEventHandler(object sender, Touch t);

public delegate void TouchSwipeEventHandler(object sender, InputManager.Swipe s);
