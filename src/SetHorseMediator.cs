using UnityEngine;

/// <summary>
/// Mediator whose save step has no body yet.
/// </summary>
public class SetHorseMediator : strange.extensions.mediation.impl.Mediator {



public void SaveHorse()
{
	
}
}
