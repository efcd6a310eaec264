/*
 * Imports auxiliary views from the v10 entity layout; exportObject writes nothing. importObject
 * gathers the view origin, title, plane holder, display flags, alignment and configuration ID,
 * then constructs an AuxiliaryView. It then sets workspace, scale, name, property adapters,
 * clipping, breakers, projected geometry, exploded adapter, alignment, visibility and
 * configuration name. Annotations, redlines and the block definition are applied last.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose.v10 {
 public sealed class AuxiliaryViewSponsorV10 : AlignedViewSponsor {
  public AuxiliaryViewSponsorV10(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.AuxiliaryView)), "AuxiliaryView") {
  }

  /// <summary>
  /// Writes nothing into the entity.
  /// </summary>
  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
  }

  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   // NEW_DOCUMENT is the constant true, so the XOR passed to setIsProjected below inverts the
   // stored flag: a stored true becomes false.
   bool NEW_DOCUMENT = true;
   com.renvonix.geometry.TransformXYZ ixyz = getImportedTransformXYZ( entity ); // temp defined for right to left eval
   com.renvonix.drawing.server.DrawingView @ref = getImportedReferenceView( entity );
   com.renvonix.geometry.PointUV lc = getImportedViewOrigin( entity );
   System.String title = getImportedViewTitle( entity );
   com.renvonix.geometry.PlaneHolderXYZ ph = getImportedPlaneHolder( entity );
   System.Boolean hh = getShowHiddenLines( entity );
   System.Boolean cm = getShowCenterMarksAndLines( entity );
   System.Boolean te = getShowTangentEdges( entity );
   System.Boolean wp = getShowWithPerspective( entity );
   System.Boolean st = getShowViewTitle( entity );
   System.Boolean se = getShowExploded( entity );
   System.Boolean af = getShowAsFlatPattern( entity );
   System.Boolean ss = getShowScale( entity );
   System.Boolean aa = getImportedViewAlignment( entity );
   System.Int32 co = getActiveConfigurationID( entity );
   // The plane holder is passed into this constructor, while alignment is applied later with
   // setAlignment.
   com.renvonix.drawing.server.AuxiliaryView view = new com.renvonix.drawing.server.AuxiliaryView(
                                                                  @ref, 
                                                                  getDetailingOptions(), 
                                                                  ixyz, 
                                                                  lc, 
                                                                  ph,
                                                                  co, 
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
   view.setScaleNumerator( getImportedScaleNumerator( entity ));
   view.setScaleDenominator( getImportedScaleDenominator( entity ));
   view.setName( getImportedName( entity ));
   view.setEdgeSegmentPropertyAdapters( getImportedEdgeSegmentPropertyAdapters( entity ));
   view.setInstancePropertyAdapters( getImportedInstancePropertyAdapters( entity ));
   // A clipping figure is set only when one was imported. Otherwise the view keeps whatever
   // clipping the constructor gave it.
   com.renvonix.geometry.FigureUV clippingFigure = getImportedClippingFigure( entity );
   if (clippingFigure != null) {
    view.setClippingFigureForPersistence( clippingFigure );
   }
   view.setViewBreakerSet( getImportedViewBreakers( entity ));
   // Projected edges and vertices are read against the new view, so construction has to come
   // first.
   view.setProjectedEdges( getImportedProjectedEdges( entity, view ));
   view.setProjectedVertices( getImportedProjectedVertices( entity, view));
   // explode becomes true only when the adapter exists and its trail segment sequence has at least
   // one element. The loop body runs at most once and only tests that the iterator is not already
   // at its end. A null adapter, a null sequence or an empty sequence all leave explode false.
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
   view.setAlignment( aa );
   view.setVisible( getIsVisible( entity ));
   view.setIsProjected( getIsProjected( entity ) ^ NEW_DOCUMENT );
   view.setViewConfigurationName( getViewConfigurationName( entity ));
   setImportedAnnotations(entity, view);
   setImportedRedlines(entity, view);
   // The block definition is applied after annotations and redlines, just before the view is
   // returned.
   setBlockDefinition(entity, view);
   return view;
  }
 }
}
