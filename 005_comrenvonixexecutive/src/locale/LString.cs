/*
 * A localizable text identified by a resource ID. Static helpers resolve an ID to an LString
 * through Localizer and then render it. Instance methods produce either the localized text or the
 * default text. Both paths fetch the raw string first and call Localizer.formatMessage only when
 * at least one positional argument is given, so an empty array returns the stored text unchanged.
 * The one-, two- and three-argument overloads just pack their arguments into an array for the
 * array overload.
 */
namespace com.renvonix.executive.locale
{
	using System;
	using com.ms.vjsharp.lang;
	
	public sealed class LString:Localizable
	{
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// Shared empty-argument value passed wherever no arguments are given.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public static readonly System.Object[] NULL_ARGUMENTS = new System.Object[0];
		//--------------------------------------------------------------------------------------------------------
		
		public LString(System.String resourceID):base(resourceID)
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public static System.String getLocalizedString(System.String resourceID)
		{
			// Each static getLocalizedString overload looks up the LString by ID and then renders
			// it with the matching toLocalizedString overload.
			return LString.getLString(resourceID).toLocalizedString();
		}
		//--------------------------------------------------------------------------------------------------------
		
		public static System.String getLocalizedString(System.String resourceID, System.Object[] positionalArguments)
		{
			return LString.getLString(resourceID).toLocalizedString(positionalArguments);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public static System.String getLocalizedString(System.String resourceID, System.Object positionalArgument0)
		{
			return LString.getLString(resourceID).toLocalizedString(positionalArgument0);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public static System.String getLocalizedString(System.String resourceID, System.Object positionalArgument0, System.Object positionalArgument1)
		{
			return LString.getLString(resourceID).toLocalizedString(positionalArgument0, positionalArgument1);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public static System.String getLocalizedString(System.String resourceID, System.Object positionalArgument0, System.Object positionalArgument1, System.Object positionalArgument2)
		{
			return LString.getLString(resourceID).toLocalizedString(positionalArgument0, positionalArgument1, positionalArgument2);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public static LString getLString(System.String resourceID)
		{
			// Instances are obtained through Localizer here rather than built with the public
			// constructor.
			return Localizer.getLString(resourceID);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public System.String toDefaultString(System.Object[] positionalArguments)
		{
			System.String t__result = Localizer.getDefaultString(this);
			// Formatting is skipped for an empty array, so the default text comes back exactly as
			// stored. A null array throws when Length is read.
			if (positionalArguments.Length > 0)
			{
				t__result = Localizer.formatMessage(t__result, positionalArguments);
			}
			return t__result;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public System.String toLocalizedString(System.Object[] positionalArguments)
		{
			// getLocalizedObject returns an object, and the cast throws InvalidCastException if
			// the resource is not a string.
			System.String t__result = (System.String) Localizer.getLocalizedObject(this);
			if (positionalArguments.Length > 0)
			{
				// Same rule as toDefaultString: formatting runs only when arguments are given.
				t__result = Localizer.formatMessage(t__result, positionalArguments);
			}
			return t__result;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public System.String toLocalizedString()
		{
			// Passes the shared empty array, so the localized text is returned unformatted.
			return toLocalizedString(NULL_ARGUMENTS);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public System.String toLocalizedString(System.Object positionalArgument0)
		{
			// A null argument still produces a one-element array, so formatting does run in that
			// case.
			System.Object[] arguments = new System.Object[] { positionalArgument0 };
			return toLocalizedString(arguments);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public System.String toLocalizedString(System.Object positionalArgument0, System.Object positionalArgument1)
		{
			System.Object[] arguments = new System.Object[] { positionalArgument0, positionalArgument1 };
			return toLocalizedString(arguments);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public System.String toLocalizedString(System.Object positionalArgument0, System.Object positionalArgument1, System.Object positionalArgument2)
		{
			System.Object[] arguments = new System.Object[] { positionalArgument0, positionalArgument1, positionalArgument2 };
			return toLocalizedString(arguments);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public override System.String ToString()
		{
			// Renders the localized text with no arguments, so it depends on Localizer at each
			// call rather than on a cached value.
			return toLocalizedString();
		}
	}
}
