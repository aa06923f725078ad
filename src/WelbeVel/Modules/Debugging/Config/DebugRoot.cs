/*
 * Scene entry point that creates the debugging context for this object in Awake.
 */
using UnityEngine;

namespace WelbeVel.Modules.Debugging.Config
{
	public class DebugRoot : strange.extensions.context.impl.ContextView
	{
		void Awake()
		{
			context = new DebugContext(this);
		}
	}
}
