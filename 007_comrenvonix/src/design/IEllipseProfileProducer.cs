namespace com.renvonix.design
{
   /// <summary>
   /// defines functionality for profile producers that have an ANGLE_OFFSET based axis
   /// defined by two parameters
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IOffsetAngleProfileProducer;")]
	 public interface IEllipseProfileProducer:IOffsetAngleProfileProducer
	 {
	 /// <summary>
	 /// Gets the Diameter 1 Parameter
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getDiameter1();

	 /// <summary>
	 /// Gets the Diameter 2 Parameter
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getDiameter2();

	 /// <summary>
	 /// Gets the width of the seam
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getSeamWidth();

	 /// <summary>
	 /// Sets the width of the seam
	 /// </summary>
	 /// <param name="seamWidth">the width of the seam</param>
	void setSeamWidth(renvonix.parametrics.IDoubleParameter seamWidth);

   }
}
