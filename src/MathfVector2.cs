using UnityEngine;

public static class MathfVector2
{
    // The angle in degrees from the x axis to the vector, counter-clockwise, e.g. (1, 1) gives 45.
    public static float AngleX(Vector2 vector)
    {
        return Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg;
    }
}
