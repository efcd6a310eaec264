using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.net;
using java.io;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Remote holder of a single AbstractAnnotation; getOwner returns the drafting component it
	/// belongs to, and setAbstractAnnotation replaces any annotation already held.
	/// </summary>
	public interface IAbstractAnnotationHolder : IRemote
	{
		
		/// <summary>
		/// Sets the annotation object to the IAbstractAnnotationHolder
		/// </summary>
		void setAbstractAnnotation( AbstractAnnotation annotation);
		
		/// <returns>
		/// The IAbstractAnnotationHolder's annotation object
		/// </returns>
		AbstractAnnotation getAbstractAnnotation();
		
		/// <returns>
		/// The IAbstractAnnotationHolder's owner
		/// </returns>
		com.renvonix.drawing.IDraftingComponent getOwner();
		
	}
}
