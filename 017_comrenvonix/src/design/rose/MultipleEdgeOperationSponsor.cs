using System;
using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public abstract class MultipleEdgeOperationSponsor : TopologyOperationSponsor
	{

		public MultipleEdgeOperationSponsor(STEPConverter converter, java.lang.Class SponsorClass, String entityName) : base(converter, SponsorClass, entityName)
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
			MultipleEdgeOperation multipleEdgeOperation = (MultipleEdgeOperation) source;
			// The target proxies and the setback are shared by every multiple-edge operation;
			// subclasses add their own attributes.
			entity.putAggregate(newExportAggregate("OperationTargetProxy", multipleEdgeOperation.getTargetProxies()), "targetProxies");
			// The setback is supplied by getSetbackOverride, so each subclass chooses which value
			// is saved as "setBack".
			entity.putObject(getExportObject(getSetbackOverride(source)), "setBack");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override sealed TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			Sequence targetProxies = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("targetProxies"), targetProxies);
			DoubleParameter setBack = (DoubleParameter) getImportObject(entity.getObject("setBack"));
			return newImportMultipleEdgeOperation(entity, setBack, targetProxies);
		}

		/// <summary>
		/// Called with the setback and the target proxies already imported from the entity.
		/// </summary>
		public abstract MultipleEdgeOperation newImportMultipleEdgeOperation(RoseObject entity, DoubleParameter setback, Sequence targetProxies);
		public abstract DoubleParameter getSetbackOverride(Object source);
	}
}
