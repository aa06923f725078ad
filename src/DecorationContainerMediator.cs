/*
 * A strange Mediator that adds nothing to its base class, so it registers no listeners of its own.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

public class DecorationContainerMediator : Mediator
{
}
