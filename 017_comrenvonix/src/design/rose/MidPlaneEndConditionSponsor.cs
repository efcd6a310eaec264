using System;
using com.renvonix.rose;

using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public class MidPlaneEndConditionSponsor : BoundaryConditionSponsor
	{
		/// <summary>
		/// Maps the MidPlaneCondition server class to the "MidPlaneEndCondition" entity; the entity
		/// name differs from the class name, so lookups by either must use the right one.
		/// </summary>
		public MidPlaneEndConditionSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(MidPlaneCondition)), "MidPlaneEndCondition")
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			// The base class writes the shared boundary-condition attributes first; this method
			// adds only the depth, which import reads back by the same "depth" name.
			base.exportObject(entity, source);
			MidPlaneCondition d = (MidPlaneCondition) source;
			entity.putObject(getExportObject(d.getDepth()), "depth");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override Object importObject(RoseObject entity)
		{
			// Import rebuilds the shared point, direction and sign fields through base helpers, so
			// these must match what the base export wrote.
			IPointProducerXYZ pointProducer = importPointProducer(entity);
			IVectorProducerXYZ directionProducer = importDirectionProducer(entity);
			bool isDepthNegative = importIsDepthNegative(entity);
			DoubleParameter depth = (DoubleParameter) getImportObject(entity.getObject("depth"));
			// The condition is bound to whichever workspace is currently being imported, so this
			// must run during an active workspace import.
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			return new MidPlaneCondition(designWorkspaceSponsor.getCurrentImportWorkspace(), pointProducer, directionProducer, depth, isDepthNegative);
		}
	}
}
