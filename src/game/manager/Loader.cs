using UnityEngine;

namespace game.manager
{
    /// <summary>
    /// Loads by Resources path (Assets/Resources without the extension).
    /// </summary>
    public static class Loader
    {
        /// <summary>
        /// The asset at the path, or null when there is none.
        /// </summary>
        public static T ResourceLoad<T>(string path) where T : Object
        {
            return Resources.Load<T>(path);
        }

        /// <summary>
        /// Reads the text asset Json/ plus the type's name (Json/Dialog_Dic for Dialog_Dic) with
        /// JsonUtility.
        /// </summary>
        public static T ResourceLoadJson<T>()
        {
            TextAsset textAsset = Resources.Load<TextAsset>("Json/" + typeof(T).Name);
            return JsonUtility.FromJson<T>(textAsset.text);
        }

        private static cfg.Tables tables;

        /// <summary>
        /// The Luban config tables, built on first use from Json/LubanGenerate and then kept. A
        /// row with a missing or mistyped field throws SerializationException and nothing is kept.
        /// </summary>
        public static cfg.Tables Tables
        {
            get
            {
                if (tables == null)
                {
                    tables = new cfg.Tables(ResourceLoadLubanJson);
                }
                return tables;
            }
        }

        /// <summary>
        /// The parsed text asset Json/LubanGenerate/ plus the table's lower-case file name
        /// (Json/LubanGenerate/enemy_parameter_json for enemy_parameter_json).
        /// </summary>
        public static SimpleJSON.JSONNode ResourceLoadLubanJson(string fileName)
        {
            TextAsset textAsset = Resources.Load<TextAsset>("Json/LubanGenerate/" + fileName);
            return SimpleJSON.JSON.Parse(textAsset.text);
        }

        /// <summary>
        /// A new instance of the prefab at the path, as the GameObject or as its T component;
        /// null when the path holds no prefab.
        /// </summary>
        public static T ResourceLoadGameObj<T>(string path) where T : Object
        {
            T prefab = Resources.Load<T>(path);
            if (prefab == null)
            {
                return null;
            }
            return Object.Instantiate(prefab);
        }

        /// <summary>
        /// Every T under the folder and its subfolders, in path order.
        /// </summary>
        public static T[] GetAllForm_Resource<T>(string path) where T : Object
        {
            return Resources.LoadAll<T>(path);
        }
    }
}
