/*
 * Scene entry point that creates the IAP context for this object in Awake.
 */
using UnityEngine;

namespace WelbeVel.Modules.IAP.Config
{
	public class IAPRoot : strange.extensions.context.impl.ContextView
	{
		void Awake()
		{
			context = new IAPContext(this);
		}
	}
}
