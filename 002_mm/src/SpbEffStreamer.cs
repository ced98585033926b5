/*
 * An effect that is polled with update, queried with isDestroyed, and can be ended early with
 * forceDestroy.
 */
using UnityEngine;

public interface SpbEffStreamer
{
	bool isDestroyed();
	bool update();
	void forceDestroy();
}
