namespace Sellaro.Core
{
    /// <summary>
    /// A singleton pattern wrapper in generic class.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        static T _Instance;
        /// <summary>
        /// Created lazily on first access; the null-coalescing assignment is not thread safe.
        /// </summary>
        public static T Instance => _Instance ??= new();
    }
}
