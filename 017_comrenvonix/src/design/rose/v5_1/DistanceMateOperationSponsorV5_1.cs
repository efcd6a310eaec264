/*
 * Converts distance mates. Export writes the base mate fields plus the distance parameter. Import
 * reads that parameter back and builds the operation in the workspace currently being imported. A
 * negative distance changes the target proxies before construction.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.rose.v5_1
{
	public sealed class DistanceMateOperationSponsorV5_1 : MateOperationSponsorV5_1
	{
		public DistanceMateOperationSponsorV5_1(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.DistanceMateOperation)), "DistanceMateOperation")
		{
		}
		
		public override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			DistanceMateOperation operation = (DistanceMateOperation) source;
			entity.putObject(getExportObject(operation.getDistance()), "distance");
		}
		
		public override MateOperation newImportMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
			DoubleParameter distance = (DoubleParameter) getImportObject(entity.getObject("distance"));
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            // A negative distance, say -2.5, sets the halfspace of each non-null proxy to 0; zero,
            // positive or missing distances such as 3.0 leave the proxies unchanged.
            if (null != distance && 0.0 > distance.getDoubleValue())
            {
                if (null != firstProxy)
                {
                    firstProxy.setHalfspace(0);
                }
                if (null != secondProxy)
                {
                    secondProxy.setHalfspace(0);
                }
            }
			// The flags go straight into the constructor here, with no setter calls afterwards.
			return new DistanceMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, distance, aligned, oriented, unspecified, preferAxis, true);
		}
	}
}
