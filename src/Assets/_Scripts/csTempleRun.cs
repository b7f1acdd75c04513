/*
 * Starts a run by clearing the previous one, resetting GameData's per-run counters and flags,
 * copying the saved consumable counts from PlayerData, laying one cell and setting the state to
 * Playing. Each frame it drives the MenuSys found among its children.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The run: starts it, lays its track and drives the menu system each frame.
/// </summary>
public class csTempleRun : MonoBehaviour
{
    public float StartRunSpeed = 15f;
    public List<stCell> m_cells = new List<stCell>();

    private MenuSys m_MenuSys;

    void Start()
    {
        m_MenuSys = GetComponentInChildren<MenuSys>();
    }

    void Update()
    {
        // Start must have found a MenuSys child, or this throws a NullReferenceException every
        // frame.
        m_MenuSys.OnUpdate();
    }

    public void StartNewGame()
    {
        // Clearing first means a restart always begins with a single cell.
        EndGame();

        GameData.ScoreThisRun = 0f;
        GameData.DistanceThisRun = 0;
        GameData.CoinsCollectedOnRun = 0;
        GameData.ChavsHit = 0;
        GameData.PlayerTimer = 0f;
        GameData.ScoreMultiplier = 1;
        GameData.ScoreCoinMultiplier = 0;
        GameData.MultiplierHeight = 0f;
        GameData.MultiplierGlowTime = 0f;
        GameData.ResurrectionCooldownLeft = 0f;
        GameData.HitHighscore = false;
        GameData.IsPaused = false;
        GameData.IsBoosting = false;
        GameData.IsSuperBoosting = false;
        GameData.IsResurrectionActive = false;
        GameData.IsSuperResurrectionActive = false;

        GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
        GameData.ResurrectionQuantity = PlayerData.Resurrection;
        GameData.SuperResurrectionQuantity = PlayerData.SuperResurrection;
        GameData.BoostQuantity = PlayerData.Boost;
        GameData.SuperBoostQuantity = PlayerData.SuperBoost;

        stCell firstCell = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);
        m_cells.Add(firstCell);
        // A non-null current cell is what lets KillPlayer bank the run.
        GameData.PlayerCurrentCell = firstCell;

        GameData.PlayerRunSpeed = StartRunSpeed;
        // The tutorial runs only while no distance has ever been banked.
        GameData.IsInTutorial = PlayerData.TotalDistance == 0;
        Time.timeScale = 1f;
        GameData.GameState = GameState.Playing;
    }

    public void RunAgain()
    {
        StartNewGame();
    }

    public void EndGame()
    {
        m_cells.Clear();
        GameData.PlayerCurrentCell = null;
    }
}
