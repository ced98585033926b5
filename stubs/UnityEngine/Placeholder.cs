// Engine stand-in: the part of the engine that the game's scripts call.
namespace UnityEngine
{
	public class Object
	{
	}
}
