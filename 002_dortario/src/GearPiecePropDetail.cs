using UnityEngine;

/// <summary>
/// 设备碎片的详情
/// </summary>
public class GearPiecePropDetail : BasePropDetail
{
    
}
