namespace com.renvonix.design
{
   /// <summary> 
   /// This interface is used to access information about the different DraftOperations of Design Objects
   /// </summary> 
   
	   [com.ms.vjsharp.cor.JavaInterface]
	   [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;")]
	   public interface IDraftOperation:ITopologyOperation
	   {
	   /// <summary> 
	   /// Retreive the Angle that defines this draft operation
	   /// </summary> 
	   /// <returns>IAngleParameter</returns>
	   renvonix.parametrics.IAngleParameter getAngleParameter();
   }
}
