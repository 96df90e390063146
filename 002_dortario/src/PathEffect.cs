/// <summary>
/// Holds const asset paths for effect prefabs under Assets/ResBundles/EffectRes. Each constant's
/// name is "EffectRes_" followed by the prefab's file name without ".prefab"; for example,
/// fx_Hit.prefab gives EffectRes_fx_Hit. C# compiles the const values into the code that uses them,
/// so after a path changes that code must be rebuilt to see the new value. The class has no
/// instance members and acts only as a namespace for these strings.
/// </summary>
public class PathEffect
{
	public const  string EffectRes_Act5_Weapob05Trail = "Assets/ResBundles/EffectRes/Act5_Weapob05Trail.prefab";
	public const  string EffectRes_fx_Blood = "Assets/ResBundles/EffectRes/fx_Blood.prefab";
	public const  string EffectRes_FX_CoinsBlast = "Assets/ResBundles/EffectRes/FX_CoinsBlast.prefab";
	public const  string EffectRes_fx_Drop = "Assets/ResBundles/EffectRes/fx_Drop.prefab";
	public const  string EffectRes_FX_GoldenLight = "Assets/ResBundles/EffectRes/FX_GoldenLight.prefab";
	public const  string EffectRes_fx_Hit = "Assets/ResBundles/EffectRes/fx_Hit.prefab";
	public const  string EffectRes_fx_Hit_Bomb = "Assets/ResBundles/EffectRes/fx_Hit_Bomb.prefab";
	public const  string EffectRes_FX_ProcessingMultiplier = "Assets/ResBundles/EffectRes/FX_ProcessingMultiplier.prefab";
	public const  string EffectRes_FX_Smoke_2 = "Assets/ResBundles/EffectRes/FX_Smoke_2.prefab";
	public const  string EffectRes_fx_star_ui = "Assets/ResBundles/EffectRes/fx_star_ui.prefab";
	public const  string EffectRes_fx_star_ui2 = "Assets/ResBundles/EffectRes/fx_star_ui2.prefab";
	public const  string EffectRes_MagicChargeYellow = "Assets/ResBundles/EffectRes/MagicChargeYellow.prefab";
	public const  string EffectRes_ui_glow = "Assets/ResBundles/EffectRes/ui_glow.prefab";
	public const  string EffectRes_ui_progress = "Assets/ResBundles/EffectRes/ui_progress.prefab";
	public const  string EffectRes_ui_upgradeIcon = "Assets/ResBundles/EffectRes/ui_upgradeIcon.prefab";
	public const  string EffectRes_Vfx_CaiDai01 = "Assets/ResBundles/EffectRes/Vfx_CaiDai01.prefab";
	public const  string EffectRes_Vfx_CrateUpgrade = "Assets/ResBundles/EffectRes/Vfx_CrateUpgrade.prefab";
	public const  string EffectRes_Vfx_Fix = "Assets/ResBundles/EffectRes/Vfx_Fix.prefab";
	public const  string EffectRes_Vfx_FlowerGod = "Assets/ResBundles/EffectRes/Vfx_FlowerGod.prefab";
	public const  string EffectRes_Vfx_RoleGlow = "Assets/ResBundles/EffectRes/Vfx_RoleGlow.prefab";
}
