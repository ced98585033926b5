/*
 * Holds each card's dealing motion: a wait time, target and current 2D positions, speed,
 * acceleration, a first-move flag and a starting direction.
 */
using UnityEngine;

public interface DealCard {

	// 目標となる配置座標
	Vector2 DealAimPosition
	{
		get;
		set;
	}

	// カードの現在座標
	Vector2 DealCurrentPosition
	{
		get;
		set;
	}

	// 配布待機時間
	float DealWaitTime
	{
		get;
		set;
	}

	// 移動中かどうか
	bool IsMove
	{
		get;
		set;
	}

	// 移動速度
	Vector2 DealSpeed
	{
		get;
		set;
	}

	// 加速度
	Vector2 DealAccel
	{
		get;
		set;
	}

	// 配る初期状態かどうか
	bool IsFirstMove
	{
		get;
		set;
	}

	// 移動の初期方向
	Vector2 DealInitDirVec
	{
		get;
		set;
	}
}
