/*
 * Converts section views to and from Rose entities. On export, the base class writes the shared
 * view data first. This class then adds the section annotation and the section line. When the view
 * has a non-empty sectioned face outline map, it also writes that map flattened into three
 * aggregates. On import, importObject reads the common view fields and builds a SectionView around
 * the imported annotation. It then applies setters, the outline map rebuilt by
 * importSectionedFaceOutlineSegmentMap, the hatch settings and the block definition. The built
 * view is stored in the view field, so getSectionView returns the view from the most recent
 * importObject call.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose
{
 public sealed partial class SectionViewSponsor : AlignedViewSponsor {
  /// <summary>
  /// Holds the view built by the latest importObject call. It is null until importObject has run on
  /// this sponsor and is replaced on every call.
  /// </summary>
  private com.renvonix.drawing.server.SectionView view ;
  [com.ms.vjsharp.cor.JavaFlags(0)]
  public SectionViewSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.SectionView)), "SectionView") {
  }

  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   // The base class writes its data first. The cast below assumes source is a SectionView and
   // throws InvalidCastException for any other type.
   base.exportObject(entity, source);
   com.renvonix.drawing.server.SectionView sectionView = (com.renvonix.drawing.server.SectionView)source;
   // The annotation and the section line are stored as separate objects. importObject reads both
   // back and attaches the line to the annotation with setPlaneDefinitionLine before it builds the
   // view.
   entity.putObject(getExportObject(sectionView.getViewDefinitionAnnotation()), "sectionAnnotation");
   entity.putObject(getExportObject(sectionView.getSectionLine()), "sectionLine");
   com.fenvovio.jgl.HashMap hashMap = sectionView.getSectionedFaceOutlineSegmentMap();
   // If the view has no outline map, or the map is empty (checked next), none of the three
   // hatchOutline aggregates are written. That absence is what makes
   // importSectionedFaceOutlineSegmentMap return null on import.
   if (hashMap == null) return;
   if (hashMap.size()>0) {
    // Keys are copied into foKeys in enumeration order, and their strings go into fokeyStrs at the
    // same positions. This keeps the guid list and the lengths and segments lists built below
    // aligned key by key.
    com.fenvovio.jgl.Sequence foKeys = new com.fenvovio.jgl.Array();
    com.fenvovio.jgl.Sequence fokeyStrs = new com.fenvovio.jgl.Array();
    java.util.Enumeration foKeysEnu = hashMap.keys();
    while(foKeysEnu.hasMoreElements()) {
     com.renvonix.utils.Guid guid = (com.renvonix.utils.Guid)foKeysEnu.nextElement();
     foKeys.add(guid);
     fokeyStrs.add(guid.ToString());
    }
    com.renvonix.utils.Guid prvGuid = null;
    // arrLengths is a flat header. For each key it holds the number of segment arrays, followed by
    // the size of each of those arrays. Example: the map {A: [[s1,s2],[s3]], B: [[s4]]} gives
    // lengths 2,2,1,1,1 and segments s1,s2,s3,s4.
    com.fenvovio.jgl.Sequence arrLengths = new com.fenvovio.jgl.Array();
    com.fenvovio.jgl.Sequence huh = new com.fenvovio.jgl.Array();
    com.fenvovio.jgl.Sequence projSegs = new com.fenvovio.jgl.Array();
    com.fenvovio.jgl.ForwardIterator foKeysFit = foKeys.start();
    while(foKeysFit.hasMoreElements()) {
     com.renvonix.utils.Guid foGuid = (com.renvonix.utils.Guid)foKeysFit.get();
     if (foGuid == prvGuid) { 
      hashMap.remove(foGuid,1);
      huh = (com.fenvovio.jgl.Sequence)hashMap.get(foGuid);
     }
     else { 
      prvGuid = foGuid;
      huh = (com.fenvovio.jgl.Sequence)hashMap.get(foGuid);
     }
     // The count of arrays for a key is written before that key's individual array sizes. The
     // import loop reads them back in exactly this order.
     arrLengths.add(new java.lang.Integer(huh.size()));
     java.util.Enumeration fosEnu = huh.elements();
     while(fosEnu.hasMoreElements()) {
      com.fenvovio.jgl.Sequence arr = (com.fenvovio.jgl.Sequence)fosEnu.nextElement();
      arrLengths.add(new java.lang.Integer(arr.size()));
      java.util.Enumeration arrEnu = arr.elements();
      while (arrEnu.hasMoreElements()) {
       // Segments from every key go into one flat list. The only way to recover where each array
       // starts and ends is through arrLengths.
       projSegs.add((com.renvonix.drawing.server.ProjectedSegment)arrEnu.nextElement());
      }
     }
     foKeysFit.advance();
    }
    // The guid strings go through StringAggregateFunction, which adds each element by ToString.
    // The lengths go through IntegerAggregateFunction, which unwraps each java.lang.Integer.
    com.renvonix.rose.RoseAggregate fokeyArray = newExportAggregate("String", fokeyStrs, new StringAggregateFunction(this));
    entity.putAggregate(fokeyArray, "hatchOutlineMemberGuids");
    com.renvonix.rose.RoseAggregate arrayLengthArray = newExportAggregate("Integer", arrLengths, new IntegerAggregateFunction(this));
    entity.putAggregate(arrayLengthArray, "hatchOutlineSegmentArrayLengths");
    com.renvonix.rose.RoseAggregate sectionedOutSegs = newExportAggregate("ProjectedSegment", projSegs);
    entity.putAggregate(sectionedOutSegs, "hatchOutlineSegments");
   }
  }

  /// <summary>
  /// Reads back what exportObject wrote: for each member guid, the number of segment arrays, then
  /// each array's size, split off the one segment list in order. Null when none was written.
  /// </summary>
  public com.fenvovio.jgl.HashMap importSectionedFaceOutlineSegmentMap(com.renvonix.rose.RoseObject entity) {
   com.renvonix.rose.RoseAggregate guids = entity.getAggregate("hatchOutlineMemberGuids");
   com.renvonix.rose.RoseAggregate lengths = entity.getAggregate("hatchOutlineSegmentArrayLengths");
   // Both header aggregates are required. The segment aggregate is read only after this check
   // passes.
   if (guids == null || lengths == null) return null;
   com.fenvovio.jgl.Sequence segments = new com.fenvovio.jgl.Array();
   getImportAggregate(entity.getAggregate("hatchOutlineSegments"), segments);
   com.fenvovio.jgl.HashMap map = new com.fenvovio.jgl.HashMap(true);
   int lengthIndex = 0;
   int segmentIndex = 0;
   // lengthIndex and segmentIndex only move forward across all guids, so each guid consumes its
   // own count, sizes and segments in the order exportObject wrote them. Example with lengths
   // 2,2,1,1,1: guid 0 reads count 2 and sizes 2 and 1, taking segments 0 to 1 and then segment 2.
   // Guid 1 reads count 1 and size 1, taking segment 3.
   for (int g = 0; g < guids.getCount(); g++) {
    com.fenvovio.jgl.Sequence arrays = new com.fenvovio.jgl.Array();
    int arrayCount = lengths.getInteger(lengthIndex++);
    for (int a = 0; a < arrayCount; a++) {
     com.fenvovio.jgl.Sequence arr = new com.fenvovio.jgl.Array();
     int size = lengths.getInteger(lengthIndex++);
     for (int i = 0; i < size; i++) {
      arr.add(segments.at(segmentIndex++));
     }
     arrays.add(arr);
    }
    // Keys are rebuilt as new Guid objects from the stored strings. The map values are newly built
    // arrays holding the imported segments.
    map.add(new com.renvonix.utils.Guid(guids.getString(g)), arrays);
   }
   return map;
  }

  [com.ms.vjsharp.cor.JavaFlags(20)]
  public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   // NEW_DOCUMENT is the constant true, so the XOR passed to setIsProjected below inverts the
   // stored projected flag.
   bool NEW_DOCUMENT = true;
   SectionViewSponsor thisClass = this;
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
   System.Boolean aa = thisClass.getImportedViewAlignment( entity );
   System.Int32 co = getActiveConfigurationID( entity );
   // The result is cast and used directly. If the entity has no section annotation, the
   // setPlaneDefinitionLine call below throws.
   SectionAnnotation sv = (SectionAnnotation)thisClass.getImportObject( entity.getObject("sectionAnnotation") );
   com.renvonix.geometry.LineUV x = (com.renvonix.geometry.LineUV)thisClass.getImportObject(entity.getObject( "sectionLine" ));
   // The line is attached before construction, so the SectionView constructor receives an
   // annotation that already carries its plane definition line.
   sv.setPlaneDefinitionLine( x );
   // Alignment is not a constructor argument. It is applied after construction with
   // setAlignment(aa).
   view = new com.renvonix.drawing.server.SectionView(
                                                                  @ref, 
                                                                  thisClass.getDetailingOptions(), 
                                                                  sv,
                                                                  ixyz, 
                                                                  lc, 
                                                                  title, 
                                                                  co,
                                                                  hh,
                                                                  te,
                                                                  wp,
                                                                  st,
                                                                  se,
                                                                  af,
                                                                  ss
                                                                  );
   view.setWorkspace( com.renvonix.drawing.rose.DrawingWorkspaceSponsor.getImportedWorkspace() );
   // Scale comes from the entity's stored numerator and denominator and is set after construction.
   view.setScaleNumerator( getImportedScaleNumerator( entity ));
   view.setScaleDenominator( getImportedScaleDenominator( entity ));
   view.setName( getImportedName( entity ));
   view.setEdgeSegmentPropertyAdapters( getImportedEdgeSegmentPropertyAdapters( entity ));
   view.setInstancePropertyAdapters( getImportedInstancePropertyAdapters( entity ));
   com.renvonix.geometry.FigureUV clippingFigure = getImportedClippingFigure( entity );
   if (clippingFigure != null) {
    view.setClippingFigureForPersistence( clippingFigure );
   }
   view.setViewBreakerSet( getImportedViewBreakers( entity ));
   // Projected edges and vertices are read with the new view passed in, so they can only be
   // imported once the view exists.
   view.setProjectedEdges( getImportedProjectedEdges( entity, view ));
   view.setProjectedVertices( getImportedProjectedVertices( entity, view));
   // The exploded flag is passed as false here. The v10 auxiliary and principal sponsors instead
   // derive it from the adapter's trail segments.
   view.setAssemblyExplodedViewAdapter(thisClass.getImportedAssemblyExplodedViewAdapter( entity ), false);
   view.setAlignment( aa );
   view.setVisible( getIsVisible( entity ));
   view.setIsProjected( getIsProjected( entity ) ^ NEW_DOCUMENT );
   view.setViewConfigurationName( getViewConfigurationName( entity ));
   // This is null when export wrote no outline map, and that null is handed to the view as is.
   com.fenvovio.jgl.HashMap fo = thisClass.importSectionedFaceOutlineSegmentMap(entity);
   view.setSectionedFaceOutlineSegmentMap(fo);
   setImportedAnnotations(entity, view);
   setImportedRedlines(entity, view);

   // BEGIN HATCH
   int overrideFlags = entity.getInteger("overrideFlags");
   // overrideFlags is a bit set, and each set bit takes one value from the imported override
   // detailing options: 1 sets the root hatch, 2 sets auto-offset hatch angles, 4 sets the
   // hatching angle offset. Example: 5 sets the root hatch and the angle offset but leaves
   // auto-offset untouched. A value of zero falls back to the entity's own hatch object instead.
   if (overrideFlags!=0) {
    if ((overrideFlags & 1) == 1)
     view.setRootHatch(getImportedOverrideDetailingOptions(entity).hatch);
    if ((overrideFlags & 2) == 2)
     view.setAutoOffsetHatchAngles(getImportedOverrideDetailingOptions(entity).autoOffsetHatchAngle);
    if ((overrideFlags & 4) == 4)
     view.setHatchingAngleOffset(getImportedOverrideDetailingOptions(entity).hatchingAngleOffset);
   }
   else {
    com.renvonix.engineering.Hatch h = thisClass.getImportedHatch(entity);
    // A missing hatch object leaves the root hatch as the constructor set it.
    if (h!=null) {
     view.setRootHatch(h);
    }
   }
   // END HATCH

   setBlockDefinition(entity,view);
   return view;
  }

  /// <summary>
  /// Reads the object stored under the key hatch and casts it to Hatch.
  /// </summary>
  private com.renvonix.engineering.Hatch getImportedHatch(com.renvonix.rose.RoseObject entity){
   return (com.renvonix.engineering.Hatch)getImportObject(entity.getObject("hatch"));
  }

  /// <summary>
  /// Returns the view stored by the last importObject call, or null if none has run on this
  /// sponsor.
  /// </summary>
  public com.renvonix.drawing.server.SectionView getSectionView() {
   return view;
  }

  [com.ms.vjsharp.cor.InnerAttribute]
  [com.ms.vjsharp.cor.JavaFlags(32)]
  public class StringAggregateFunction : com.renvonix.rose.AggregateFunction {
   [com.ms.vjsharp.cor.JavaFlags(32770)] 
   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SectionViewSponsor outer;
   [com.ms.vjsharp.cor.JavaFlags(4)]
   public override void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, System.Object source) {
    aggregate.addString(source.ToString());
   }
   
   public StringAggregateFunction(SectionViewSponsor sponsor) {
    outer = sponsor;
    // Calling GetType on a null sponsor throws NullReferenceException, so a null argument makes
    // construction fail.
    if (sponsor == null) {
     sponsor.GetType();
    }
   }
  }

  [com.ms.vjsharp.cor.InnerAttribute]
  [com.ms.vjsharp.cor.JavaFlags(32)]
  public class IntegerAggregateFunction : com.renvonix.rose.AggregateFunction {
   [com.ms.vjsharp.cor.JavaFlags(32770)]
   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SectionViewSponsor outer;
   [com.ms.vjsharp.cor.JavaFlags(4)]
   public override void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, System.Object source) {
    aggregate.addInteger(((java.lang.Integer)source).intValue());
   }
   
   public IntegerAggregateFunction(SectionViewSponsor sponsor) {
    outer = sponsor;
    // As in StringAggregateFunction, a null sponsor throws NullReferenceException here.
    if (sponsor == null) {
     sponsor.GetType();
    }
   }
  }
 }
}
