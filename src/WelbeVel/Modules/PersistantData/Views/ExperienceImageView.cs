/*
 * An empty View subclass that adds no behaviour of its own.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.PersistantData.Views
{
	public class ExperienceImageView : View
	{
	}
}
