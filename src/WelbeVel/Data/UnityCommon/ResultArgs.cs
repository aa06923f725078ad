using System;

namespace WelbeVel.Data.UnityCommon
{
	/// <summary>
	/// Carries a converted path.
	/// </summary>
	public class ResultArgs : EventArgs
	{
		public ResultArgs(string result)
		{
			Result = result;
		}

		public string Result { get; private set; }
	}
}
