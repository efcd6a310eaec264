/*
 * Converts an EdgeFigureXYZHolder to and from a Rose entity. Export stores the holder's edge proxy
 * and its cached FigureXYZ under "edgeProxy" and "figureXYZCache". Import reads both back and
 * passes them to the holder's constructor. Unlike the producer sponsors, it passes the current
 * import workspace into the constructor instead of setting it afterwards.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	public class EdgeFigureXYZHolderSponsor : ConversionSponsor 
	{
		public EdgeFigureXYZHolderSponsor(STEPConverter converter) 
            : base( converter, java.lang.Class.FromType(typeof(EdgeFigureXYZHolder)), "EdgeFigureXYZHolder" )
		{
		}

		//Sponsor class has conversion 
        public override void exportObject(RoseObject entity, object source) 
        {
            EdgeFigureXYZHolder holder = (EdgeFigureXYZHolder) source;

            entity.putObject( getExportObject(holder.getEdgeProxy()), "edgeProxy" );
            // The cached figure is written through getExportObject, so whichever sponsor handles
            // that figure type produces its entity.
            entity.putObject( getExportObject(holder.getCachedFigureXYZ()), "figureXYZCache" );
            
        }

        public sealed override Object importObject(RoseObject entity)
        {
            //get workspace
            DesignWorkspaceSponsor 
                workspaceSponsor=(DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
            DesignWorkspace workspace=workspaceSponsor.getCurrentImportWorkspace();
            
            //get traits            
            OperationTargetProxy edgeProxy 
                = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy"));
            
            // The cast requires the stored object to import as a FigureXYZ; any other type throws
            // InvalidCastException.
            com.renvonix.geometry.FigureXYZ figurecacheXYZ
                =(com.renvonix.geometry.FigureXYZ)getImportObject(entity.getObject("figureXYZCache"));
            
            Object holder = new EdgeFigureXYZHolder(edgeProxy, workspace, figurecacheXYZ);

            return holder;
        }

	}
}
