/*
 * Registers for CenterMarkUV and round-trips a CenterFigureUV through a ROSE entity. Export stores
 * the center-line bundle and locator as references to their converted entities, plus the paper
 * scale as a double. Import reads the same three attribute names and rebuilds the figure with
 * CenterFigureUV.createCenterFigureUV.
 */
using System;


using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.design.rose {

    public class CenterMarkSponsorUV : ConversionSponsor {

        public CenterMarkSponsorUV( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof( CenterMarkUV ) ), "CenterMarkUV" )
        {
        }

        public override void exportObject( RoseObject entity, Object source ) {
            CenterFigureUV figure = (CenterFigureUV)source;

            entity.putObject     ( getExportObject( figure.getCenterlineBundle() ), "centerLineBundle" );
            entity.putObject     ( getExportObject( figure.getLocator() ), "locator" );
            entity.putDouble     ( figure.getPaperScale(), "paperScale" );
        }

        public override Object importObject( RoseObject entity ) {
            // getImportObject turns each stored entity reference back into its model object before
            // the factory builds the figure.
            CenterLineBundle  centerLineBundle     = (CenterLineBundle)getImportObject( entity.getObject("centerLineBundle") );
            FigureUV          locator              = (FigureUV)getImportObject( entity.getObject("locator") );
            double            paperScale           = entity.getDouble ("paperScale");

            Object result = CenterFigureUV.createCenterFigureUV( locator, centerLineBundle, paperScale );

            return result;
        }

    }
}
