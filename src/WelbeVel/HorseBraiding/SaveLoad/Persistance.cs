/*
 * A static save store that keeps game data, purchase data and girl data in memory and writes each
 * to its own binary file under Application.persistentDataPath. Callers change the in-memory data
 * through the Add and Remove helpers and must call the matching Save method to persist it; Load
 * methods replace the in-memory object from disk. The current horse is kept only in memory.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace WelbeVel.HorseBraiding.SaveLoad
{
    public static class Persistance
    {
        private static string path;
        private static string purchasePath;
        private static string girlPath;

        /// <summary>
        /// Runs before any member is first used, so all three data objects exist before any Load,
        /// and a successful Load then replaces them.
        /// </summary>
        static Persistance()
        {
            path = Path.Combine(Application.persistentDataPath, "SaveGame.sav");
            purchasePath = Path.Combine(Application.persistentDataPath, "SaveGame.dat");
            girlPath = Path.Combine(Application.persistentDataPath, "GirlSave.dat");

            if (_gameData == null)
                _gameData = new GameData();

            if (_purchaseData == null)
                _purchaseData = new PurchaseData();

            if (_girlData == null)
                _girlData = new GirlData();
        }

        /// <summary>
        /// Not written by any Save method, so it resets when the application restarts.
        /// </summary>
        private static BaseHorse m_currentHorse;

        private static GameData _gameData;
        private static PurchaseData _purchaseData;
        private static GirlData _girlData;

        /// <summary>
        /// Read through the current data object, so after LoadGame it reflects the loaded list.
        /// </summary>
        public static List<BaseHorse> HorseList
        {
            get
            {
                return _gameData.HorseList;
            }
        }

        public static List<int> BackgroundList
        {
            get
            {
                return _purchaseData.BackgroundIDs;
            }
        }

        /// <summary>
        /// File.Create truncates any existing file, so each save replaces the whole previous
        /// content.
        /// </summary>
        public static void SaveGame()
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(path);
            bf.Serialize(file, _gameData);
            file.Close();
        }

        public static void SavePurchase()
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(purchasePath);
            bf.Serialize(file, _purchaseData);
            file.Close();
        }

        /// <summary>
        /// Stores the girl in memory first, so GetGirl returns it right after this call.
        /// </summary>
        public static void SaveGirl(Girl girl)
        {
            _girlData.SetGirl(girl);

            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Create(girlPath);
            bf.Serialize(file, _girlData);
            file.Close();
        }

        /// <summary>
        /// Returns false and keeps the current in-memory data when no file exists; deserialization
        /// errors propagate to the caller.
        /// </summary>
        public static bool LoadGame()
        {
            if (File.Exists(path))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Closed even when the file cannot be read.
                using (FileStream file = File.Open(path, FileMode.Open))
                {
                    _gameData = (GameData)bf.Deserialize(file);
                    file.Close();
                }
                return true;
            }

            return false;
        }

        public static bool LoadPurchases()
        {
            if (File.Exists(purchasePath))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Closed even when the file cannot be read.
                using (FileStream file = File.Open(purchasePath, FileMode.Open))
                {
                    _purchaseData = (PurchaseData)bf.Deserialize(file);
                    file.Close();
                }
                return true;
            }

            return false;
        }

        public static bool LoadGirl()
        {
            if (File.Exists(girlPath))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Closed even when the file cannot be read.
                using (FileStream file = File.Open(girlPath, FileMode.Open))
                {
                    _girlData = (GirlData)bf.Deserialize(file);
                    file.Close();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the files are removed; the in-memory data stays until it is reassigned.
        /// </summary>
        public static void DeleteSave()
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            if (File.Exists(purchasePath))
            {
                File.Delete(purchasePath);
            }
            if (File.Exists(girlPath))
            {
                File.Delete(girlPath);
            }
        }

        public static void AddTokens(int tokens)
        {
            _gameData.AddTokens(tokens);
        }

        /// <summary>
        /// The game data's return value signals whether the tokens were taken; RandomHorseView
        /// grants a horse only on true.
        /// </summary>
        public static bool RemoveTokens(int tokens)
        {
            return _gameData.RemoveTokens(tokens);
        }

        public static int GetTokens()
        {
            return _gameData.GetTokens();
        }

        public static void AddHorse(BaseHorse horse)
        {
            // Recreated when null, so adding never needs a prior load.
            if (_gameData == null)
                _gameData = new GameData();
            
            _gameData.AddHorse(horse);
        }

        public static void AddBackground(int background)
        {
            // Same null guard as AddHorse; the ownership queries have none.
            if (_purchaseData == null)
                _purchaseData = new PurchaseData();

            _purchaseData.AddBackground(background);
        }

        public static bool IsBackgroundOwned(int background)
        {
            return _purchaseData.IsBackgroundOwned(background);
        }

        public static void AddDecoration(int itemID)
        {
            if (_purchaseData == null)
                _purchaseData = new PurchaseData();

            _purchaseData.AddDecoration(itemID);
        }

        public static bool IsDecorationOwned(int decoration)
        {
            return _purchaseData.IsDecorationOwned(decoration);
        }

        /// <summary>
        /// GetCurrentHorse returns null until this has been called.
        /// </summary>
        public static void SetCurrentHorse(BaseHorse horse)
        {
            m_currentHorse = horse;
        }

        public static void AddManeGame(int itemID)
        {
            if (_purchaseData == null)
                _purchaseData = new PurchaseData();

            _purchaseData.AddManeGame(itemID);
        }

        public static bool IsManeGameOwned(int itemID)
        {
            return _purchaseData.IsManeGameOwned(itemID);
        }

        public static BaseHorse GetCurrentHorse()
        {
            return m_currentHorse;
        }

        /// <summary>
        /// Returns the girl from the current girl data, which LoadGirl or SaveGirl sets.
        /// </summary>
        public static Girl GetGirl()
        {
            return _girlData.GetGirl();
        }
    }
}
