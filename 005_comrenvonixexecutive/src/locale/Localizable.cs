/*
 * Names a localized resource by its resourceID and fetches the matching object through Localizer.
 * Two instances are equal only when they have the same runtime class and equal ids.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.util;

namespace com.renvonix.executive.locale
{
	[Serializable]
	public abstract class Localizable
	{
		public readonly String resourceID;

		[JavaFlags(4)]
		public Localizable(String resourceID)
		{
			this.resourceID = resourceID;
		}

		[JavaFlags(17)]
		public sealed override bool Equals(Object that)
		{
			bool isEqual;
			if (!(that is Localizable))
			{
				isEqual = false;
			}
			else
			{
				Localizable thatLocalizable = (Localizable)that;
				// The class check keeps subclasses that share an id distinct, while GetHashCode
				// hashes only the id, which still agrees with this test.
				isEqual = ObjectImpl.getClass(this).Equals(ObjectImpl.getClass(that))
					&& StringImpl.equals(thatLocalizable.resourceID, resourceID);
			}
			return isEqual;
		}

		[JavaFlags(17)]
		public sealed override int GetHashCode()
		{
			return StringImpl.hashCode(resourceID);
		}

		public override String ToString()
		{
			// Produces the class name as processed by Utils.stripClassName, followed by the id in
			// parentheses.
			String result = new java.lang.StringBuffer().append(
				Utils.stripClassName(ObjectImpl.getClass(this).getName())).append('(').append(resourceID).append(')').ToString();
			return result;
		}

		[JavaFlags(20)]
		public Object getLocalizedObject()
		{
			return Localizer.getLocalizedObject(this);
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
