/*
 * Converts a point holder defined by a parameter on a projected edge. Export writes the edge
 * proxy, the point and the edge parameter. Import reads the same three keys and rebuilds the
 * holder.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.drawing.server;
namespace com.renvonix.drawing.rose
{
	
	/// <summary></summary>
	public class AtProjectedEdgeParameterPointHolderXYZSponsor:ConversionSponsor
	{
		public AtProjectedEdgeParameterPointHolderXYZSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(AtProjectedEdgeParameterPointHolderXYZ)), "AtProjectedEdgeParameterPointHolderXYZ")
		{
		}
		
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			AtProjectedEdgeParameterPointHolderXYZ atProjectedEPPHXYZ = (AtProjectedEdgeParameterPointHolderXYZ)source;
			entity.putObject(getExportObject(atProjectedEPPHXYZ.getProjectedEdgeProxy()), "projectedEdgeProxy");
			entity.putObject(getExportObject(atProjectedEPPHXYZ.getPoint()), "point");
			entity.putDouble(atProjectedEPPHXYZ.getEdgeParameter(), "edgeParameter");
		}
		
		public override System.Object importObject(RoseObject entity)
		{
			
			OperationTargetProxy opProxy = (OperationTargetProxy) getImportObject(entity.getObject("projectedEdgeProxy"));
			PointXYZ planeHolder = (PointXYZ) getImportObject(entity.getObject("point"));
			double edgeParameter = entity.getDouble("edgeParameter");
			
			// The constructor takes the proxy, then the parameter, then the point, which is not
			// the order they are stored in. Check argument order if you edit this call.
			return new AtProjectedEdgeParameterPointHolderXYZ(opProxy, edgeParameter, planeHolder);
		}
	}
}
