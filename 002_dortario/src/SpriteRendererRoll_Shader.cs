/*
 * Scrolls a sprite's material texture by adding speed times deltaTime to its main texture offset
 * each frame. Awake caches the renderer, ensures a BattleFieldBg material and records the bounds
 * size that the WithSize methods use to convert world units per second into texture repeats per
 * second.
 */
using UnityEngine;

public class SpriteRendererRoll_Shader : MonoBehaviour
{
    /// <summary>
    /// 子背景材质球渲染器
    /// </summary>
    private SpriteRenderer render;

    /// <summary>
    /// x轴速度
    /// </summary>
    [Tooltip("滚动速度X轴")]
    [Range(0, 1)]
    [SerializeField]
    private float speed_x = 0f;

    /// <summary>
    /// y轴速度
    /// </summary>
    [Tooltip("滚动速度Y轴")]
    [Range(0, 1)]
    [SerializeField]
    private float speed_y = 0f;

    /// <summary>
    /// 尺寸大小
    /// </summary>
    private Vector2 size;
    public float SpeedX
    {
        get
        {
            return speed_x;
        }
    }
    public float SpeedY
    {
        get
        {
            return speed_y;
        }
    }

    private void Awake()
    {
        render = GetComponent<SpriteRenderer>();
        if (!render.material.name.Contains("BattleFieldBg"))
        {
            render.SetMaterialPath("Assets/ResBundles/Materials/BattleFieldBg.mat");
        }
        // Measured once, so later scale or sprite changes do not affect the WithSize conversions.
        size = render.bounds.size;
    }

    private void Update()
    {
        Roll();
    }
    /// <summary>
    /// 设置x轴速度(带上计算后的大小)
    /// </summary>
    /// <param name="speedWithSize"></param>
    public void SetSpeedXWithSize(float speedWithSize)
    {
        // Bounds 20 wide at 5 units per second give 0.25, one texture repeat every 4 seconds;
        // negative input clamps to 0 and 30 clamps to 1.
        speed_x = Mathf.Clamp(speedWithSize / size.x, 0f, 1f);
    }
    /// <summary>
    /// 设置y轴速度(带上计算后的大小)
    /// </summary>
    /// <param name="speedWithSize"></param>
    public void SetSpeedYWithSize(float speedWithSize)
    {
        speed_y = Mathf.Clamp(speedWithSize / size.y, 0f, 1f);
    }
    /// <summary>
    /// 设置x轴速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetSpeedX(float speed)
    {
        speed_x = Mathf.Clamp(speed, 0f, 1f);
    }
    /// <summary>
    /// 设置y轴速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetSpeedY(float speed)
    {
        speed_y = Mathf.Clamp(speed, 0f, 1f);
    }
    /// <summary>
    /// 获取x轴速度
    /// </summary>
    public float GetSpeedXWithSize()
    {
        // Reads the clamped value back, so after setting 30 on a 20-wide sprite this returns 20.
        return size.x * speed_x;
    }
    /// <summary>
    /// 获取y轴速度
    /// </summary>
    public float GetSpeedYWithSize()
    {
        return size.y * speed_y;
    }

    /// <summary>
    /// 滚动
    /// </summary>
    private void Roll()
    {
        // A stopped background skips touching the material entirely.
        if (speed_x.Equals(0f) && speed_y.Equals(0f))
        {
            return;
        }
        render.material.mainTextureOffset += new Vector2(speed_x * Time.deltaTime, speed_y * Time.deltaTime);
    }
}
