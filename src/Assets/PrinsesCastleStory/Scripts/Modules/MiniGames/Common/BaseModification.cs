/*
 * Empty IModification base whose Modify takes untyped parameters, for subclasses to override.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class BaseModification : MonoBehaviour, IModification
    {
        public virtual void Modify(params object[] parameters)
        {

        }
    }
}
