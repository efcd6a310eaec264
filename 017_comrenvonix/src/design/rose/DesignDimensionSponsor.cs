/*
 * Maps a DesignDimension to and from a RoseObject entity named "DesignDimension". Its dimension,
 * plane and parameter are stored as three nested references, which getExportObject and
 * getImportObject convert in each direction.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public sealed class DesignDimensionSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public DesignDimensionSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignDimension)), "DesignDimension")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            DesignDimension designDimension = (DesignDimension)source;
            entity.putObject(getExportObject(designDimension.getDimension()), "dimension");
            entity.putObject(getExportObject(designDimension.getPlane()), "plane");
            entity.putObject(getExportObject(designDimension.getParameter()), "parameter");
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            DimensionUV dimensionUV = (DimensionUV)getImportObject(entity.getObject("dimension"));
            // Every imported angular dimension gets setAllowAngleGreaterThan180(true), so a stored
            // angle above 180 degrees, such as 270, is accepted. Other dimension kinds pass
            // through unchanged.
            if (dimensionUV is AngularDimensionUV)
            {
                ((AngularDimensionUV)(object)dimensionUV).setAllowAngleGreaterThan180(true);
            }

            PlaneXYZ planeXYZ = (PlaneXYZ)getImportObject(entity.getObject("plane"));
            IParameter parameter = (IParameter)getImportObject(entity.getObject("parameter"));
            // The three parts are read independently under the same attribute names exportObject
            // writes, then combined in a new DesignDimension.
            return new DesignDimension(dimensionUV, planeXYZ, parameter);
        }
    }
}
