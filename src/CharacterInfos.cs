/*
 * Holds one character's transform, waypoint and id as plain float arrays and ints, ready for
 * Json.NET.
 */
using UnityEngine;

public class CharacterInfos
{
    public float[] positions;
    public float[] angels;
    public int pathID;
    public int playerID;

    public static float[] VectorToFloat (Vector3 vector)
    {
        return new float[] { vector.x, vector.y, vector.z };
    }

    public  static Vector3 FloatToVector( float[] array)
    {
        // Reads only indices 0 to 2, so an array shorter than three throws.
        return new Vector3() { x = array[0], y = array[1], z = array[2] };
    }
}
