/*
 * Gives its Image its own copy of the material, so outline colour changes through the
 * _OutlineColor shader property affect only this Image. The copy is destroyed when the component
 * is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI轮廓控制
/// </summary>
public class UIOutlineController : MonoBehaviour
{
    private Image m_Image;
    private Material m_Material;

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        m_Image = this.GetComponent<Image>();
        //实例化一个新材质
        m_Material = new Material(m_Image.material);
        m_Image.material = m_Material;
    }

    /// <summary>
    /// 设置轮廓颜色
    /// </summary>
    public void SetOutlineColor(Color color)
    {
        m_Material.SetColor("_OutlineColor", color);
    }

    /// <summary>
    /// 设置轮廓为指定颜色（RGBA: 0~1）
    /// </summary>
    public void SetCustomOutline(float r, float g, float b, float a = 1f)
    {
        // Example: (1, 0, 0) gives opaque red, since alpha defaults to 1.
        SetOutlineColor(new Color(r, g, b, a));
    }

    /// <summary>
    /// 销毁时释放材质
    /// </summary>
    private void OnDestroy()
    {
        if (m_Material != null)
        {
            Destroy(m_Material);
        }
    }
}
