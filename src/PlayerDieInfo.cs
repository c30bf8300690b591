/*
 * Death message: dying character id, push direction and force, replacement id and seed.
 */
using UnityEngine;

public  class PlayerDieInfo
{
    public int diePlayerID;
    public Vector3 direction;
    public float force;
    public int newPlayerID;
    public int seed;
}
