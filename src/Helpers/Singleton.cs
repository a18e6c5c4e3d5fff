/*
 * Gives each derived class T one shared instance, created with new T() on the first read of
 * Instance and returned on every later read.
 */
namespace ADFSCustomAuth.Helpers
{
    public class Singleton<T> where T : class, new()
    {
        private static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
