/// <summary>Asset folders.</summary>
public static class PathDefine
{
    public const string UI_Prefab_Root = "Assets/ResBundles/Prefabs/UI/";
}

/// <summary>Prefabs of shared UI elements.</summary>
public static class UIPrefabPath
{
    public const string UIReward = PathDefine.UI_Prefab_Root + "Common/UIRewardItem.prefab";
}

public static class ConstGlobal
{
    public static class AnimName
    {
        /// <summary>Fly-animation target of the Christmas window's currency (socks).</summary>
        public const int FLY_PROPS_ID = (int)PropsIdEnum.Sock;
    }
}
