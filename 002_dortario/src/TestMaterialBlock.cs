/*
 * On start, tints this MeshRenderer by setting _Color through a property block, which leaves the
 * shared material unchanged.
 */
using UnityEngine;

public class TestMaterialBlock : MonoBehaviour
{
    public Color color = Color.white;
    void Start()
    {
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        mpb.SetColor("_Color", color);
        GetComponent<MeshRenderer>().SetPropertyBlock(mpb);
    }
}
