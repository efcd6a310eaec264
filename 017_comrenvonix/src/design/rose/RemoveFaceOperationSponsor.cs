using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a face-removal operation to and from "RemoveFaceOperation" entities; the only specific
    /// data is the list of removed face proxies.
    /// </summary>
    public sealed class RemoveFaceOperationSponsor : TopologyOperationSponsor
	{
		public RemoveFaceOperationSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(RemoveFaceOperation)), "RemoveFaceOperation")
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
			RemoveFaceOperation op = (RemoveFaceOperation) source;

			// get targets
			Sequence v = op.getTargetProxies();

			// create aggregate
			RoseAggregate aggregate = newExportAggregate("OperationTargetProxy", v);

			// set the entity
			entity.putAggregate(aggregate, "removedProxies");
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
			// get design workspace - will always be the workspace for any operation
			DesignWorkspaceSponsor workSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			// The operation is bound to the workspace currently being imported, not to one stored
			// in the entity.
			DesignWorkspace workspace = workSponsor.getCurrentImportWorkspace();

			// get proxies
			Sequence proxies = new com.fenvovio.jgl.Array();
			// The proxy order in the file is kept, so the rebuilt operation sees the faces in the
			// order they were exported.
			getImportAggregate(entity.getAggregate("removedProxies"), proxies);

			// create op
			TopologyOperation op = new RemoveFaceOperation(workspace, proxies);

			// done
			return op;
		} // newImport...
    } // class
} // namespace
