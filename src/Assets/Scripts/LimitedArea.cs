using UnityEngine;

//A rectangle where the end of a beam may be placed
public class LimitedArea
{
    public Vector2 min;
    public Vector2 max;

    public LimitedArea(float xMin, float yMin, float xMax, float yMax)
    {
        min = new Vector2(xMin, yMin);
        max = new Vector2(xMax, yMax);
    }

    public static bool Contain(Vector3 point, LimitedArea area)
    {
        return point.x >= area.min.x && point.x <= area.max.x && point.y >= area.min.y && point.y <= area.max.y;
    }
}
