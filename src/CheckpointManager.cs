/*
 * Singleton that stores checkpoint positions and a saved player vehicle state.
 * InitCheckPointManager collects every CheckPoints object, sorts their positions left to right,
 * destroys the non-main ones and takes a first snapshot of the vehicle. After that, the main
 * checkpoint is moved through the sorted positions by index. It also holds ObjectSpawners, and
 * ResetSpawners clears their m_Activated flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CheckpointManager : MonoBehaviour
{
	public static	CheckpointManager	Instance	=	null;

	public CheckPoints		m_MainCheckPoint;
	public Vector3			m_VehiclePosition;
	public Quaternion		m_VehicleRotation;
	public int				m_CurrentPosition;
	public Vector3[]		m_CheckPointPositions;
	public List<ObjectSpawner>	m_ObjectSpawners	=	new List<ObjectSpawner>();
	public int				m_Health;

	void Awake()
	{
		// Only the first instance claims the slot. Later instances stay alive but cannot be
		// reached through Instance.
		if (Instance == null)
		{
			Instance	=	this;
		}
	}

	public void InitCheckPointManager()
	{
		CheckPoints[]	checkpoints	=	(CheckPoints[])FindObjectsOfType(typeof(CheckPoints));
		int	len				=	checkpoints.Length;
		m_CheckPointPositions	=	new Vector3[len];
		for (int i=0; i<len; i++)
		{
			// Each position is recorded before any destroy call, so the non-main checkpoints still
			// provide slots.
			m_CheckPointPositions[i]				=	checkpoints[i].transform.localPosition;
			if (!checkpoints[i].m_Main)
			{
				Destroy(checkpoints[i].gameObject);
			}
		}
		// Sorts by x, ascending. For example, x values 30, 5, 12 become 5, 12, 30, so index 0 is
		// the leftmost slot.
		System.Array.Sort(m_CheckPointPositions, delegate(Vector3 first, Vector3 second)
		{
			return first.x.CompareTo(second.x);
		});

		m_VehiclePosition							=	Game.Instance.m_PlayerVehicle.transform.position;
		m_VehicleRotation							=	Game.Instance.m_PlayerVehicle.transform.rotation;
		m_Health									=	Game.Instance.m_PlayerVehicle.m_Health;
	}

	public void	NextCheckPoint()
	{
		// The index changes at once, but the marker moves only after DelayMove's 3 s wait.
		// Restarting the coroutine means several quick calls produce a single move to the latest
		// index.
		m_CurrentPosition++;
		StopCoroutine("DelayMove");
		StartCoroutine("DelayMove");
	}

	public void	PreviousCheckPoint()
	{
		// Moving backward cancels any pending delayed move and applies right away.
		m_CurrentPosition--;
		StopCoroutine("DelayMove");
		SetCheckPoint();
	}

	public void SetCheckPoint()
	{
		// An out-of-range index, such as -1 or Length, is ignored and the marker stays put.
		// m_CurrentPosition itself is not clamped.
		if ((m_CurrentPosition >= 0) && (m_CurrentPosition < m_CheckPointPositions.Length))
			m_MainCheckPoint.transform.localPosition	=	m_CheckPointPositions[m_CurrentPosition];
	}

	IEnumerator DelayMove()
	{
		yield return new WaitForSeconds(3f);
		SetCheckPoint();
	}

	public void AddSpawner(ObjectSpawner objectSpawner)
	{
		m_ObjectSpawners.Add(objectSpawner);
	}

	public void	ClearAllSpawners()
	{
		m_ObjectSpawners.Clear();
	}

	public void ResetSpawners()
	{
		int	len	=	m_ObjectSpawners.Count;
		for (int i=0; i<len; i++)
		{
			m_ObjectSpawners[i].m_Activated	=	false;
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	void OnDestroy () {
		// Clears Instance no matter which object held it.
		Instance	=	null;
	}

	public void	SaveVehiclePosition(Transform checkPoint)
	{
		// The checkpoint transform is only logged. The saved state comes from the player vehicle
		// itself.
		print("Saved Checkpoint "+checkPoint.position);
		m_VehiclePosition							=	Game.Instance.m_PlayerVehicle.transform.position;
		m_VehicleRotation							=	Game.Instance.m_PlayerVehicle.transform.rotation;
		m_Health									=	Game.Instance.m_PlayerVehicle.m_Health;
	}

	public Vector3		GetSavedCheckPointPosition()
	{
		return m_VehiclePosition;
	}

	public Quaternion	GetSavedCheckPointRotation()
	{
		return m_VehicleRotation;
	}

	void OnGUI()
	{
	}
}
