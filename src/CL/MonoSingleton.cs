using UnityEngine;

namespace CL
{
    /// <summary>
    /// Component singleton: on first use a GameObject named after T is created with the component.
    /// A destroyed instance is replaced on the next use.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return mInstance;
            }
        }
    }
}
