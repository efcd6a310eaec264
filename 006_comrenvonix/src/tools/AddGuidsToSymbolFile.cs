/*
 * Declares an empty class whose only member is a constructor that does nothing.
 */
namespace com.renvonix.tools
{
    public class AddGuidsToSymbolFile
    {
        public AddGuidsToSymbolFile()
        {
        }
    }
}
