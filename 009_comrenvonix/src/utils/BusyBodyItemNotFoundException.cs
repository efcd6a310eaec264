using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
    /// <summary> Thrown when the underlying system cannot locate a BusyBodyItem.</summary>
	public class BusyBodyItemNotFoundException : LRuntimeException
	{
        /// <summary> Constructor for the <code>BusyBodyItemNotFoundException</code> class.</summary>
        public BusyBodyItemNotFoundException()
            : base("Unable to locate the requested BusyBodyItem.", false)
        {
        }

        /// <summary>
        /// Goes through the Java runtime clone step before the shallow .NET copy, so the Java
        /// cloning rules are applied.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
