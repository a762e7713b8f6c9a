using System.IO;
using game;
using UnityEngine;

namespace data
{
    /// <summary>
    /// Keeps one T for one folder: slot index 0 to 2 is File_0 to File_2, -1 the shared Common
    /// folder (DataManager.GetLoadPath). The file is the type's name plus ".json" in that folder,
    /// written with JsonUtility; a missing file gives a new T with its defaults.
    /// </summary>
    public class KeepDataHandler<T> : IDataKeeper where T : new()
    {
        private readonly string folderPath;
        private readonly string filePath;

        public T Data { get; private set; }

        public KeepDataHandler(int index)
        {
            folderPath = DataManager.GetLoadPath(index);
            filePath = $"{folderPath}/{typeof(T).Name}.json";
            if (File.Exists(filePath))
            {
                Data = JsonUtility.FromJson<T>(File.ReadAllText(filePath));
            }
            else
            {
                Data = new T();
            }
        }

        /// <summary>
        /// Creates the folder when it is not there yet and replaces the file.
        /// </summary>
        public void SaveData()
        {
            Directory.CreateDirectory(folderPath);
            File.WriteAllText(filePath, JsonUtility.ToJson(Data, true));
        }

        /// <summary>
        /// The default is written at once, so the reset stays after a restart.
        /// </summary>
        public void SetToDefaultData()
        {
            Data = new T();
            SaveData();
        }
    }
}
