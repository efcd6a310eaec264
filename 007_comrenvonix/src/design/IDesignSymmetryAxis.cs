namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to identify DesignSymmetryAxis objects
   /// </summary>
   
	   [com.ms.vjsharp.cor.JavaInterface]
	   [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAxis;")]
	   public interface IDesignSymmetryAxis:IDesignAxis
	   {
	   /// <summary>
	   /// Gets the Mirror symmetry member
	   /// </summary>
	   /// <returns>IDesignMember</returns>
	   IDesignMember getSymmetryMember();

	   //Gets the symmetry target for mirror symmetry.
	   com.renvonix.topology.ITopologyObject getSymmetryTarget();

   }
}
