/*
 * Converts a center figure between its model form and a ROSE entity for the CenterLineUV type.
 * Export writes the center-line bundle and locator as references to their own converted entities,
 * plus the paper scale. Import resolves those references and rebuilds the figure through
 * CenterFigureUV.createCenterFigureUV.
 */
using System;


using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.design.rose {

    public class CenterLineSponsorUV : ConversionSponsor {

        public CenterLineSponsorUV( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof( CenterLineUV ) ), "CenterLineUV" )
        {
        }

        public override void exportObject( RoseObject entity, Object source ) {
            CenterFigureUV sketchFigure = (CenterFigureUV)source;

            entity.putObject     ( getExportObject( sketchFigure.getCenterlineBundle() ), "centerLineBundle" );
            entity.putObject     ( getExportObject( sketchFigure.getLocator() ), "locator" );
            entity.putDouble     ( sketchFigure.getPaperScale(), "paperScale" );
        }

        public override Object importObject( RoseObject entity ) {
            CenterLineBundle  centerLineBundle     = (CenterLineBundle)getImportObject( entity.getObject("centerLineBundle") );
            FigureUV          locator              = (FigureUV)getImportObject( entity.getObject("locator") );
            double            paperScale           = entity.getDouble ("paperScale");

            // The factory takes the locator first and the bundle second, the reverse of the order
            // in which they are read.
            Object result = CenterFigureUV.createCenterFigureUV( locator, centerLineBundle, paperScale);

            return result;
        }

    }
}
