using UnityEngine;

/// <summary>
/// Psychic Streetlive専用のChildTaskです。
/// 衝撃波チャイルド
/// </summary>
public class PsychicsVoiceShockChildTask : TaskBase
{
	/// <summary>
	/// ストリームライブの衝撃波アニメーション番号
	/// </summary>
	private enum eAnimID
	{
		/// <summary>
		/// 衝撃波 Aランク
		/// </summary>
		ShockWave_A		= 16,
		/// <summary>
		/// 衝撃波 Bランク
		/// </summary>
		ShockWave_B		= 17,
		/// <summary>
		/// 衝撃波 Cランク
		/// </summary>
		ShockWave_C		= 18,
		/// <summary>
		/// 衝撃波 Dランク
		/// </summary>
		ShockWave_D		= 31,
	}

	/// <summary>
	/// 衝撃波に加算するスケール値
	/// </summary>
	private const float	cAddScale	= 0.3f;
	/// <summary>
	/// 衝撃波の最大スケール値
	/// </summary>
	private const float	cMaxScale	= 10.0f;
	/// <summary>
	/// 衝撃波のあたり半径
	/// </summary>
	private const float	cRange		= 48.0f;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inParentPsychics">親サイキック</param>
	/// <param name="inPrefabInfo">プレハブ情報</param>
	public PsychicsVoiceShockChildTask( StreetLive inParentPsychics , SpritePrefab.PrefabInfo inPrefabInfo ) : base("PsychicsVoiceShockChild")
	{
		// The child keeps its own battle manager reference because it registers itself with the
		// psychics task manager when started.
		BattleManagerObject = BattleManager.GetBattleManager;
		ParentPsychics = inParentPsychics;

		// ランクに合わせたいろいろを設定
		PlayAnimID = 0;
		// A rank outside A to D leaves PlayAnimID at 0 and DamageID at its default value.
		switch(ParentPsychics.ParentBadge.Param.PsychicsRank)
		{
		case BadgeParam.ePsychicsRank.A:
			PlayAnimID		= (int)eAnimID.ShockWave_A;
			DamageID		= DamageParam.eDamageID.STREETLIVE_RANK_A;
			break;
		case BadgeParam.ePsychicsRank.B:
			PlayAnimID		= (int)eAnimID.ShockWave_B;
			DamageID		= DamageParam.eDamageID.STREETLIVE_RANK_B;
			break;
		case BadgeParam.ePsychicsRank.C:
			PlayAnimID		= (int)eAnimID.ShockWave_C;
			DamageID		= DamageParam.eDamageID.STREETLIVE_RANK_C;
			break;
		case BadgeParam.ePsychicsRank.D:
			PlayAnimID		= (int)eAnimID.ShockWave_D;
			DamageID		= DamageParam.eDamageID.STREETLIVE_RANK_D;
			break;
		}

		// アニメスプライトを初期化
		ShockWaveSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
		// The sprite starts hidden and inactive. ProcessStart shows it and DoFinishTask hides it
		// again, so the one sprite is reused for every burst.
		ShockWaveSprite.Hide(true);
		ShockWaveSprite.SetActive(false);

		// ポーズ中も動くリストに登録する
		BattleUtility.AddTimeStopSprite(ShockWaveSprite.Sprite);
	}


	/// <summary>
	/// ════════ プロパティ ════════
	/// </summary>
	/// <value>親サイキックオブジェクト</value>
	private StreetLive	ParentPsychics { get; set; }
	/// <summary>
	/// ！ 互換用 ChildクラスにBattleManagerObjectが必要
	/// </summary>
	/// <value>バトルマネージャオブジェクト</value>
	private BattleManager BattleManagerObject { get; set; }
	/// <summary>
	/// 表示用スプライト
	/// </summary>
	/// <value>衝撃波スプライトアニメオブジェクト</value>
	private AnimSprite ShockWaveSprite { get; set; }
	/// <summary>
	/// ダメージID
	/// </summary>
	/// <value>ダメージID</value>
	private DamageParam.eDamageID DamageID { get; set; }
	/// <summary>
	/// 現在の大きさ（スケール）
	/// </summary>
	/// <value>スケール値</value>
	private float Scale { get; set; }
	/// <summary>
	/// 衝撃波の中心位置
	/// </summary>
	/// <value>The play position.</value>
	private Vector2 ScreenPosition { get; set; }
	private int PlayAnimID { get; set; }


