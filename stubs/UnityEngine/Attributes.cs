// Engine stand-in: the engine's script attributes; they only mark the class.
using System;

namespace UnityEngine
{
	[AttributeUsage( AttributeTargets.Class, Inherited = false )]
	public sealed class ExecuteInEditModeAttribute : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
	public sealed class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute( string menuName )
		{
		}
	}
}
