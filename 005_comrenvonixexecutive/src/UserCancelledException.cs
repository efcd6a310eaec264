/*
 * Checked exception that also implements IUserCancelled. It adds no fields, and its only override
 * returns the base member-wise clone.
 */
namespace com.renvonix.executive
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/executive/IUserCancelled;")]
    public class UserCancelledException : java.lang.Exception, IUserCancelled
	{
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override System.Object MemberwiseClone()
        {
            return base.MemberwiseClone();
		}
	}
}
