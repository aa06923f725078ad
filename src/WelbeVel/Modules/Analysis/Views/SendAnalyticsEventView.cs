/*
 * An empty view; all its behaviour comes from strange's View base.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Analysis.Views
{
	public class SendAnalyticsEventView : View
	{
	}
}
