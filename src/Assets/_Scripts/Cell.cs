/*
 * Describes one cell of a grid-based run: its world position, facing direction, type, theme, up to
 * four neighbour links and the lists of objects placed on it. Each new cell takes a sequential id
 * from a static counter. GetNeighbour and IsCorner read only the four neighbour fields, and
 * IsCorner also reads the cell's direction.
 */
using UnityEngine;
using System.Collections.Generic;

public enum enCellTheme { NewYork, Rome };

public enum enCellType { 
	Run,
	NonJump,
	JumpGap,
	JumpObstacle,
	DuckObstacle,
	LedgeLeft,
	LedgeRight,
	DuckJump,
	ChavBash,
	Corner,
	CornerLeft,
	CornerRight,
};

public enum enCellDir { North, East, West, South, NorthSouth, EastWest, None };
	
[System.Serializable]
public class stCell
{
	public CarSceneryObjectManager CarManager;
	public enCellDir CellDirection;
	public enCellDir CellDirectionSecondary = enCellDir.None;
	public GameObject CellModel;
	public MeshRenderer CellModelRenderer;
	public Vector3 CellPosition;
	public enCellTheme CellTheme;
	public enCellType CellType;
	public string DeathReason;
	public List<GameObject> m_Chavs = new List<GameObject>();
	public List<Coin> m_Coins = new List<Coin>();
	public List<GameObject> m_deco = new List<GameObject>();
	public List<GameObject> m_mines = new List<GameObject>();
	public List<PowerUpObject> m_Powerups = new List<PowerUpObject>();
	public AudioClip DeathSoundEffect;
	public GameObject DecoE;
	public GameObject DecoN;
	public GameObject DecoS;
	public GameObject DecoW;
	public bool ForcedCellType;
	public int id;
	/// <summary>
	/// Shared by every stCell; each constructor call stores its value as id and then increments it,
	/// so ids count up from 0 in construction order.
	/// </summary>
	private static int idIndex;
	public bool LeftRightSoundUsed;
	public stCell NeighbourE;
	public stCell NeighbourN;
	public stCell NeighbourS;
	public stCell NeighbourW;
	public PowerUpObject PowerUp;
	public bool RezUsedOnCell;
	public bool Visited;
	
	public stCell(Vector3 cellPosition, enCellDir cellDirection, enCellType cellType)
	{
		CellPosition = cellPosition;
		CellDirection = cellDirection;
		CellType = cellType;
		CellTheme = enCellTheme.NewYork;
		NeighbourN = null;
		NeighbourS = null;
		NeighbourE = null;
		NeighbourW = null;
		
		AVDebug.Log("creating cell " + idIndex);
		id = idIndex;
		idIndex += 1;
		
		// Default death text for the cell.
		DeathReason = "Splat!";
	}
	
	/// <summary>
	/// Checks N, S, E, W in that order, so when several links are set the northern one is returned;
	/// returns null when the cell has no links.
	/// </summary>
	public stCell GetNeighbour()
	{
		if(NeighbourN != null) return NeighbourN;
		if(NeighbourS != null) return NeighbourS;
		if(NeighbourE != null) return NeighbourE;
		if(NeighbourW != null) return NeighbourW;
		return null;
	}
	
	/// <summary>
	/// True only when a link is perpendicular to the facing: a North cell with NeighbourE set gives
	/// true, a North cell with just NeighbourN gives false, and NorthSouth, EastWest or None always
	/// give false.
	/// </summary>
	public bool IsCorner()
	{
		if(CellDirection == enCellDir.North && (NeighbourE!=null||NeighbourW!=null)) return true;
		if(CellDirection == enCellDir.South && (NeighbourE!=null||NeighbourW!=null)) return true;
		if(CellDirection == enCellDir.East && (NeighbourN!=null||NeighbourS!=null)) return true;
		if(CellDirection == enCellDir.West && (NeighbourN!=null||NeighbourS!=null)) return true;
		return false;
	}
};
