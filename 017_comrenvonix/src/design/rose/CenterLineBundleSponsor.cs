/*
 * Maps a CenterLineBundle to and from a ROSE entity: exportObject writes its center-mark style,
 * direction, extension, gap and short dash as named attributes, and importObject reads the same
 * five back and passes them to the bundle constructor.
 */
using System;


using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.design.rose {

    public class CenterLineBundleSponsor : ConversionSponsor {

        public CenterLineBundleSponsor( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof( CenterLineBundle ) ), "CenterLineBundle" )
        {
        }

        public override void exportObject( RoseObject entity, Object source ) {
            CenterLineBundle bundle = (CenterLineBundle)source;

            entity.putInteger    ( bundle.getCenterMarkStyle(), "centermarkStyle" );
            // The direction goes through getExportObject, so it is stored as a reference to its
            // own converted entity rather than inline; import resolves it with getImportObject.
            entity.putObject     ( getExportObject( bundle.getDirection() ), "direction" );
            entity.putDouble     ( bundle.getExtension(), "extension" );
            entity.putDouble     ( bundle.getGap(), "gap" );
            entity.putDouble     ( bundle.getShortDash(), "shortDash" );
        }

        public override Object importObject( RoseObject entity ) {
            // Attribute names here must match the export spelling exactly, including the lowercase
            // m in centermarkStyle.
            int       style    = entity.getInteger("centermarkStyle");
            AngleUV   direction= (AngleUV)getImportObject( entity.getObject("direction") );
            double    ext      = entity.getDouble("extension");
            double    gap      = entity.getDouble("gap");
            double    shortDash= entity.getDouble("shortDash");

            Object result = new CenterLineBundle( style, direction, ext, gap, shortDash );

            return result;
        }

    }
}
