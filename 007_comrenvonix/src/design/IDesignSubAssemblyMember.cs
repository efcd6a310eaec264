namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about DesignSubAssemblyMembers
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IMember;")]
	 [com.ms.vjsharp.cor.JavaInterface]
	 public interface IDesignSubAssemblyMember:IMember
	 {
	 /// <summary>
	 /// returns null
	 /// </summary>
	/// <returns>IDesignAssembly</returns>
	IDesignAssembly getAssembly();

	 /// <summary>
	/// Return the sub-assembly at the end of this path
	/// </summary>
	/// <returns>IDesignAssembly</returns>
	IDesignAssembly getAssembly(com.fenvovio.jgl.Sequence configurationNameHolder);

	 /// <summary>
	 /// Return the complete path to the design member
	 /// ie: assembly/configuration
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getPath();

   }
}
