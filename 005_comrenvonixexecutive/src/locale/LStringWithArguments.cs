/*
 * Pairs an LString with the positional arguments that fill it, so a message can be stored now and
 * rendered later in localized or default form. The resource-ID constructors resolve the ID through
 * LString.getLString at construction time. The arguments array is stored by reference, so changes
 * made to it afterwards show up in later renderings.
 */
namespace com.renvonix.executive.locale
{
	using System;
	
	[Serializable]
	public class LStringWithArguments
	{
		private const long serialVersionUID = 1L;
		
		public readonly LString localizableString;
		public readonly System.Object[] positionalArguments;
		//--------------------------------------------------------------------------------------------------------
		
		public LStringWithArguments(LString localizableString, System.Object[] positionalArguments)
		{
			this.localizableString = localizableString;
			this.positionalArguments = positionalArguments;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LStringWithArguments(System.String resourceID):this(LString.getLString(resourceID), LString.NULL_ARGUMENTS)
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LStringWithArguments(System.String resourceID, System.Object[] positionalArguments):this(LString.getLString(resourceID), positionalArguments)
		{
		}

		/// <summary>
		/// Wraps a single argument in a one-element array, so a null argument still counts as one
		/// argument.
		/// </summary>
		public LStringWithArguments(System.String resourceID, System.Object positionalArgument):this(resourceID, new System.Object[] { positionalArgument })
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public virtual System.String toDefaultString()
		{
			// Renders the default text with the stored arguments; formatting is applied only if
			// the array is non-empty.
			return localizableString.toDefaultString(this.positionalArguments);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public override System.String ToString()
		{
			// Renders through Localizer on each call, so the result follows the current localized
			// resources rather than a stored string.
			return localizableString.toLocalizedString(this.positionalArguments);
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
