/*
 * Holds the arrays that DatabaseContainer reads and writes as one file: mini games, color codes,
 * horse configurations and horse names.
 */
using System;
using UnityEngine;

namespace WelbeVel.Data.Entities
{
    [Serializable]
    public class Database 
    {
        public MiniGame[] MiniGames;



        public ColorCode[] ColorCodes;

        public HorseConfiguration[] HorseConfigurations;

        public string[] HorseNames;
    }
}
