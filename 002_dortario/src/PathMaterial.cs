/// <summary>
/// Holds const asset paths for materials under Assets/ResBundles/Materials. Each name is
/// "Materials_" followed by the path below that folder, with slashes turned into underscores and
/// ".mat" dropped. For example, tex/Materials/Bullet_Weapon05.mat becomes
/// Materials_tex_Materials_Bullet_Weapon05, and UIGray.mat becomes Materials_UIGray. As C# const
/// values they are compiled into the code that uses them, so after a path is edited that code must
/// be rebuilt. A new material placed in a subfolder should follow the same naming so its constant
/// stays unique and can be found from the path. The class has no instance members.
/// </summary>
public class PathMaterial
{
	public const  string Materials_BattleFieldBg = "Assets/ResBundles/Materials/BattleFieldBg.mat";
	public const  string Materials_caidai = "Assets/ResBundles/Materials/caidai.mat";
	public const  string Materials_ColorAdjustBSC_MgrBg = "Assets/ResBundles/Materials/ColorAdjustBSC_MgrBg.mat";
	public const  string Materials_ColorAdjustBSC_MgrIcon = "Assets/ResBundles/Materials/ColorAdjustBSC_MgrIcon.mat";
	public const  string Materials_CurrencyItem_Mat = "Assets/ResBundles/Materials/CurrencyItem_Mat.mat";
	public const  string Materials_Fill = "Assets/ResBundles/Materials/Fill.mat";
	public const  string Materials_guide = "Assets/ResBundles/Materials/guide.mat";
	public const  string Materials_LeaderboardGray = "Assets/ResBundles/Materials/LeaderboardGray.mat";
	public const  string Materials_Mat_glow_01 = "Assets/ResBundles/Materials/Mat_glow_01.mat";
	public const  string Materials_Mat_lizi_02 = "Assets/ResBundles/Materials/Mat_lizi_02.mat";
	public const  string Materials_Mat_lizi_03 = "Assets/ResBundles/Materials/Mat_lizi_03.mat";
	public const  string Materials_MineOutline = "Assets/ResBundles/Materials/MineOutline.mat";
	public const  string Materials_NewShipFill = "Assets/ResBundles/Materials/NewShipFill.mat";
	public const  string Materials_OldShipFill = "Assets/ResBundles/Materials/OldShipFill.mat";
	public const  string Materials_ParticleFX_Circle = "Assets/ResBundles/Materials/ParticleFX_Circle.mat";
	public const  string Materials_ParticleFX_Default_01 = "Assets/ResBundles/Materials/ParticleFX_Default_01.mat";
	public const  string Materials_ProductBubbleItem_Mat = "Assets/ResBundles/Materials/ProductBubbleItem_Mat.mat";
	public const  string Materials_ProductFill = "Assets/ResBundles/Materials/ProductFill.mat";
	public const  string Materials_ProductOutline = "Assets/ResBundles/Materials/ProductOutline.mat";
	public const  string Materials_tex_Materials_Bullet_Weapon05 = "Assets/ResBundles/Materials/tex/Materials/Bullet_Weapon05.mat";
	public const  string Materials_Tex_mask_02 = "Assets/ResBundles/Materials/Tex_mask_02.mat";
	public const  string Materials_Tex_maskfang_01 = "Assets/ResBundles/Materials/Tex_maskfang_01.mat";
	public const  string Materials_Text2DOutline = "Assets/ResBundles/Materials/Text2DOutline.mat";
	public const  string Materials_UIGray = "Assets/ResBundles/Materials/UIGray.mat";
	public const  string Materials_UIOuterOutline_GrowthPack = "Assets/ResBundles/Materials/UIOuterOutline_GrowthPack.mat";
}
