using UnityEngine;

namespace WelbeVel.Data.UnityCommon
{
	/// <summary>
	/// A component with no behaviour, used only to run coroutines on.
	/// </summary>
	public class EmptyMonoBehaviour : MonoBehaviour
	{
	}
}
