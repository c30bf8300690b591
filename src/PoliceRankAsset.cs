/*
 * Defines enums for police rank and police weapon; NONE means unarmed.
 */
using UnityEngine;

public enum PoliceRankType{
	PRIVATE,
	PRIVATE_FIRST_CLASS,
	CORPORAL,
	VICE_SERGEANT
}
public enum PoliceWeapon{
	NONE,
	BATON,
	PISTOL
}
