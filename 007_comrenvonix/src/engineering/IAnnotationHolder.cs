using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.net;
using java.io;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Extends the abstract holder with a concrete Annotation, header properties and copy support,
	/// so a holder can be copied along with its annotation.
	/// </summary>
	public interface IAnnotationHolder :IAbstractAnnotationHolder ,IHeaderPropertiesOwner,  ICopyable
	{
		/// <summary>
		/// Sets the Annotation object to the IAnnotationHolder
		/// </summary>
		void setAnnotation( Annotation annotation);

		/// <returns>
		/// The Annotation object for the IAnnotationHolder
		/// </returns>
		Annotation getAnnotation();
	}
}
