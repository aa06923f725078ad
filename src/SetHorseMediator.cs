using UnityEngine;

/// <summary>
/// Mediator whose save step is empty.
/// </summary>
public class SetHorseMediator : strange.extensions.mediation.impl.Mediator {



public void SaveHorse()
{
	
}
}
