namespace com.renvonix.design
{
   /// <summary>
   /// Interface to represent an IDesignState node for an Extrude operation using a sketch for its boundary
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("5;com/renvonix/design/IBooleanProducer;com/renvonix/design/IDesignSketchProducer;com/renvonix/design/IThinProducer;com/renvonix/design/IDraftAngleProducer;com/renvonix/design/IBoundaryConditionProducer;")]
	 public interface IExtrudeSketchProducer:IBooleanProducer, IDesignSketchProducer, IThinProducer, IDraftAngleProducer, com.renvonix.design.IBoundaryConditionProducer
	 {
	 /// <summary>
	/// default dimension style that should be applied to sketch when extrude is resolved
	/// </summary>
	/// <returns>DimensionStyle</returns>
	renvonix.engineering.DimensionStyle getDefaultDimensionStyle();
   }
}
