/*
 * Makes a blur afterimage that can be tinted. Each task gets its own copy of the battle text
 * shader material. ProcessStart runs the base start, then gives that copy the effect mesh's
 * texture and the base color and puts it on the mesh.
 */
using UnityEngine;

// ブラーエフェクトクラス
public class PartnerBlurEffectTask : PsychicsBlurEffectTask
{
	// 配置透明度
	private const float cBlurBaseAlpha = 0.61290324f;
	private const float cBlurMinAlpha = 0.16129032f;
	private const float cBlurDiffAlpha = 0.032258064f;

	// コンストラクタ
	public PartnerBlurEffectTask( SpritePrefab.PrefabInfo inPrefabInfo )
		: base( inPrefabInfo )
	{
		// A new Material built from the shared one, so setting color and texture here leaves the
		// battle text material itself unchanged.
		ColorMaskMaterial = new Material( BattleManager.GetBattleManager.TextShaderMaterial );
		BaseAlpha = cBlurBaseAlpha;
		DiffAlpha = cBlurDiffAlpha;
		MinAlpha = cBlurMinAlpha;
	}

	// カラーが反映できるマテリアル
	private Material ColorMaskMaterial { get; set; }

	// 破棄
	public override void ReleaseTexture()
	{
		base.ReleaseTexture();

		// The texture reference is dropped before the material so the copy no longer holds the
		// mesh texture.
		ColorMaskMaterial.mainTexture = null;
		ColorMaskMaterial = null;
	}

	// 起動
	public override void ProcessStart( AnimSprite inTargetSprite, Color inBaseColor )
	{
		base.ProcessStart( inTargetSprite, inBaseColor );
		SpriteMesh aMesh = (SpriteMesh)EffectSprite.Sprite.spriteMesh;
		ColorMaskMaterial.mainTexture = aMesh.texture;
		ColorMaskMaterial.color = inBaseColor;
		aMesh.material = ColorMaskMaterial;
	}
}
