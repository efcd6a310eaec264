namespace com.renvonix.design.client
{
	using IDesignAxisOperation = com.renvonix.design.IDesignAxisOperation;
	using SketchGeometrySpecificationMediator = com.renvonix.engineering.client.SketchGeometrySpecificationMediator;
	using com.ms.vjsharp.lang;

	/// <summary> Use a specification mediator so that used by both sketches and design geom
	/// 
	/// </summary>
	public class AxisSpecificationMediator:GeometrySpecificationMediator
	{
		/// <summary>
		/// IDesignAxisOperation is given to the base as the operation type this mediator works
		/// with.
		/// </summary>
		public AxisSpecificationMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IDesignAxisOperation)))
		{
		}
		
		/// <summary> Defer to the singleton for creation of appropriate info holder
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override GeometryInfoHolderFactory getGeometryInfoHolderFactory()
		{
			return AxisInfoHolderFactory.getSingleton();
		}
	}
}
