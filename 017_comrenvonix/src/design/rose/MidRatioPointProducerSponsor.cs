using System;
using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.renvonix.parametrics.server;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public class MidRatioPointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		public MidRatioPointProducerSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(MidRatioPointProducer)), "MidRatioPointProducer")
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			// The two point proxies and the ratio are written under fixed attribute names that
			// import reads back unchanged; renaming one side breaks loading.
			MidRatioPointProducer serverObject = (MidRatioPointProducer) source;
			OperationTargetProxy point1Proxy = serverObject.getPoint1Proxy();
			OperationTargetProxy point2Proxy = serverObject.getPoint2Proxy();
			entity.putObject(getExportObject(point1Proxy), "point1Proxy");
			entity.putObject(getExportObject(point2Proxy), "point2Proxy");
			// The ratio is stored as a plain double, not as a parameter object, so it round-trips
			// as a number with no parameter identity.
			entity.putDouble(serverObject.getRatio(), "ratio");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override sealed Object importObject(RoseObject entity)
		{
			// The current import workspace is looked up before the proxies are imported.
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace workSpace = designWorkspaceSponsor.getCurrentImportWorkspace();

			OperationTargetProxy point1Proxy = (OperationTargetProxy) getImportObject(entity.getObject("point1Proxy"));
			OperationTargetProxy point2Proxy = (OperationTargetProxy) getImportObject(entity.getObject("point2Proxy"));
			double ratio = entity.getDouble("ratio");
			ReferenceGeometryProducer objectBack = new MidRatioPointProducer(point1Proxy, point2Proxy, ratio);
			// The producer constructor takes no workspace, so it is attached afterwards; skipping
			// this leaves the producer without a workspace.
			objectBack.setWorkspace(workSpace);
			return objectBack;
		}
	}
}
