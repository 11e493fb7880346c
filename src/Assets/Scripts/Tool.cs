using System;
using UnityEngine;

public static class Tool
{
    //Angle of the line from start to end, in degrees
    public static float AngleFinder(Vector3 start, Vector3 end)
    {
        return Mathf.Atan2(end.y - start.y, end.x - start.x) * Mathf.Rad2Deg;
    }

    //GUI rectangles (y grows downwards), measured from the top left corner
    public static Rect Rects(float x, float y, float width, float height)
    {
        return new Rect(x, y, width, height);
    }

    //Measured from the bottom left corner
    public static Rect ReverseYrect(float x, float y, float width, float height)
    {
        return new Rect(x, Screen.height - y, width, height);
    }

    //Measured from the bottom right corner
    public static Rect ReverseXYrect(float x, float y, float width, float height)
    {
        return new Rect(Screen.width - x - width, Screen.height - y, width, height);
    }

    //Now, in whole seconds
    public static int calculateSeconds()
    {
        return (int)DateTimeOffset.Now.ToUnixTimeSeconds();
    }

    //A font size made for a 1200 pixels high screen, fitted to this one
    public static int FontFixer(int fontSize)
    {
        return Mathf.RoundToInt(fontSize * Screen.height / 1200f);
    }
}
