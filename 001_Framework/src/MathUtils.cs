using UnityEngine;

public class MathUtils
{

    /// <summary>
    /// 两个向量互转作为新的旋转量
    /// </summary>
    /// <param name="originForward">原始方向</param>
    /// <param name="desForward">目标方向</param>
    /// <returns></returns>
    public static Quaternion Vector3ToRotation(Vector3 originForward, Vector3 desForward)
    {
        // Angle is unsigned, 0 to 180 degrees; the cross product gives the axis that turns
        // originForward toward desForward.
        var angle = Vector3.Angle(originForward, desForward);

        var cross = Vector3.Cross(originForward, desForward);

        var rotation = Quaternion.AngleAxis(angle, cross);

        return rotation;
    }

    /// <summary>
    /// 简化浮点数减法运算到六位精度
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    public static float SimpleFloatSub(float a, float b)
    {
        // Truncates to six decimals before subtracting: 1.2345678 minus 0.1 gives 1234567 minus
        // 100000, which is 1.134567. Magnitudes must stay under about 2147 to fit in int.
        int aInt = (int)(a * 1000000);
        int bInt = (int)(b * 1000000);

        return (aInt - bInt) / 1000000.0f;
    }

    /// <summary>
    /// 从中心位置以随机夹角距离
    /// </summary>
    /// <param name="center"></param>
    /// <param name="dis"></param>
    /// <returns></returns>
    public static Vector2 GetRandomPosFromCenter(Vector2 center, float dis)
    {
        float angular = (float)(RandomUtils.GetRandomInt(0, 360));

        return GetPosFromCenter(center, dis, angular);
    }

    /// <summary>
    /// 从中心位置以固定夹角距离
    /// </summary>
    /// <param name="center"></param>
    /// <param name="dis"></param>
    /// <param name="angularDegree"></param>
    ///     <returns></returns>
    public static Vector2 GetPosFromCenter(Vector2 center, float dis, float angularDegree)
    {
        // Degrees to radians. 0 degrees points along +x and 90 along +y; center (1,1), dis 2, 90
        // gives about (1,3).
        float angular = (float)(0.017453292f * angularDegree);

        Vector2 outPos = center;
        outPos.x += dis * Mathf.Cos(angular);
        outPos.y += dis * Mathf.Sin(angular);

        return outPos;
    }
}