	/// <summary>
	/// ════════ メソッド ════════
	/// </summary>
	/// <summary>
	/// 読み込んでいるテクスチャを解放
	/// </summary>
	public void ReleaseTexture()
	{
		// This undoes the pause-list registration made in the constructor before the sprite is
		// deleted. After this call the child cannot be started again.
		BattleUtility.RemoveTimeStopSprite(ShockWaveSprite.Sprite);
		ShockWaveSprite.DeleteSprite();
		ShockWaveSprite = null;
	}

	/// <summary>
	/// 開始処理
	/// </summary>
	/// <param name="inStartPosition">開始地点</param>
	public void ProcessStart( Vector2 inStartPosition )
	{
		// Each start resets the scale to zero, so a restart while a wave is still expanding begins
		// again from the centre.
		ScreenPosition				= inStartPosition;
		Scale						= 0.0f;
		ShockWaveSprite.SetActive(true);
		ShockWaveSprite.SetShow(true);
		ShockWaveSprite.PlayAnimation(PlayAnimID, true);

		// Position and scale are applied before the sound is played, so the 3D sound uses the new
		// centre.
		UpdatePosition();

		BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_streetlive01, ShockWaveSprite.Position);

		// 自分をタスクリストに登録
		BattleManagerObject.PsychicsTaskManager.AddTask(this);
	}

	/// <summary>
	/// 位置の更新
	/// </summary>
	private void UpdatePosition()
	{
		Vector2 SharkWavePos	= ScreenPosition;

		// The priority is kept just in front of a battle object standing at the same screen
		// position.
		ShockWaveSprite.Priority	= BattleObject.CalcDrawPriority(SharkWavePos) - 0.0003f;
		ShockWaveSprite.transform.position	= CalcCamera.ScreenToGlobal(SharkWavePos, ShockWaveSprite.Priority);
		// The drawn size is 1.5 times the logical scale, so the hit radius and the visible ring
		// are not the same size.
		ShockWaveSprite.transform.localScale = new Vector3( 1.5f * Scale, 1.5f * Scale ,1.0f);
	}

	/// <summary>
	/// タスク更新
	/// </summary>
	public override void UpdateTask()
	{
		// Growth is 0.3 per 60 fps frame, scaled by deltaTime. It takes about 10 / 0.3 ≈ 33
		// frames, roughly 0.56 s, to reach the maximum, and then the task removes itself.
		Scale = Scale + cAddScale * 60.0f * Time.deltaTime;

		if( Scale >= cMaxScale )
		{
			RemoveTask();
			return;
		}

		// 図形の当たり判定確認するかんじで。
		foreach( global::BattleObject EnemyObject in BattleManagerObject.EnemyList )
		{
			Vector2 EnemyPos	= EnemyObject.DrawPosition;
			// The enemy's mark offset height is added so distance is measured to the mark point
			// rather than the feet.
			EnemyPos.y			+= EnemyObject.MarkOffset.y;

			// The radius is Scale × 48, for example 48 at scale 1 and 480 just before removal.
			// Half of the enemy's thickness widens the test.
			float	Distance	= Vector2.Distance( EnemyPos, ScreenPosition );
			float	AttackRange	= Scale * cRange;

			if( AttackRange + EnemyObject.Thick / 2f >= Distance )
			{
				// Damage is applied on every frame the enemy is inside the circle. Any limiting of
				// repeated hits happens inside DamageDirect.
				PsychicUtility.DamageDirect( ParentPsychics, EnemyObject, DamageID , ScreenPosition );
			}
		}

		// The position is updated after the hit loop, so the drawn ring uses this frame's scale.
		UpdatePosition();
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	public override void DoFinishTask()
	{
		ShockWaveSprite.Hide(true);
		ShockWaveSprite.SetActive(false);
	}
}
