/*
 * Saves and loads the game as XML in a single file inside a named storage container. Each public
 * method shows the storage device selector, waits for the container to open, does its file work
 * and then disposes the container. Save writes any object using its runtime type, while Load
 * always reads the file back as SaveData.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;
using System.Reflection;
using ForsakenIsleAlpha;

namespace SurvivalGame.SaveLoad
{
    /// <summary>
    /// 读写文件保存或者,减少冗余代码
    /// </summary>
    class XmlHelper
    {
        #region Fields
        private static readonly string _containerName;
        private static readonly string _SaveDirectory;
        private static readonly string _SaveGamePath;
        private static readonly string _filePath;
        #endregion

        public static IAsyncResult result;

        #region Constructs
        static XmlHelper()
        {
            _containerName = "ForsakenIsle";
            _SaveDirectory = "ForsakenIsleSaves\\";
            _filePath =  "ForsakenIsleSave1.dat";
            string installFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _SaveGamePath = Path.Combine(installFolder, _filePath);
        }
        #endregion

        #region Read All Files
        /// <summary>
        /// The type argument T has no effect; the file is always deserialized as SaveData, and null
        /// is returned when no save file exists.
        /// </summary>
        public static SaveData Load<T>()
        {

            SaveData saveData = null;

            IAsyncResult guide = StorageDevice.BeginShowSelector(null, null);
            StorageDevice device = StorageDevice.EndShowSelector(guide);


            IAsyncResult openResult = device.BeginOpenContainer(_containerName, null, null);
            // Blocks until the container is open, which makes the load synchronous.
            openResult.AsyncWaitHandle.WaitOne();
            StorageContainer container = device.EndOpenContainer(openResult);
            openResult.AsyncWaitHandle.Close();


            if (!container.FileExists(_filePath))
            {
                // The container is disposed on this path as well, because the using block below
                // only covers the branch where the file exists.
                container.Dispose();

                return null;

            }
            else
            {
                using (container)
                using (Stream stream = container.OpenFile(_filePath, FileMode.Open))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
                    saveData = (SaveData)serializer.Deserialize(stream);
                }

                return saveData;
            }

        }

        public static bool SaveGameExists()
        {
            IAsyncResult guide = StorageDevice.BeginShowSelector(null, null);
            StorageDevice device = StorageDevice.EndShowSelector(guide);

            IAsyncResult result = device.BeginOpenContainer(_containerName, null, null);
            result.AsyncWaitHandle.WaitOne();
            StorageContainer container = device.EndOpenContainer(result);
            result.AsyncWaitHandle.Close();


            using (container)
                return container.FileExists(_filePath);
        }
        #endregion



        #region Save
        public static void Save(object toSave)
        {
            // The selector's async result is kept in the static result field.
            result = StorageDevice.BeginShowSelector(null, null);
            StorageDevice device = StorageDevice.EndShowSelector(result);

            IAsyncResult openResult = device.BeginOpenContainer(_containerName, null, null);
            openResult.AsyncWaitHandle.WaitOne();
            StorageContainer container = device.EndOpenContainer(openResult);
            openResult.AsyncWaitHandle.Close();


            // Any existing save is deleted before the new file is created in its place.
            if (container.FileExists(_filePath))
                container.DeleteFile(_filePath);

            using (Stream stream = container.CreateFile(_filePath))
            {
                // The serializer uses the object's runtime type, so Load can read the file back
                // only when toSave is a SaveData.
                XmlSerializer serializer = new XmlSerializer(toSave.GetType());
                serializer.Serialize(stream, toSave);
            }
            
            container.Dispose();

        }
        #endregion
    }
}
