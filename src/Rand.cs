/*
 * Static random helpers that share one System.Random, seeded from the hash of a new GUID.
 */
using System;
using UnityEngine;

public class Rand : MonoBehaviour
{
    private static System.Random random = new System.Random(Guid.NewGuid().GetHashCode());

    public static int GetRandomInt(int intMin, int intMax)
    {
        // Next excludes intMax, so (0, 4) yields 0 to 3.
        return random.Next(intMin, intMax);
    }

    public static float GetRandomFloat(float floatMin, float floatMax)
    {
        // Scales NextDouble's [0, 1) into [min, max); for (2, 6), a draw of 0.5 gives 4.
        return (float)random.NextDouble() * (floatMax - floatMin) + floatMin;
    }

    public static double GetRandomDouble(double doubleMin, double doubleMax)
    {
        return random.NextDouble() * (doubleMax - doubleMin) + doubleMin;
    }

    public static Vector2 GetRandomVector2(float xMin, float xMax, float yMin, float yMax)
    {
        return new Vector2(GetRandomFloat(xMin, xMax), GetRandomFloat(yMin, yMax));
    }
}
