using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a scale operation to and from "ScaleOperation" entities, with one factor when the scale
    /// is uniform or three otherwise.
    /// </summary>
    public sealed class ScaleOperationSponsor : TopologyOperationSponsor 
	{
		public ScaleOperationSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(ScaleOperation)), "ScaleOperation")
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

			// get source
			ScaleOperation op = (ScaleOperation) source;

			// export
			entity.putBoolean(op.isAboutCentroid(), "aboutCentroid");

			// scale factors
			entity.putObject(getExportObject(op.getScaleFactorX()), "scaleFactorX");
			// A uniform scale writes only the X factor; leaving out Y and Z is how a uniform scale
			// is recognised on import.
			if (!op.isUniform())
			{
				entity.putObject(getExportObject(op.getScaleFactorY()), "scaleFactorY");
				entity.putObject(getExportObject(op.getScaleFactorZ()), "scaleFactorZ");
			}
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
			// get work
			DesignWorkspaceSponsor workSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");

			// type
			Boolean aboutCentroid = entity.getBoolean("aboutCentroid");

			// get params
			DoubleParameter scaleFactorX = (DoubleParameter)getImportObject(entity.getObject("scaleFactorX"));
			// A missing "scaleFactorY" imports as null, and that null is what selects the uniform
			// constructor below.
			DoubleParameter scaleFactorY = (DoubleParameter)getImportObject(entity.getObject("scaleFactorY"));
			DoubleParameter scaleFactorZ;
			
			// create
			TopologyOperation op;
			// Z is read only when Y is present, because export always writes both or neither.
			if (scaleFactorY != null)
			{
				scaleFactorZ = (DoubleParameter)getImportObject(entity.getObject("scaleFactorZ"));
				op = new ScaleOperation(workSponsor.getCurrentImportWorkspace(), scaleFactorX, scaleFactorY, scaleFactorZ, aboutCentroid);
			}
			else
			{
				op = new ScaleOperation(workSponsor.getCurrentImportWorkspace(), scaleFactorX, aboutCentroid);
			}

			// done
			return op;
		} // newImport...
    } // class
} // namespace
