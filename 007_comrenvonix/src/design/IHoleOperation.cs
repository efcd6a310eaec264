namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent state nodes for Hole operations within the Design Exploreer
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/ITopologyOperation;com/renvonix/design/IBooleanProducer;com/renvonix/design/IDesignSketchProducer;")]
	 public interface IHoleOperation:ITopologyOperation, IBooleanProducer, IDesignSketchProducer
	 {
	 /// <summary>
	 /// Gets the com.renvonix.design.Hole corresponding to this hole node
	 /// </summary>
	/// <returns>Hole</returns>
	renvonix.design.Hole getHole();

   }
}
