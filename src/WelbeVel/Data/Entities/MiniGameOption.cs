/*
 * Serializable mini game option: an ID and its array of items.
 */
using System;

namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// The option.
    /// </summary>
    [Serializable]
    public class MiniGameOption
    {
        public string ID;

        public Item[] Items;
    }
}
