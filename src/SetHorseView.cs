/*
 * A view with a container object whose SetHorse method calls Persistance.GetCurrentHorse.
 */
using UnityEngine;
using UnityEngine.UI;

using WelbeVel.HorseBraiding.SaveLoad;

public class SetHorseView : strange.extensions.mediation.impl.View {

	public GameObject _container;

	void SetHorse()
	{
		Persistance.GetCurrentHorse();
	}
}
