/*
 * Gives the required Image its own material built from the Unlit/UIOutline shader and copies the
 * inspector's outline color, inner scale and pure-color flag into that material. Awake creates the
 * material, OnEnable and OnValidate push the values into it, and OnDestroy destroys it.
 * ExecuteAlways makes these callbacks run in edit mode as well.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Object = UnityEngine.Object;

[ExecuteAlways, RequireComponent(typeof(Image))]
public class UIOutline : MonoBehaviour
{
    [SerializeField]
    private Color m_OutlineColor = Color.white;
    [SerializeField]
    private bool m_UseColor = true;
    [SerializeField, Range(0, 1)]
    private float m_InnerScale = 0.9f;

    private Image m_Image;
    private Material m_Material;
    
    /// <summary>
    /// Property IDs are computed once and shared by all instances, so setting a value needs no
    /// string lookup.
    /// </summary>
    private static readonly int s_OutlineColor = Shader.PropertyToID("_OutlineColor");
    private static readonly int s_InnerScale = Shader.PropertyToID("_InnerScale");
    private static readonly int s_UsePureColor = Shader.PropertyToID("_UsePureColor");

    private void Awake()
    {
        InitializeComponents();
    }
    
    private void OnEnable()
    {
        UpdateMaterialProperties();
    }

    private void OnValidate()
    {
        UpdateMaterialProperties();
    }
    
    private void OnDestroy()
    {
        CleanupMaterial();
    }

    private void InitializeComponents()
    {
        if (m_Image == null)
        {
            m_Image = GetComponent<Image>();
        }

        CreateMaterial();
    }

    private void CreateMaterial()
    {
        // If the shader is missing, m_Material stays null and later property updates do nothing.
        Shader shader = Shader.Find("Unlit/UIOutline");
        if (shader == null)
        {
            Debug.LogError("无法找到 'Unlit/UIOutline' shader。请确保shader文件存在并且名称正确。");
            return;
        }
        // This guard stops a repeated call from replacing the material already assigned to the
        // Image.
        if (m_Material == null)
        {
            m_Material = new Material(shader);
            m_Image.material = m_Material;
        }
    }

    private void UpdateMaterialProperties()
    {
        // The null check covers OnValidate running before Awake, as well as a failed shader
        // lookup.
        if (m_Material != null)
        {
            m_Material.SetColor(s_OutlineColor, m_OutlineColor);
            m_Material.SetFloat(s_InnerScale, m_InnerScale);
            m_Material.SetFloat(s_UsePureColor, m_UseColor ? 1f : 0f);
        }
    }

    private void CleanupMaterial()
    {
        if (m_Material != null && !m_Material.Equals(null))
        {
            // Destroy is used at play time, and DestroyImmediate is used in edit mode, where
            // deferred Destroy is not allowed.
            if (Application.isPlaying)
            {
                Destroy(m_Material);
            }
            else
            {
                DestroyImmediate(m_Material);
            }
        }
    }
}
