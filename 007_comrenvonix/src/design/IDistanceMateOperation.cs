using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about DistanceMateOperations in a DesignWorkspace
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IMateOperation;")]
	 public interface IDistanceMateOperation:IMateOperation
	 {
	 /// <summary>
	 /// true if this operation is an Aligned type of mate
	 /// </summary>
	/// <returns>boolean</returns>
	bool getAligned();

	 /// <summary>
	 /// true if the operation is an Oriented Type of Mate
	 /// </summary>
	/// <returns>boolean</returns>
	bool getOriented();

	 /// <summary>
	 /// Applicable only to Oriented mates. In assemblies from before November 2005 (version 11.0), oriented
	 /// mates were created such that the design member moved would not change orientation. In v11.0 and
	 /// after, oriented mates now honor your orientation preferences.
	 /// </summary>
	/// <returns>boolean</returns>
	bool getCreatedBeforeV11();

   }
}
