using System;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.renvonix.design.ops;
using com.renvonix.rose;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a shell operation to and from "ShellOperation" entities: removed faces, faces with
    /// their own thickness, those thicknesses, the default thickness and the direction.
    /// </summary>
    public sealed class ShellOperationSponsor : TopologyOperationSponsor
	{
		public ShellOperationSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(ShellOperation)), "ShellOperation")
        { }

		/// <summary>
		/// Called to export the specific type. The entity has been created but is not initialized
		/// by this point. This method will fill in the specific data to be stored. Implementations
		/// will invoke the executeObject method with a new sponsor for the target proxies, once
		/// the primary type data has been stored.
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			// fill base type
			base.exportObject(entity, source);

			// get underlying source object
			ShellOperation op = (ShellOperation) source;

			// get multi proxies
			Sequence v = op.getMultiThickProxies();
			RoseAggregate multiProxies = newExportAggregate("OperationTargetProxy", v);
			// The multi-thickness proxies and the thicknesses are written as parallel lists in the
			// same order, so proxy i goes with thickness i.
			entity.putAggregate(multiProxies, "multithickproxies");

			// get removed proxies
			v = op.getRemovedProxies();
			RoseAggregate removedProxies = newExportAggregate("OperationTargetProxy", v);
			entity.putAggregate(removedProxies, "removedProxies");

			// get multi thicknesses
			v = op.getThicknesses();
			// Thicknesses are stored as plain doubles rather than as exported objects, using
			// ThicknessAggregateFunction.
			RoseAggregate multiThicknesses = newExportAggregate("double", v, new ThicknessAggregateFunction(this));
			entity.putAggregate(multiThicknesses, "thicknesses");

			// get thickness
			entity.putObject(getExportObject(op.getThickness()), "thickness");

			// thickness direction
			entity.putBoolean(op.shellInside(), "shellInside");
		} // exportObject()

		/// <summary>
		/// The member function to construct the object, which has not yet been constructed
		/// or initialized by the called. The argument is asserted to be of the type of the
		/// primary type that is the target of the sponsor. The primary type is returned to
		/// the caller. The objects type specific that belong to this concrete sponsor will
		/// have been imported at this point. Base types may have been as well.
		/// </summary>
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			// get multithickproxies
			Sequence multiProxies = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("multithickproxies"), multiProxies);

			// get removed proxies
			Sequence removedProxies = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("removedProxies"), removedProxies);

			// get thicknesses
			RoseAggregate thicknesses = entity.getAggregate("thicknesses");
			// A missing "thicknesses" aggregate is not handled here; an empty one gives an empty
			// array.
			int cnt = thicknesses.getCount();
			double[] arr = new double[cnt];
			for (int i = 0; i < cnt; i++)
			{
				double val = thicknesses.getDouble(i);
				arr[i] = val;
			}
			DoubleArray dblArray = new DoubleArray(arr);

			// get direction
			Boolean fInside = entity.getBoolean("shellInside");

			// get thickness
			DoubleParameter thickness = (DoubleParameter) getImportObject(entity.getObject("thickness"));

			// get workspace
			DesignWorkspaceSponsor workSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");

			// create op
			TopologyOperation op = new ShellOperation(workSponsor.getCurrentImportWorkspace(),
				removedProxies, thickness, multiProxies, dblArray, fInside);
			
			// done
			return op;

		} // newImport...

		/// <summary>
		/// Adds each thickness value of the source sequence to the aggregate as a double.
		/// </summary>
		public class ThicknessAggregateFunction : AggregateFunction
		{
			/// <summary>
			/// The sponsor is stored but not used when adding values.
			/// </summary>
			private ShellOperationSponsor sponsor;

			public ThicknessAggregateFunction(ShellOperationSponsor sponsor)
			{
				this.sponsor = sponsor;
			}

			public override void executeAggregate(RoseAggregate aggregate, Object source)
			{
				// Each source element must be a java.lang.Double; any other type fails the cast.
				aggregate.addDouble(((java.lang.Double)source).doubleValue());
			}
		} // ThicknessAggregateFunction
    } // class
} // namespace
