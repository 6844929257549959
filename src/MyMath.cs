/*
 * Static helpers that count decimal digits, read a single digit, and compute the 2D distance and a
 * wrapped angle between points.
 */
using UnityEngine;

static class MyMath
{

    private const float PI2 = (Mathf.PI * 2.0f);

    /// <summary>
    /// Example: 12345 returns 5 and 0 returns 1. A negative number ends the loop after one pass and
    /// also returns 1.
    /// </summary>
    public static int Figure(long num)
    {
        if (num == 0)
            return 1;

        int figure = 0;
        do
        {
            num = num / 10;
            figure++;
        } while (num > 0);

        return figure;
    }

    /// <summary>
    /// Reads the decimal digit at position figure, counting from 0 at the ones place. Example:
    /// GetNum(4725, 2) takes 4725 % 1000 = 725, then 725 / 100 = 7.
    /// </summary>
    public static int GetNum(long num, int figure)
    {
        int tmp = 1;
        for (int i = 0; i < figure; i++)
        {
            tmp *= 10;
        }

        int no = (int)((num % (tmp * 10)) / tmp);

        return no;
    }

    public static float Distance(Vector2 pos1, Vector2 pos2)
    {
        float dx = pos1.x - pos2.x;
        float dy = pos1.y - pos2.y;
        float length = Mathf.Sqrt(dx * dx + dy * dy);
        return length;
    }

    /// <summary>
    /// Returns the direction from pos2 to pos1 minus Rad, wrapped into [-π, π). Example: pos1
    /// (1,1), pos2 (0,0) and Rad 0 give π/4; the first loop pushes this to 9π/4 and the second
    /// brings it back to π/4.
    /// </summary>
    public static float GetAngle(Vector3 pos1, Vector3 pos2, float Rad)
    {
        float dx = pos1.x - pos2.x;
        float dy = pos1.y - pos2.y;
        float rad = Mathf.Atan2(dy, dx) - Rad;
        for (; rad <= (Mathf.PI); rad += PI2) ;
        for (; rad >= (Mathf.PI); rad -= PI2) ;
        return rad;
    }
}
