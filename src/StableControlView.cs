/*
 * Exposes the SaveGirl that StableControlMediator reloads on a main-menu reload.
 */
using strange.extensions.mediation.impl;

public class StableControlView : View 
{
	public SaveGirl _girl;
}
