/*
 * Holds static, game-wide values: the money pickups to choose from and a bullet layer mask.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasterList 
{
	private class Nested
	{
		static internal readonly MasterList instance = new MasterList();
	}
	
	public static MasterList Instance
	{
		get { return Nested.instance; }
	}
	
	private MasterList()
	{
	}
	
	static private LayerMask m_bulletLayerMask;
	static private List<PickupBaseClass> m_pickupsMoney = new List<PickupBaseClass>();

	
	static public PickupBaseClass RandomPickupMoney()
	{
		// Random.Range with ints excludes the maximum, so the index runs from 0 to Count-1. The
		// list must not be empty.
		return m_pickupsMoney[Random.Range(0, m_pickupsMoney.Count)];
	}
	
	#region Getters Setters
	
	static public List<PickupBaseClass> PickupsMoney
	{
		get 
		{
			return m_pickupsMoney;
		}
		set 
		{
			// The list can be replaced only while it is still empty.
			if (m_pickupsMoney.Count == 0)
			{
				m_pickupsMoney = value;
			}
		}
	}
		
	static public LayerMask BulletLayerMask
	{
		get {return m_bulletLayerMask;}
		set {m_bulletLayerMask = value;}
	}
	#endregion
}
