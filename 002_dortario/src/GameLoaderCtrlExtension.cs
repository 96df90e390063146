/*
 * Splits a sprite path under the atlas sprite folder into an atlas tag and a sprite name, loads
 * that atlas and returns the sprite from it. Atlas paths are built from the folder chain and
 * cached per tag.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.U2D;

public static class GameLoaderCtrlExtension
{
    public const string SpritePath = "Assets/GameMain/ArmyRes/UISpritesInAtlas";
    /// <summary>
    /// 在图集图片中获取相应的图片
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static Sprite GetSpriteInAtlas(this LoaderCtrl ctrl,string path)
    {
        if (!path.StartsWith(SpritePath))
        {
            UnityEngine.Debug.LogError("Error path format :" + path);
            return null;
        }

        // ".../UISpritesInAtlas/ActivityTerrain/5/Common/Icon_Activity5_ATK.png" splits into
        // ActivityTerrain, 5, Common and the file name; the folders then join into the tag
        // "ActivityTerrain+5+Common".
        string[] strs = path.Substring(SpritePath.Length + 1).Split("/");
        //取除最后一个节点的值都当作图集标签
        string[] tips = new string[strs.Length - 1];
        System.Array.Copy(strs, tips, tips.Length);
        string imgName = strs[strs.Length - 1];

        var tag = string.Join("+", tips);
        // Group 1 is the file name without its png or jpg extension, for example
        // "Icon_Activity5_ATK".
        var spriteName = SpriteNameRegex.Match(imgName).Groups[1].Value;

        var atlasPath = GetAtlasPath(tag);

        // The atlas loads synchronously; if it is missing, the error is logged and null is
        // returned.
        SpriteAtlas atlas = ctrl.LoadAndNeverRelease<SpriteAtlas>(atlasPath);
        if (null == atlas)
        {
            UnityEngine.Debug.LogErrorFormat("找不到图集:{0}", atlasPath);
            return null;
        }
        return atlas.GetSprite(spriteName);
    }
    private static Regex SpritePathRegex = new Regex($@"Assets/GameMain/ArmyRes/UISpritesInAtlas/([0-9a-zA-Z_]+)/([0-9a-zA-Z_]+).(png|jpg)$");
    private static Regex SpriteNameRegex = new Regex($@"([0-9a-zA-Z_]+).(png|jpg)$");
    private static string SpriteAtlasNameFormat = "Assets/ResBundles/UISpriteAtlas/{0}Atlas.spriteatlas";
    
    private static Dictionary<string, string> tagPathDic = new Dictionary<string, string>();
    
    private static string GetAtlasPath(string tag)
    {
        // The formatted path is cached, so later lookups of the same tag skip string.Format.
        if (!tagPathDic.TryGetValue(tag,out string path))
        {
            path = string.Format(SpriteAtlasNameFormat, tag);
            tagPathDic[tag] = path;
        }
        return path;
    }
}
