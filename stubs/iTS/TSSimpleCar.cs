// Stand-in for iTS (the asset-store traffic system, not available here): a plain stand-in for a
// traffic car that drives ahead while it may and stops when braked.
using System;
using UnityEngine;

public class TSSimpleCar : MonoBehaviour
{
	public bool canUpdatePhysics = true;

	public void BreakCar() { throw new NotImplementedException(); }
}
