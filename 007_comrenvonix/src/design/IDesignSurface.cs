namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent DesignSurfaces within designs
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/design/IDesignComponent;com/renvonix/design/IDesignDeletable;com/renvonix/utils/IRemoteNameProducer;com/renvonix/engineering/IVisible;")]
	 public interface IDesignSurface:IDesignComponent, IDesignDeletable, com.renvonix.utils.IRemoteNameProducer, com.renvonix.engineering.IVisible
	 {
	 /// <summary>
	 /// Bit flag with value 2, distinct from BIT_NO_AUTOGRAPH, so the two can be combined with
	 /// bitwise OR and tested independently with AND. Any flag added later needs its own power of
	 /// two, such as 4, or it will overlap these.
	 /// </summary>
	 public const int BIT_IMPORT_SURFACE_AUTOGRAPH = 2;

	 /// <summary>
	 /// Bit flag with value 1. When combined with BIT_IMPORT_SURFACE_AUTOGRAPH, the value 3 carries
	 /// both flags, so test membership with a mask rather than equality.
	 /// </summary>
	 public const int BIT_NO_AUTOGRAPH = 1;

	 // Whether this surface has dependencies.
	 bool hasDependencies();
	 // Whether the user may delete this surface now
	 bool canDelete();
	 // Whether this surface can be edited
	 bool isEditable();

	 // Return StateID of the associated design state
	 int getStateID();

	/// <summary>
	/// Returns the ISolidBody of this surface for the specified configuration
	/// </summary>
	/// <param name="configID">integer</param>
	/// <returns>ISolidBody</returns>
	renvonix.topology.ISolidBody getSurfaceBody(java.lang.Integer configID);

	 /// <summary>
	/// Returns an IEntityStringWrapper object representing the surface as a simple string
	/// </summary>
	/// <returns>IEntityStringWrapper</returns>
	renvonix.topology.IEntityStringWrapper getEntityWrapperObject();

	 /// <summary>
	/// Returns the TransformXYZ for this Design Surface body
	/// </summary>
	/// <returns>TransformXYZ</returns>
	renvonix.geometry.TransformXYZ getTransform();

	 /// <summary>
	 /// Returns the color associated with this Design Surface.
	 /// </summary>
	/// <returns>int</returns>
	int getColor();

	 /// <summary>
	 /// Returns the reflectivity associated with this Design Surface.
	 /// </summary>
	/// <returns>int</returns>
	int getReflectivity();
   }
}
