namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    /// One shared instance of T, created on first use (024 DataBase&lt;T&gt;, 009/027 Singleton&lt;Data&gt;.Instance).
    /// </summary>
    public abstract class Singleton<T> where T : class, new()
    {
        private static readonly object _lock = new object();
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                    lock (_lock)
                        if (instance == null)
                            instance = new T();
                return instance;
            }
        }
    }
}
