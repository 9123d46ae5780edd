using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace CL
{
    /// <summary>
    /// Local storage with one slot per type: the object is kept as JSON in
    /// persistentDataPath/&lt;TypeName&gt;.json.
    /// </summary>
    public static class DataBase
    {
        public static void Save<T>(T data)
        {
            try
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(PathOf(typeof(T)), JsonConvert.SerializeObject(data));
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("DataBase save {0} failed: {1}", typeof(T).Name, e.Message));
            }
        }

        /// <summary>
        /// The saved object, or a new T when nothing (readable) was saved.
        /// </summary>
        public static T Load<T>() where T : new()
        {
            try
            {
                var path = PathOf(typeof(T));
                if (File.Exists(path))
                {
                    var data = JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
                    if (data != null) return data;
                }
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("DataBase load {0} failed: {1}", typeof(T).Name, e.Message));
            }
            return new T();
        }

        private static string PathOf(Type type)
        {
            return Path.Combine(Application.persistentDataPath, type.Name + ".json");
        }
    }
}
