using System;
using UnityEngine;

namespace WelbeVel.Modules.MiniGames.Models
{
	/// <summary>
	/// The objects of one state, switched on or off together.
	/// </summary>
	[Serializable]
	public class StateModel
	{
		[SerializeField]
		private GameObject[] _objects = new GameObject[0];

		public void SwitchState(bool on)
		{
			foreach (GameObject obj in _objects)
			{
				obj.SetActive(on);
			}
		}
	}
}
