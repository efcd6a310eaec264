/*
 * Converts a sketch dimension primitive, a pair of a dimension and its parameter, to and from a
 * STEP-style entity. On import it also attaches the primitive to the workspace that
 * DesignWorkspaceSponsor is currently importing.
 */
using System;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DimensionPrimitiveXYZSponsor : ConversionSponsor
    {
        public DimensionPrimitiveXYZSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DimensionPrimitiveXYZ)), "DimensionPrimitiveXYZ")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            DimensionPrimitiveXYZ primitive = (DimensionPrimitiveXYZ)source;
            entity.putObject(getExportObject(primitive.getDimensionXYZ()), "dimension");
            entity.putObject(getExportObject(primitive.getParameter()), "parameter");
        }

        public override Object importObject(RoseObject entity)
        {
            com.renvonix.engineering.DimensionXYZ dimension = (com.renvonix.engineering.DimensionXYZ)getImportObject(entity.getObject("dimension"));
            com.renvonix.parametrics.server.Parameter parameter = (com.renvonix.parametrics.server.Parameter)getImportObject(entity.getObject("parameter"));
            // Looks up the sponsor registered under "DesignWorkspace" and casts it, so this import
            // only works within a design workspace conversion.
            DesignWorkspaceSponsor workSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            // This workspace is valid only while DesignWorkspaceSponsor.importObject is running,
            // because that method sets it before importing the design.
            com.renvonix.design.server.DesignWorkspace workspace = workSponsor.getCurrentImportWorkspace();
            return new DimensionPrimitiveXYZ(dimension, parameter, workspace);
        }
    }
}
