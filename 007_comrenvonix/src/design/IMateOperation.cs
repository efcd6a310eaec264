using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about IDesignState Mate Operations.
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAssemblyOperation;")]
	 public interface IMateOperation:IDesignAssemblyOperation
	 {
	 /// <summary>
	 /// Gets the First Member
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getFirstMember();

	 /// <summary>
	 /// Gets the original first Member of this mate operation
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getFirstMemberOriginal();

	 /// <summary>
	 /// Gets the mate target for the first mate member resolved in the current context
	 /// </summary>
	/// <returns>Object</returns>
	Object getFirstTarget(bool refreshProxyTimeStamp);

	 /// <summary>
	 /// Gets the Second Member
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getSecondMember();

	 /// <summary>
	 /// Gets the original second Member of this mate operation
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getSecondMemberOriginal();

	 /// <summary>
	 /// Gets the mate target for the second mate member resolved in the current context
	 /// </summary>
	/// <returns>Object</returns>
	Object getSecondTarget(bool refreshProxyTimeStamp);

   }
}
