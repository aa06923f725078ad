/*
 * Serializable data for the save system. BaseHorse holds a horse's ID and mane ID and leaves its
 * name, its decorations, and loading and saving to subclasses. Horse fills those in and passes its
 * load and save to Persistance's game-wide calls. Decoration keeps one position, and GameData,
 * PurchaseData and GirlData hold owned horses with tokens, bought item IDs, and the dressed girl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

namespace WelbeVel.HorseBraiding.SaveLoad
{
    [Serializable]
    public abstract class BaseHorse
    {
        /// <summary>
        /// Private but marked SerializeField, so Unity's serializer stores it like a public field.
        /// </summary>
        [SerializeField]
        private int m_ID;

        public void SetID(int ID)
        {
            m_ID = ID;
        }

        public int GetID()
        {
            return m_ID;
        }

        [SerializeField]
        private int m_ManeID;

        public void SetManeID(int mane)
        {
            m_ManeID = mane;
        }

        public int GetManeID()
        {
            return m_ManeID;
        }

        public abstract void LoadHorse();

        public abstract void SaveHorse();

        public abstract string GetName();

        public abstract void SetName(string nameTag);

        public abstract void SetItems(IDecoration[] list);

        public abstract IDecoration[] GetItems();
    }

    [Serializable]
    public class Decoration : IDecoration
    {
        /// <summary>
        /// The position is kept as three plain floats, and GetPosition builds a new Vector3 from
        /// them on each call.
        /// </summary>
        public float _x;
        public float _y;
        public float _z;

        public string ID;

        public Vector3 GetPosition()
        {
            return new Vector3(_x, _y, _z);
        }

        public void SetPosition(Vector3 location)
        {
            _x = location.x;
            _y = location.y;
            _z = location.z;
        }

        public void SetPosition(float x, float y, float z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public void GetSpriteID(int ID)
        {
        }

        public int SetSpriteID()
        {
            return 0;
        }

        public void SetDecoration()
        {
        }
    }

    [Serializable]
    public class GameData
    {
        private int m_tokens;
        /// <summary>
        /// HorseList hands out this same list, so callers can change it directly.
        /// </summary>
        private List<BaseHorse> m_ownedHorses = new List<BaseHorse>();

        public List<BaseHorse> HorseList
        {
            get
            {
                return m_ownedHorses;
            }
        }

        public void AddHorse(BaseHorse horse)
        {
            m_ownedHorses.Add(horse);
        }

        public void AddTokens(int tokens)
        {
            m_tokens += tokens;
        }

        public bool RemoveTokens(int tokens)
        {
            // A withdrawal that would go below zero fails and leaves the balance: with 5 tokens,
            // removing 7 returns false and keeps 5, while removing 5 returns true and leaves 0.
            if (m_tokens - tokens >= 0)
            {
                m_tokens -= tokens;
                return true;
            }
            return false;
        }

        public int GetTokens()
        {
            return m_tokens;
        }
    }

    [Serializable]
    public class PurchaseData
    {
        private List<int> m_backgroundIDs = new List<int>();
        private List<int> m_decorationIDs = new List<int>();
        private List<int> m_maneIDs = new List<int>();

        public List<int> BackgroundIDs
        {
            get
            {
                return m_backgroundIDs;
            }
        }

        public List<int> DecorationIDs
        {
            get
            {
                return m_decorationIDs;
            }
        }

        public List<int> ManeIDs
        {
            get
            {
                return m_maneIDs;
            }
        }

        public void AddBackground(int background)
        {
            // Duplicates are kept; IsBackgroundOwned stops at the first match, so a repeated ID
            // changes nothing there.
            m_backgroundIDs.Add(background);
        }

        public bool IsBackgroundOwned(int background)
        {
            foreach(int i in m_backgroundIDs)
            {
                if(i == background)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Internal, so only code in the same assembly can record a decoration, though any code can
        /// query ownership.
        /// </summary>
        internal void AddDecoration(int itemID)
        {
            m_decorationIDs.Add(itemID);
        }

        public bool IsDecorationOwned(int itemID)
        {
            foreach (int i in m_decorationIDs)
            {
                if (i == itemID)
                {
                    return true;
                }
            }

            return false;
        }

        internal void AddManeGame(int itemID)
        {
            m_maneIDs.Add(itemID);
        }

        public bool IsManeGameOwned(int itemID)
        {
            foreach (int i in m_maneIDs)
            {
                if (i == itemID)
                {
                    return true;
                }
            }

            return false;
        }
    }

    [Serializable]
    public class GirlData
    {
        /// <summary>
        /// Holds a reference to the Girl, not a copy, so changes made to that Girl after SetGirl
        /// show through GetGirl.
        /// </summary>
        private Girl _girl;

        public Girl GetGirl()
        {
            return _girl;
        }

        public void SetGirl(Girl girl)
        {
            _girl = girl;
        }
    }

    [Serializable]
    public class Horse : BaseHorse
    {
        /// <summary>
        /// Typed by interface, so the array can hold any IDecoration; SetItems stores the caller's
        /// array itself.
        /// </summary>
        public IDecoration[] _decorations;
        public string _name = string.Empty;

        public override void LoadHorse()
        {
            // Both LoadHorse and SaveHorse call Persistance's game-wide load and save and pass no
            // horse, so neither acts on this horse alone.
            Persistance.LoadGame();
        }

        public override void SaveHorse()
        {
            Persistance.SaveGame();
        }

        public override string GetName()
        {
            return _name;
        }

        public override void SetName(string nameTag)
        {
            _name = nameTag;
        }

        public override void SetItems(IDecoration[] list)
        {
            _decorations = list;
        }

        public override IDecoration[] GetItems()
        {
            return _decorations;
        }
    }
}
