using System;
using UnityEngine;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    /// <summary>
    /// Something that reports when a drag on it starts and stops; the argument is its GameObject.
    /// </summary>
    public interface IDraggable
    {
        event Action<GameObject> OnDragStart;
        event Action<GameObject> OnDragStop;
    }
}
