using Microsoft.Xna.Framework.Storage;
using System;
using System.Xml.Serialization;
using ForsakenIsleAlpha;

namespace SurvivalGame.SaveLoad
{
    [Serializable]
    public class SaveData
    {
        //save data types, anything that is going to be saved needs to be included here
        public PlayerSaveData playerData;
        /// <summary>
        /// Any field added here is written by XmlSerializer, so each type used must be public and
        /// have a parameterless constructor.
        /// </summary>
        public InventorySaveData playerInv, playerHotbarInv, playerGear, playerAccs, playerAmmo;
        public MapSaveData[] maps;

        public byte saveID;

        public float time;

        /// <summary>
        /// XmlSerializer requires this parameterless constructor.
        /// </summary>
        public SaveData() { }
    }
}
