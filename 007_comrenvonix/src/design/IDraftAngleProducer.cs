namespace com.renvonix.design
{
   /// <summary>
   /// Defines the common methods for all state producers that produce a draft angle
   /// </summary>

	 [com.ms.vjsharp.cor.JavaInterface]
	 public interface IDraftAngleProducer
	 {
	 /// <summary>
	/// Retrieves the UV Direction for this angle when resolved, will return null if it could not be resolved
	/// </summary>
	/// <returns>AngleUV</returns>
	renvonix.geometry.AngleUV getActualDraftAngle();

	 /// <summary>
	 /// Retrieves the IAngleParameter used to create this DraftAngle
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getDraftAngle();

   }
}
