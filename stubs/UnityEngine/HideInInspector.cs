// Stand-in for UnityEngine.HideInInspector (Unity is not available here).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
