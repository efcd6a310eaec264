// Stand-in for WFC (com.ms.wfc.core), written for this project: the designer's description of a class
// (its properties, events and customizer). Nothing here runs a designer.
namespace com.ms.wfc.core
{
	public class ClassInfo
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public virtual void getProperties(IProperties props)
		{
		}

		public virtual void getEvents(IEvents events)
		{
		}

		/// <summary>The event the designer shows first; null for none.</summary>
		public virtual string getDefaultEventName()
		{
			return null;
		}

		/// <summary>The property the designer shows first; null for none.</summary>
		public virtual string getDefaultPropertyName()
		{
			return null;
		}

		public virtual ICustomizer getCustomizer(object component)
		{
			return null;
		}
	}
}
