/*
 * Declares a key-based store for integers and strings, read with caller-supplied defaults.
 */
namespace BurningStudioProgress.interfaces
{
    internal interface IValueStore
    {
        int ReadInt(string key, int defValue);
        string ReadString(string key, string defValue);
        /// <summary>
        /// Returning IValueStore lets store calls be chained.
        /// </summary>
        IValueStore StoreInt(string key, int value);
        IValueStore StoreString(string key, string value);
    }
}
