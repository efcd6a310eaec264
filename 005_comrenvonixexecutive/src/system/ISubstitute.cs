/*
 * Declares a single-method contract that maps one object to a substitute.
 */
using com.renvonix.executive.system;

namespace com.renvonix.executive.system
{
    public interface ISubstitute
    {
        object substituteObject(object @object);
    }
}
