/*
 * Plays a one-shot death animation with a sound at a given position, using its own noise material
 * whose noise offset is re-randomized each time the step runs. When the animation stops, the fiber
 * kills itself, and settle deletes the sprite.
 */
using System;
using System.IO.Compression;

using UnityEngine;

namespace mm
{
	public class DeadEffect : Fiber
	{
		private const int cDeadAnimID = 6;

		protected AnimSprite mSprite = null;
		//ノイズ用マテリアル
		private Material NoizeMaterial;

		public DeadEffect(Vector3 pos)
		{
			MonsterManager.Instance.FiberManager.Attach(this);
			mSprite = new AnimSprite(BattleManager.GetBattleManager.BattlePrefab.CreateSprite("BattleEffect", Vector3.zero));
			mSprite.Sprite.CalcCamera = CalcCamera.GetCamera;
			// Copies the shared material so that offset changes touch only this sprite.
			NoizeMaterial = new Material(BattleManager.GetBattleManager.NoizeShaderMaterial);
			SpriteMesh spr = (SpriteMesh)mSprite.Sprite.spriteMesh;
			NoizeMaterial.mainTexture = spr.texture;
			spr.material = NoizeMaterial;
			mSprite.SetShow(true);
			mSprite.PlayAnimation(cDeadAnimID, true);
			mSprite.transform.position = pos;
			BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_ene_disappear, pos);
			// mThisPipeline is still zero here, so task_00 is scheduled on pipeline 0.
			Next(task_00);
		}

		protected override void settle()
		{
			//スプライト削除
			if (mSprite != null)
			{
				mSprite.DeleteSprite();
				mSprite = null;
			}
		}

		protected void task_00()
		{
			Vector2 noiseoffset = new Vector2(UnityEngine.Random.Range(0, 10000) / 10000f, UnityEngine.Random.Range(0, 10000) / 10000f);
			NoizeMaterial.SetTextureOffset("_NoiseTex", noiseoffset);

			if (mSprite.IsAnimating() == false)
			{
				// This only queues the kill, and settle runs once the manager has finished its
				// pass.
				Kill();
			}
		}
	}
}
