using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent a state node for a Face type of draft operation within the Design Workspace
   /// </summary>

	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDraftOperation;")]
	 public interface IFaceDraftOperation:IDraftOperation
	 {
	 /// <summary>
	 /// Gets the neutral plane associated with this Face Draft Operation
	 /// </summary>
	/// <returns>Object, either IPlaneXYZ or SourcePlaneGeometry</returns>
	object getNeutralPlane();

	 /// <summary>
	 /// Gets the neutral plane DesignMember associated with this Face Draft Operation
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getNeutralPlaneMember();

	 /// <summary>
	 /// Gets the collection of FaceProxy objcts associated with this Face Draft Operation
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getFaces();

	   /// <summary>
	   /// Gets a boolean value to indicate whether the draft has been reversed
	   /// </summary>
	/// <returns>boolean</returns>
	bool isDraftReversed();

   }
}
