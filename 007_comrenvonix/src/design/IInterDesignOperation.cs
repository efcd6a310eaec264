using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about IDesignMateOperations
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignMateOperation;")]
	 public interface IInterDesignOperation:IDesignMateOperation
	 {
	 /// <summary>
	 /// Return the fully qualified inclusion and design Guid Path to the
	 /// design where this mate operation applies
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getInclusionGuidPathToSlaveDesign();


	/// <summary>
	/// Returns one Guid, unlike the Sequence path above. Guids can be resolved back to remote
	/// objects through the workspace lookup methods.
	/// </summary>
	renvonix.utils.Guid getDependantGuid();

   }
}
