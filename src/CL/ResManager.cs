using UnityEngine;

namespace CL
{
    /// <summary>
    /// Loads assets shipped with the game by their path under Resources.
    /// </summary>
    public class ResManager : MonoSingleton<ResManager>
    {
        public T GetRes<T>(string path) where T : Object
        {
            return Resources.Load<T>(path);
        }
    }
}
