/*
 * Imports principal views from the v10 layout; exportObject writes nothing. importObject reads the
 * origin, scale, title, plane holder, repository version reference, display flags and
 * configuration ID, then constructs a PrincipalView with these values and a null first argument.
 * Workspace, auto-explode distance, design model units, name, property adapters, clipping,
 * breakers, projected geometry, exploded adapter, visibility and configuration name are set
 * afterwards. Annotations, redlines and the block definition come last.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose.v10 {
 public sealed class PrincipalViewSponsorV10 : PrimaryViewSponsor {
  private com.fenvovio.jgl.HashMap roseObjectRepositoryVersionReferenceMap;
  public PrincipalViewSponsorV10(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.PrincipalView)), "PrincipalView") {
  }

  /// <summary>
  /// Writes nothing into the entity.
  /// </summary>
  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
  }

  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   // NEW_DOCUMENT is the constant true, so the XOR in setIsProjected below inverts the stored
   // projected flag.
   bool NEW_DOCUMENT = true;
   com.renvonix.geometry.PointUV lc = getImportedViewOrigin( entity );
   System.Double sn = getImportedScaleNumerator( entity );
   System.Double sd = getImportedScaleDenominator( entity );
   System.String title = getImportedViewTitle( entity );
   com.renvonix.geometry.PlaneHolderXYZ ph = getImportedPlaneHolder( entity );
   // The stored reference is resolved by getRepositoryVersionReference before being handed to the
   // view constructor.
   com.renvonix.repository.RepositoryVersionReference rvr = getRepositoryVersionReference( entity );
   System.Boolean hh = getShowHiddenLines( entity );
   System.Boolean cm = getShowCenterMarksAndLines( entity );
   System.Boolean te = getShowTangentEdges( entity );
   System.Boolean wp = getShowWithPerspective( entity );
   System.Boolean st = getShowViewTitle( entity );
   System.Boolean se = getShowExploded( entity );
   System.Boolean af = getShowAsFlatPattern( entity );
   System.Boolean ss = getShowScale( entity );
   System.Int32 co = getActiveConfigurationID( entity );
   System.String vcn = getViewConfigurationName( entity );
   // Scale numerator and denominator are passed to this constructor, unlike the aligned view
   // sponsors, which set them afterwards. No alignment is applied to this view.
   com.renvonix.drawing.server.PrincipalView view = new com.renvonix.drawing.server.PrincipalView(
                                                                  null,
                                                                  getDetailingOptions(), 
                                                                  rvr, 
                                                                  co, 
                                                                  ph,
                                                                  lc, 
                                                                  sn, 
                                                                  sd, 
                                                                  title, 
                                                                  hh,
                                                                  te,
                                                                  wp,
                                                                  st,
                                                                  se,
                                                                  af,
                                                                  ss
                                                                  );
   view.setWorkspace( com.renvonix.drawing.rose.DrawingWorkspaceSponsor.getImportedWorkspace() );
   view.setAutoExplodeDistance( getImportedAutoExplodeDistance( entity ));
   view.setDesignModelUnits( getImportedDesignModelUnits( entity ));
   view.setName( getImportedName( entity ));
   view.setEdgeSegmentPropertyAdapters( getImportedEdgeSegmentPropertyAdapters( entity ));
   view.setInstancePropertyAdapters( getImportedInstancePropertyAdapters( entity ));
   com.renvonix.geometry.FigureUV clippingFigure = getImportedClippingFigure( entity );
   // A clipping figure is set only when one was imported.
   if (clippingFigure != null) {
    view.setClippingFigureForPersistence( clippingFigure );
   }
   view.setViewBreakerSet( getImportedViewBreakers( entity ));
   // Projected edges and vertices are read with the new view passed in, so they follow
   // construction.
   view.setProjectedEdges( getImportedProjectedEdges( entity, view ));
   view.setProjectedVertices( getImportedProjectedVertices( entity, view));
   // assembly exploded view
   bool explode = false;
   com.renvonix.drawing.server.AssemblyExplodedViewAdapter aeva = getImportedAssemblyExplodedViewAdapter( entity );
   if (aeva!=null) {
    com.fenvovio.jgl.Sequence ptSegs = aeva.getProjectedTrailSegments();
    if (ptSegs!=null) {
     com.fenvovio.jgl.ForwardIterator ptIt = ptSegs.start();
     while(!ptIt.atEnd()) {
      explode=true;
      break;
     }
    }
   }
   view.setAssemblyExplodedViewAdapter(aeva, explode);
   view.setVisible( getIsVisible( entity ));
   view.setIsProjected( getIsProjected( entity ) ^ NEW_DOCUMENT );
   view.setViewConfigurationName( getViewConfigurationName( entity ));
   setImportedAnnotations(entity, view);
   setImportedRedlines(entity, view);
   setBlockDefinition(entity, view);
   return view;
  }
 }
}
