/*
 * Converts FilletOperation objects for the STEP converter on top of the multiple-edge operation
 * handling in the base sponsor. A fillet either has one radius, which this sponsor returns as the
 * setback override, or no radius. With no radius, per-edge start and end radius aggregates are
 * written and read instead. The tangent propagation flag is stored in both cases.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.rose
{
	public sealed class FilletOperationSponsor : MultipleEdgeOperationSponsor
	{
		[JavaFlags(0)]
		public FilletOperationSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(FilletOperation)), "FilletOperation")
		{
		}

		[JavaFlags(20)]
		public sealed override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			FilletOperation filletOperation = (FilletOperation)source;
			// A null radius marks a variable fillet, and only then are the start and end radius
			// lists exported, so a constant fillet carries no such aggregates.
			if (null == filletOperation.getRadius())
			{
				entity.putAggregate(newExportAggregate("DoubleParameter", filletOperation.getStartRadiuses()), "startRadiuses");
				entity.putAggregate(newExportAggregate("DoubleParameter", filletOperation.getEndRadiuses()), "endRadiuses");
			}
			entity.putBoolean(filletOperation.getTangentPropagate(), "tangentPropagate");
		}

		[JavaFlags(20)]
		public sealed override DoubleParameter getSetbackOverride(object source)
		{
			FilletOperation filletOperation = (FilletOperation)source;
			// The radius is cast to DoubleParameter, so a fillet with no radius yields null here.
			return (DoubleParameter)filletOperation.getRadius();
		}
        
		[JavaFlags(20)]
		public sealed override MultipleEdgeOperation newImportMultipleEdgeOperation(RoseObject entity, DoubleParameter setback, Sequence targetProxies)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
			FilletOperation filletOperation;
			bool tangentPropagate = entity.getBoolean("tangentPropagate");
			// A null setback selects the variable-radius constructor, which reads the start and
			// end lists written by exportObject into new arrays; otherwise the single setback
			// becomes the constant radius.
			if (null == setback)
			{
				Sequence startRadiuses = new Array();
				getImportAggregate(entity.getAggregate("startRadiuses"), startRadiuses);
				Sequence endRadiuses = new Array();
				getImportAggregate(entity.getAggregate("endRadiuses"), endRadiuses);
				filletOperation = new FilletOperation(workspaceSponsor.getCurrentImportWorkspace(), targetProxies, startRadiuses, endRadiuses, tangentPropagate);
			}
			else
			{
				filletOperation = new FilletOperation(workspaceSponsor.getCurrentImportWorkspace(), targetProxies, setback, tangentPropagate);
			}
			return filletOperation;
		}
	}
}
