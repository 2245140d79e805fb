/*
 * Holds a context name that is set once, in the constructor.
 */
namespace FormCustom.Cache
{
    public class CacheContext
    {
        public CacheContext(string name) => Name = name;

        public string Name { get; }
    }
}
