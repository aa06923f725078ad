using UnityEngine;
using strange.extensions.context.impl;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config
{
	/// <summary>
	/// Spa root.
	/// </summary>
	public class SpaRoot : ContextView
	{
		/// CONST

		/// VAR

		/// PROPERTIES

		/// METHODS

		public SpaRoot ()
		{		
		}

		/// <summary>
		/// The context is built in Awake so bindings exist before other components' Start runs.
		/// </summary>
		void Awake ()
		{
            context = new SpaContext(this);
		}
	}
}
