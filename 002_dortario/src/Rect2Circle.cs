/*
 * Makes a UI Image render through its own material built from the Unlit/Rect2Circle shader. As an
 * IMaterialModifier, it receives a GetModifiedMaterial call from the Image whenever the Image's
 * material is marked dirty. That call creates the material on first use and copies over the base
 * material's stencil state and texture; ApplyShaderProperties then writes the sprite's UV bounds,
 * displayed size and normalized radius. The Radius setter and OnEnable only mark the material
 * dirty. OnDisable destroys the material, and while disabled the Image gets its base material
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 矩形转圆形UI效果
/// 将UI从矩形变为圆形显示，保持纹理的宽高比
/// </summary>
[RequireComponent(typeof(Image))]
[ExecuteInEditMode]
public class Rect2Circle : MonoBehaviour, IMaterialModifier, IClippable
{
    /// <summary>
    /// Radius in texels of the displayed sprite area; ApplyShaderProperties divides it by the
    /// smaller display dimension before handing it to the shader.
    /// </summary>
    [SerializeField] private float m_Radius = 10f;
    
    private const string c_ShaderName = "Unlit/Rect2Circle";
    /// <summary>
    /// Owned by this component: created lazily in GetModifiedMaterial and destroyed in
    /// CleanupMaterial, so it is null again after disable or destroy.
    /// </summary>
    private Material m_Rect2CircleMaterial;
    private Image m_Image;
    private RectTransform m_RectTransform;
    
    /// <summary>
    /// 圆角半径
    /// </summary>
    public float Radius 
    { 
        get { return m_Radius; }
        set 
        { 
            m_Radius = value;
            // Assigning only marks the Image material dirty; the new radius reaches the material
            // when the Image next calls GetModifiedMaterial.
            RefreshMaterial();
        }
    }
    
    /// <summary>
    /// RectTransform组件
    /// </summary>
    public RectTransform rectTransform
    {
        get
        {
            if (m_RectTransform == null)
            {
                m_RectTransform = GetComponent<RectTransform>();
            }
            return m_RectTransform;
        }
    }
    
    #region Unity生命周期
    
    private void Awake()
    {
        InitializeComponents();
    }
    
    private void OnEnable()
    {
        // m_Image is null here if Awake found no Image. Marking dirty makes the Image rebuild and
        // pick up this component's material again.
        if (m_Image != null)
        {
            m_Image.SetMaterialDirty();
        }
    }
    
    private void OnDisable()
    {
        // The material is destroyed first, then the Image is marked dirty. Because enabled is
        // already false, GetModifiedMaterial returns the base material and the Image stops using
        // the destroyed one.
        CleanupMaterial();
        RefreshMaterial();
    }
    
    private void OnDestroy()
    {
        CleanupMaterial();
    }
    
    #endregion
    
    #region 初始化和清理
    
    /// <summary>
    /// 初始化组件引用
    /// </summary>
    private void InitializeComponents()
    {
        m_Image = GetComponent<Image>();
        if (m_Image == null)
        {
            Debug.LogError("Rect2Circle: 未找到Image组件");
        }
        
        m_RectTransform = GetComponent<RectTransform>();
    }
    
    /// <summary>
    /// 清理材质资源
    /// </summary>
    private void CleanupMaterial()
    {
        if (m_Rect2CircleMaterial != null)
        {
            // Destroy cannot be used outside play mode, and ExecuteInEditMode runs these callbacks
            // in the editor too.
            if (Application.isPlaying)
            {
                Destroy(m_Rect2CircleMaterial);
            }
            else
            {
                DestroyImmediate(m_Rect2CircleMaterial);
            }
            m_Rect2CircleMaterial = null;
        }
    }
    
    #endregion
    
    #region IMaterialModifier接口实现
    
    /// <summary>
    /// 获取修改后的材质
    /// </summary>
    /// <param name="_baseMaterial">基础材质</param>
    /// <returns>修改后的材质</returns>
    public Material GetModifiedMaterial(Material _baseMaterial)
    {
        // While disabled, or with no base material, the Image keeps its base material unchanged.
        if (!enabled || _baseMaterial == null)
        {
            return _baseMaterial;
        }
        
        if (m_Rect2CircleMaterial == null)
        {
            var shader = Shader.Find(c_ShaderName);
            // If the shader is missing, no material is created and the base material is returned,
            // so every later rebuild repeats the lookup.
            if (shader == null)
            {
                Debug.LogError($"Rect2Circle: 未找到名为 {c_ShaderName} 的shader");
                return _baseMaterial;
            }
            
            m_Rect2CircleMaterial = new Material(shader);
        }
        
        // 复制模板缓冲区相关属性
        if (_baseMaterial.HasProperty("_Stencil"))
            m_Rect2CircleMaterial.SetFloat("_Stencil", _baseMaterial.GetFloat("_Stencil"));
        
        // Masks clip through these stencil values on the base material; without copying them the
        // replacement material would ignore any enclosing mask.
        if (_baseMaterial.HasProperty("_StencilComp"))
            m_Rect2CircleMaterial.SetFloat("_StencilComp", _baseMaterial.GetFloat("_StencilComp"));
        
        if (_baseMaterial.HasProperty("_StencilOp"))
            m_Rect2CircleMaterial.SetFloat("_StencilOp", _baseMaterial.GetFloat("_StencilOp"));
        
        if (_baseMaterial.HasProperty("_StencilWriteMask"))
            m_Rect2CircleMaterial.SetFloat("_StencilWriteMask", _baseMaterial.GetFloat("_StencilWriteMask"));
        
        if (_baseMaterial.HasProperty("_StencilReadMask"))
            m_Rect2CircleMaterial.SetFloat("_StencilReadMask", _baseMaterial.GetFloat("_StencilReadMask"));
        
        if (_baseMaterial.HasProperty("_ColorMask"))
            m_Rect2CircleMaterial.SetFloat("_ColorMask", _baseMaterial.GetFloat("_ColorMask"));
        
        // 设置主纹理
        if (m_Image != null && m_Image.mainTexture != null)
        {
            m_Rect2CircleMaterial.mainTexture = m_Image.mainTexture;
        }
        
        ApplyShaderProperties();
        
        return m_Rect2CircleMaterial;
    }
    
    /// <summary>
    /// 应用shader属性
    /// </summary>
    private void ApplyShaderProperties()
    {
        // Without a sprite no shader properties are written, and the material keeps whatever
        // values it held before.
        if (m_Rect2CircleMaterial == null || m_Image == null || m_Image.sprite == null)
        {
            return;
        }
        
        var sprite = m_Image.sprite;
        var texture = sprite.texture;
        var uvs = sprite.uv;
        
        if (uvs != null && uvs.Length > 0)
        {
            // 计算实际显示区域的UV边界
            float minU = float.MaxValue, minV = float.MaxValue;
            float maxU = float.MinValue, maxV = float.MinValue;
            
            for (int i = 0; i < uvs.Length; i++)
            {
                minU = Mathf.Min(minU, uvs[i].x);
                minV = Mathf.Min(minV, uvs[i].y);
                maxU = Mathf.Max(maxU, uvs[i].x);
                maxV = Mathf.Max(maxV, uvs[i].y);
            }
            
            // 设置UV边界 (xy=最小值, zw=最大值)
            m_Rect2CircleMaterial.SetVector("_SpriteRect", 
                new Vector4(minU, minV, maxU, maxV));
                
            // 计算实际显示的纹理尺寸
            float displayWidth = (maxU - minU) * texture.width;
            // For example, U from 0.25 to 0.75 on a 512-wide texture gives 256, and V from 0 to
            // 0.5 on a 256-high texture gives 128.
            float displayHeight = (maxV - minV) * texture.height;
            
            Vector2 displaySize = new Vector2(displayWidth, displayHeight);
            m_Rect2CircleMaterial.SetVector("_TextureSize", displaySize);
            
            // 计算归一化半径，基于实际显示尺寸
            float minDimension = Mathf.Min(displaySize.x, displaySize.y);
            // Continuing the example, the smaller dimension is 128, so a radius of 10 becomes 10 /
            // 128 = 0.078125.
            float normalizedRadius = m_Radius / minDimension;
            m_Rect2CircleMaterial.SetFloat("_Radius", normalizedRadius);
        }
        else
        {
            // 没有UV映射时使用整个纹理
            Vector2 textureSize = new Vector2(texture.width, texture.height);
            // With no UV data the whole texture is used, so _SpriteRect covers 0 to 1 on both
            // axes.
            m_Rect2CircleMaterial.SetVector("_TextureSize", textureSize);
            m_Rect2CircleMaterial.SetVector("_SpriteRect", new Vector4(0, 0, 1, 1));
            
            float minDimension = Mathf.Min(textureSize.x, textureSize.y);
            float normalizedRadius = m_Radius / minDimension;
            m_Rect2CircleMaterial.SetFloat("_Radius", normalizedRadius);
        }
    }
    
    /// <summary>
    /// 刷新材质
    /// </summary>
    private void RefreshMaterial()
    {
        if (m_Image != null)
        {
            m_Image.SetMaterialDirty();
        }
    }
    
    #endregion
    
    #region IClippable接口实现
    
    /// <summary>
    /// 获取GameObject (IClippable接口实现)
    /// </summary>
    GameObject IClippable.gameObject => gameObject;
    
    /// <summary>
    /// 刷新属性
    /// </summary>
    public void RefreshProperties()
    {
        RefreshMaterial();
    }
    
    /// <summary>
    /// 剔除裁剪
    /// </summary>
    /// <param name="_clipRect">裁剪矩形</param>
    /// <param name="_validRect">是否为有效矩形</param>
    public void Cull(Rect _clipRect, bool _validRect)
    {
    }
    
    /// <summary>
    /// 设置裁剪矩形
    /// </summary>
    /// <param name="_clipRect">裁剪矩形</param>
    /// <param name="_validRect">是否为有效矩形</param>
    public void SetClipRect(Rect _clipRect, bool _validRect)
    {
        // Before the first GetModifiedMaterial call there is no material, and the clip rect is not
        // stored.
        if (m_Rect2CircleMaterial != null)
        {
            // 设置裁剪区域参数
            Vector4 clipRectVector = new Vector4(
                _clipRect.x, 
                _clipRect.y, 
                _clipRect.x + _clipRect.width, 
                _clipRect.y + _clipRect.height
            );
            
            // Minimum x and y go in xy and maximum x and y in zw, so a rect at (10, 20) sized 100
            // by 50 becomes (10, 20, 110, 70).
            m_Rect2CircleMaterial.SetVector("_ClipRect", clipRectVector);
            m_Rect2CircleMaterial.SetFloat("_UseClipRect", _validRect ? 1.0f : 0.0f);
            
            if (_validRect)
            {
                m_Rect2CircleMaterial.EnableKeyword("UNITY_UI_CLIP_RECT");
            }
            else
            {
                m_Rect2CircleMaterial.DisableKeyword("UNITY_UI_CLIP_RECT");
            }
        }
    }
    
    /// <summary>
    /// 设置裁剪柔和度
    /// </summary>
    /// <param name="_clipSoftness">裁剪柔和度</param>
    public void SetClipSoftness(Vector2 _clipSoftness)
    {
    }
    
    /// <summary>
    /// 重新计算裁剪
    /// </summary>
    public void RecalculateClipping()
    {
    }
    
    #endregion
}
