using System;

namespace CL
{
    /// <summary>
    /// Plain singleton: the one instance is built on first use through the class's (private)
    /// constructor, then OnSingletonInit runs.
    /// </summary>
    public abstract class Singleton<T> where T : Singleton<T>
    {
        private static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = (T)Activator.CreateInstance(typeof(T), true);
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }

        public virtual void OnSingletonInit()
        {
        }
    }
}
