/*
 * Builds drawing annotations from model topology: external thread callouts with leaders, plus
 * center mark, center line and bend center locators. Thread callouts come from per-configuration
 * callout data cached in a topology context. When that data is absent, it is first loaded from a
 * workspace stream. Each candidate is filtered by target topology index, by orientation to the
 * view plane and by duplicates in tempExistingExternalThreadCallouts, then placed on the sheet by
 * createExternalThreadCalloutForFace. Locator collection walks the faces of the shown bodies and
 * stores one Locator per circular or linear center figure, hiding overlaps. Each locator not
 * marked pre-existing then becomes a clipped decorator primitive on the view's block definition.
 */
using com.ms.vjsharp;
using com.renvonix.drawing;
using com.fenvovio.jgl;
using com.ms.wfc.ui;

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using com.ms.win32;

using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;
using Integer = java.lang.Integer;

namespace com.renvonix.drawing.server
{
  public abstract partial class DrawingView : com.renvonix.drawing.server.SheetInhabitant, com.renvonix.drawing.IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
  {
    /// <summary>
    /// Returns the annotation holders of new external thread callouts for one member, or for the
    /// view's own part when designMember is null; each holder is also registered on the view. With
    /// edgeTarget or faceTarget set, only threads whose major or chamfer face or edge index matches
    /// that element are kept, and the face wins when both are given. An empty sequence comes back
    /// when no stream is found, the read fails or the thread count is zero.
    /// </summary>
    private Sequence createExternalThreadCalloutForMember( com.renvonix.design.server.DesignMember designMember, com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget )
    {
      DrawingView mySelf = this;
      com.renvonix.design.server.DesignPart designPart = null;
      Integer stateID = null;
      Sequence externalThreadCallouts = new Array();

      com.renvonix.repository.RepositoryVersionReference versionReference = null;
      Guid memberGuid = Guid.NULL_GUID;

      com.renvonix.geometry.TransformXYZ memberTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
      // With a member, the part and its configuration state come from the member, the state being
      // handed back through the first slot of stateArray; the projected member transform maps
      // member coordinates into this view.
      if( designMember != null )
      {
        Array stateArray = new Array();
        designPart = ( com.renvonix.design.server.DesignPart )( object )designMember.getPart( activeConfigurationID, stateArray );
        stateID = ( Integer )stateArray.at(0);

        versionReference = designPart.getOwner().getCurrentVersion();

        memberGuid = designMember.getGuid();
        memberTransform = getProjectedMemberTransform( designMember );
      }
      else
      {
        // Without a member the view's design must itself be a DesignPart and the view's active
        // configuration is the state; the transform stays identity and the guid stays NULL_GUID.
        versionReference = getDesignVersion();
        designPart = ( com.renvonix.design.server.DesignPart )getDesign();
        stateID = activeConfigurationID;
      }

      DrawingView rootView = getRootReferenceViewLocal();
      // Topology indices below are both found and resolved against this body, taken through the
      // root reference view.
      com.renvonix.topology.ISolidBody sourceSolidBody = mySelf.getSourceViewDesignSolidBody( rootView, memberGuid );

      com.renvonix.design.server.DesignWorkspace designWorkspace = ( com.renvonix.design.server.DesignWorkspace )designPart.getOwner();
      // The callout data cached in this context is keyed by stateID.
      com.renvonix.topology.server.TopologyContext localTopologyContext = designWorkspace.getTopologyContextForConfiguration( stateID, false );

      // The thread callout data is read from the workspace stream only when the topology context
      // holds none yet. A failed read is reported, and the member is treated as having no
      // external threads.
      if( localTopologyContext.getExternalThreadsCalloutData( false ) == null )
      {
        try
        {
          System.Runtime.InteropServices.ComTypes.IStream engineeringWorkspaceIStream = getExternalThreadOpDataForVersion( versionReference );
          if( engineeringWorkspaceIStream == null )
          {
            // No stream means no thread data; nothing is cached, so the next call on this state
            // tries the stream again.
            return externalThreadCallouts;
          }
          ms.wfc.io.MemoryStream iStreamMemoryStream = new ms.wfc.io.MemoryStream();
          com.renvonix.utils.FileHelper.copyIStreamToMemoryStream( engineeringWorkspaceIStream, iStreamMemoryStream );
          // The COM stream is released as soon as its bytes are in the memory stream; only the
          // copy is parsed.
          if( engineeringWorkspaceIStream != null )
          {
            Marshal.ReleaseComObject(engineeringWorkspaceIStream);
            engineeringWorkspaceIStream = null;
          }

          // The lookup below reads the context's callout map right after this parse, so the parse
          // has to leave an entry for stateID there.
          designPart.getExternalThreadOpDataFromStream( iStreamMemoryStream, stateID, true );
        }
        catch( Exception problem )
        {
          System.Exception wfcException = problem;
          java.lang.System.@out.println( "FAILURE READING EXTERNAL_THREAD_OPERATIONS_DATA Stream - " + wfcException.Message );
          com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report( wfcException );
          return externalThreadCallouts;
        }
      }

      // Each state maps to a Pair of the thread count and the sequence of
      // ExternalThreadCalloutInfoBag entries.
      HashMap externalThreadCalloutMap = localTopologyContext.getExternalThreadsCalloutData( false );
      Pair stateAndCallouts = ( Pair )externalThreadCalloutMap.get( stateID );
      Integer threadCount = ( Integer )stateAndCallouts.first;
      Sequence threadCalloutSequence = ( Sequence )stateAndCallouts.second;

      if( ( threadCount.intValue() == 0 ) )
      {
        return externalThreadCallouts;
      }

      // A negative count makes the callouts be rebuilt from the part's cosmetic thread operation
      // data for the state, parsed with false, after which the sequence is looked up again; the
      // count itself is not read again.
      if( threadCount.intValue() < 0 )
      {
        ms.wfc.io.MemoryStream cosmeticStream = new ms.wfc.io.MemoryStream();
        designPart.getExternalCosmeticThreadOperationsDataForConfiguration( stateID, cosmeticStream, false );
        designPart.getExternalThreadOpDataFromStream( cosmeticStream, stateID, false );

        externalThreadCalloutMap = localTopologyContext.getExternalThreadsCalloutData( false );
        stateAndCallouts = ( Pair )externalThreadCalloutMap.get( stateID );
        threadCalloutSequence = ( Sequence )stateAndCallouts.second;
      }

      //if the target of the threads is a face then find out which topology object should be used to fetch the threads
      int filteringIndex = -1;
      // filteringIndex stays -1 when neither target is given, and -1 disables the filter in the
      // loop.
      if( faceTarget != null )
      {
        filteringIndex = localTopologyContext.findTopologyIndex( faceTarget, sourceSolidBody );
      }
      else if( edgeTarget != null )
      {
        filteringIndex = localTopologyContext.findTopologyIndex( edgeTarget, sourceSolidBody );
      }

      // The view plane in the member's own coordinates, where the thread planes are given.
      com.renvonix.geometry.PlaneXYZ memberViewPlane = memberTransform.invert().transform( this.getPlane() );
      ForwardIterator iter = threadCalloutSequence.start();
      while( !iter.atEnd() )
      {
        com.renvonix.design.server.ExternalThreadCalloutInfoBag icsd = ( com.renvonix.design.server.ExternalThreadCalloutInfoBag )iter.nextElement();
        int stateNumber = icsd.getStateID();
        // A callout is identified by its own state number together with the part and configuration
        // state, so one thread is not added twice across calls on this view.
        Pair calloutStateToCheckFor = new Pair( new Integer( stateNumber ), new Pair( designPart, stateID ) );

        if( ( tempExistingExternalThreadCallouts ).contains( calloutStateToCheckFor ) )
        {
          continue;
        }

        //now only get the values we need
        int majorFaceIndex = icsd.getMajorFaceIndex();
        int majorEdgeIndex = icsd.getMajorEdgeIndex();
        int chamferFaceIndex = icsd.getChamferFaceIndex();
        int chamferEdgeIndex = icsd.getChamferEdgeIndex();
        string calloutString = icsd.getThreadCalloutString();
        double threadLength = icsd.threadLength;

        // Only the first start center ray is used; its start point and direction give the plane
        // through the thread start with the thread axis as its normal.
        com.renvonix.geometry.RayXYZ startCenterRay = ( com.renvonix.geometry.RayXYZ )icsd.startCenterRays.front();
        com.renvonix.geometry.PlaneXYZ startPlane = new com.renvonix.geometry.PlaneXYZ( startCenterRay.start, startCenterRay.getVector() );

        //filter out the ones that do not apply to the face target
        if( ( filteringIndex != -1 ) && ( filteringIndex != majorFaceIndex ) && ( filteringIndex != majorEdgeIndex ) && ( filteringIndex != chamferFaceIndex ) && ( filteringIndex != chamferEdgeIndex ) )
        {
          continue;
        }

        // That plane is perpendicular to the view plane when the thread axis lies parallel to the
        // view, so only threads seen from the side get a callout.
        if( !startPlane.isPerpendicular( memberViewPlane ) ) continue;

        // A chamfer index of -1 means no chamfer; the null face then makes the callout skip the
        // chamfer offset.
        com.renvonix.topology.IFace chamferFace = ( chamferFaceIndex == -1 ) ? null : localTopologyContext.findTopologyFace( chamferFaceIndex, sourceSolidBody );
        ExternalThreadCallout externalThreadCallout = mySelf.createExternalThreadCalloutForFace( chamferFace, majorFaceIndex, majorEdgeIndex, chamferFaceIndex, chamferEdgeIndex, stateNumber, calloutString, ( com.renvonix.geometry.RayXYZ )icsd.startCenterRays.front(), icsd.majorDiameter, icsd.chamferSetback, threadLength, memberGuid, memberTransform );
        // A null result means the label point was clipped away; that thread is then neither added
        // nor recorded.
        if( externalThreadCallout != null )
        {
          // A thread with an empty callout string still gets a callout and is recorded, but the
          // callout is hidden.
          if( ( calloutString.Length == 0 ) )
          {
            externalThreadCallout.setVisible( false );
          }

          com.renvonix.engineering.server.AnnotationHolder holder = new com.renvonix.engineering.server.AnnotationHolder( externalThreadCallout );
          addAbstractAnnotationHolder( holder );
          externalThreadCallouts.add( holder );
          tempExistingExternalThreadCallouts.add( new Pair( new Integer( stateNumber ), new Pair( designPart, stateID ) ) );
        }
      }

      // Releases the COM reference held in rootStorage and clears the field before returning the
      // built callouts.
      if( rootStorage != null )
      {
        Marshal.ReleaseComObject(rootStorage);
        rootStorage = null;
      }
      return externalThreadCallouts;
    }

    /// <summary>
    /// Places one thread callout on the sheet and returns it, or null when its label point is
    /// clipped away. The thread axis is projected into the view plane expressed in member
    /// coordinates. The anchor sits half the major diameter to one side of the projected axis
    /// midpoint, on the thread's outer edge. The label is set off from it along a 45-degree leader.
    /// </summary>
    private ExternalThreadCallout createExternalThreadCalloutForFace( com.renvonix.topology.IFace chamferFace, int majorFaceIndex, int majorEdgeIndex, int chamferFaceIndex, int chamferEdgeIndex, int stateID, string threadCalloutString, com.renvonix.geometry.RayXYZ startCenterRay, double majorDiameter, double chamferHeight, double threadLength, Guid memberGuid, com.renvonix.geometry.TransformXYZ memberTransform )
    {
      com.renvonix.geometry.PlaneXYZ viewPlane = memberTransform.invert().transform( getPlane() );

      com.renvonix.geometry.PointXYZ chamferCenterOffset = new com.renvonix.geometry.PointXYZ( 0.0, 0.0, 0.0 );
      // With a chamfer, the projected start moves along the unit axis direction by chamferHeight;
      // the end point below is still measured from the unmoved ray start.
      if( chamferFace != null )
      {
        chamferCenterOffset = startCenterRay.getVector().normalize().scale( chamferHeight ).asPoint();
      }

      com.renvonix.geometry.PointUV projectedThreadStartCenter = viewPlane.mapXYZtoUV( startCenterRay.start.add( chamferCenterOffset ) );

      com.renvonix.geometry.PointXYZ offsetEnd = startCenterRay.getVector().scale( threadLength ).asPoint();

      com.renvonix.geometry.PointUV projectedThreadLengthCenter = viewPlane.mapXYZtoUV( startCenterRay.start.add( offsetEnd ) );

      com.renvonix.geometry.LineUV threadCenter = new com.renvonix.geometry.LineUV( projectedThreadStartCenter, projectedThreadLengthCenter );
      // Example: a projected axis from (0,0) to (30,0) with majorDiameter 8 has midpoint (15,0)
      // and a unit normal along v, giving an offset point 4 away, at (15,4) or (15,-4) by the
      // perpendicular's sense.
      com.renvonix.geometry.VectorUV normal = threadCenter.asVector().normalize().perpendicular();
      com.renvonix.geometry.VectorUV adjacentPointVector = normal.scale( 0.5 * majorDiameter );
      com.renvonix.geometry.PointUV projectedLabelOffsetPoint = threadCenter.getMidpoint().offset( adjacentPointVector );

      com.renvonix.geometry.FigureUV figureUV = getClippingFigure();
      // Without a clipping figure this test is skipped; with one, a point outside it drops the
      // callout.
      if( ( figureUV != null ) && ( !figureUV.isPointInFigure( projectedLabelOffsetPoint ) ) )
      {
        return null;
      }

      // The clipped point serves only to check that the point survives the boundary clipper set;
      // the unclipped point is the one placed below.
      com.renvonix.geometry.PointUV projectedClippedLabelOffsetPoint = projectedLabelOffsetPoint.getClippedPoint( getBoundaryClipperSet() );
      if( projectedClippedLabelOffsetPoint == null )
      {
        return null;
      }


      // Half of HALF_PI is 45 degrees, so the label leaves the thread edge diagonally.
      com.renvonix.geometry.VectorUV bentLeaderDirection = ( com.renvonix.geometry.AngleUV.HALF_PI.divideBy( 2 ) ).asVector().normalize();
      double unitAdjustedCutHoleScale = getDesignUnitAdjustedScale();
      com.renvonix.geometry.PointUV viewPoint = viewToSheet().transform( projectedLabelOffsetPoint );
      // The diagonal set-off is half the major diameter times the design-unit-adjusted scale; a
      // diameter of 8 with scale 0.5 gives 0.5 × 8 × 0.5 = 2 on the sheet.
      com.renvonix.geometry.PointUV sheetLabelOffsetPoint = viewPoint.offset( bentLeaderDirection.normalize().scale( 0.5 * majorDiameter * unitAdjustedCutHoleScale ) );

      double localLabelScale = 0.35277777777777775;

      com.renvonix.engineering.AnnotationOptions options = getWorkspace().getAnnotationOptions();
      com.renvonix.geometry.PointUV sheetLabelPoint = sheetLabelOffsetPoint;
      // With bent leaders the label point moves further along u by 1.5 font sizes in points times
      // localLabelScale; a 10-point font gives 1.5 × 10 × 0.35277… ≈ 5.29.
      if( options.annotationBentLeader )
      {
        double leaderHoriz = 1.5 * options.annotationFont.getSizeInPoints() * localLabelScale;
        sheetLabelPoint = sheetLabelOffsetPoint.offset( leaderHoriz, 0 );
      }

      // The leader runs from the label point to the thread edge point on the sheet, and the same
      // fromPoint object becomes the callout's anchor.
      com.renvonix.engineering.Leader extenalThreadCalloutleader = new com.renvonix.engineering.Leader( options.annotationArrowHead );
      com.renvonix.geometry.IPointProducerXYZ fromPoint = new com.renvonix.geometry.PointHolderXYZ( sheetLabelPoint.asXYZ() );
      extenalThreadCalloutleader.setFromPoint( fromPoint );
      extenalThreadCalloutleader.setToPoint(new com.renvonix.geometry.PointHolderXYZ(viewPoint.asXYZ()));

      // A one-element sequence holding the leader.
      Sequence leaders = new Array( 1, extenalThreadCalloutleader );
      ExternalThreadCallout externalThreadCallout = new ExternalThreadCallout( options, new com.renvonix.engineering.EntityHeaderProperties( 0, null ), fromPoint, leaders, stateID, majorFaceIndex, majorEdgeIndex, chamferFaceIndex, chamferEdgeIndex, memberGuid, memberTransform, startCenterRay, majorDiameter, threadLength, threadCalloutString );
      externalThreadCallout.setHasLeader( true );
      return externalThreadCallout;
    }

    /// <summary>
    /// Builds center mark and center line decorators for the faces of the bodies this view shows
    /// and adds them to the view's block definition. Bodies come from the projection bodies for a
    /// flat sheet metal or section view, from every drawing member of an assembly in the active
    /// configuration, or from a part's single solid body. Each decorator shows only when its flag
    /// and its locator's own visibility are both true.
    /// </summary>
    private void collectCenterMarkAndLineLocatorsforSolidBodies( bool isProjectingView, bool centerMarksVisible, bool centerLinesVisible )
    {
      DrawingView mySelf_ = this;

      com.renvonix.engineering.EntityHeaderProperties ehp = new com.renvonix.engineering.EntityHeaderProperties( 1, null );
      com.renvonix.geometry.CenterLineBundle defaultCenterLineBundle = getWorkspace().getDefaultCenterLineBundle();
      // The reciprocal of the design-unit-adjusted scale; a scale of 2 gives 0.5 for sizing center
      // marks and lines.
      double unitAdjustedCutHoleScale = 1.0 / getDesignUnitAdjustedScale();

      Sequence clippedSet = getBoundaryClipperSet();
      com.renvonix.design.IDesign design = getDesign();

      Sequence visibleFaces = new Array();

      // True for a flat sheet metal view, a section view, or a view whose reference view is a
      // section view.
      bool isSurfaceOrSectionView = ( ( isFlatViewOfSheetMetalPart() == false ) && ( !( this is SectionView ) ) && ( !( getReferenceView() is SectionView ) ) ) ? false : true;


      Sequence projectionBodies;
      com.renvonix.topology.ISolidBody projectionBody;
      if( isSurfaceOrSectionView )
      {
        projectionBodies = getProjectionBodies();
        if( projectionBodies != null )
        {
          ForwardIterator iter = projectionBodies.start();
          while( iter.hasMoreElements() )
          {
            projectionBody = ( com.renvonix.topology.ISolidBody )iter.nextElement() ;
            if( projectionBody == null ) continue;

            // A body is tied to a member only when the design is an assembly; with no member there
            // is no visibility adapter and the body's faces are processed.
            com.renvonix.design.IDesignMember member = ( !( design is com.renvonix.design.server.DesignAssembly ) ) ? null : projectionBody.getMember( ( com.renvonix.design.IDesignAssembly )design );
            DesignInstancePropertyAdapter visibleAdapter = ( member == null ) ? null : ( DesignInstancePropertyAdapter )getInstancePropertyAdapterMap().get( member.getGuid() );

            // A member hidden through its instance property adapter contributes no locators; a
            // member without an adapter counts as visible.
            if( ( visibleAdapter != null ) && ( !visibleAdapter.getIsVisible() ) )
            {
              continue;
            }

            visibleFaces = projectionBody.getFaces( false, false );

            ForwardIterator elmIter = visibleFaces.start();
            while( elmIter.hasMoreElements() )
            {
              com.renvonix.topology.IFace face = ( com.renvonix.topology.IFace )elmIter.nextElement();
              // Projection bodies use the identity transform, while assembly members below use
              // their projected member transform.
              com.renvonix.geometry.FigureUV localCenter = getCenterFigureLocatorForFace( face, member, com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, true );
              // A circle yields a center mark locator and a line a center line locator; any other
              // figure, or null, adds nothing.
              if( localCenter is com.renvonix.geometry.CircleUV )
              {
                mySelf_.collectCenterMarkLocatorsforFace( member, face, ( com.renvonix.geometry.CircleUV )localCenter );
              }
              else if( localCenter is com.renvonix.geometry.LineUV )
              {
                mySelf_.collectCenterLineLocatorsforFace( member, face, ( com.renvonix.geometry.LineUV )localCenter, isProjectingView );
              }
            }
          }
        }
      }
      else if( design is com.renvonix.design.IDesignAssembly )
      {
        com.renvonix.design.IDesignAssembly assembly = ( com.renvonix.design.IDesignAssembly )design;

        Sequence allMembers = assembly.getAllMembersForDrawings( false, false, activeConfigurationID );
        ForwardIterator memberIter = allMembers.start();
        while( memberIter.hasMoreElements() )
        {
          com.renvonix.design.IDesignMember member = ( com.renvonix.design.IDesignMember )memberIter.nextElement();
          DesignInstancePropertyAdapter visibleAdapter = ( member == null ) ? null : ( DesignInstancePropertyAdapter )getInstancePropertyAdapterMap().get( member.getGuid() );

          if( ( visibleAdapter != null ) && ( !visibleAdapter.getIsVisible() ) )
          {
            continue;
          }

          projectionBody = member.getSolidBody( null, activeConfigurationID );
          if( projectionBody == null ) continue;

          com.renvonix.geometry.TransformXYZ projectedMemberTransform = getProjectedMemberTransform( member );

          visibleFaces = projectionBody.getFaces( false, false );

          ForwardIterator elmIter = visibleFaces.start();
          while( elmIter.hasMoreElements() )
          {
            com.renvonix.topology.IFace face = ( com.renvonix.topology.IFace )elmIter.nextElement();
            com.renvonix.geometry.FigureUV localCenter = getCenterFigureLocatorForFace( face, member, projectedMemberTransform, true );
            if( localCenter is com.renvonix.geometry.CircleUV )
            {
              mySelf_.collectCenterMarkLocatorsforFace( member, face, ( com.renvonix.geometry.CircleUV )localCenter );
            }
            else if( localCenter is com.renvonix.geometry.LineUV )
            {
              mySelf_.collectCenterLineLocatorsforFace( member, face, ( com.renvonix.geometry.LineUV )localCenter, isProjectingView );
            }
          }
        }
      }
      else if( design is com.renvonix.design.server.DesignPart )
      {
        com.renvonix.design.server.DesignPart part = ( com.renvonix.design.server.DesignPart )design;

        projectionBody = part.getSolidBodyForConfiguration( activeConfigurationID );

        if( projectionBody != null )
        {
          visibleFaces = projectionBody.getFaces( false, false );

          ForwardIterator elmIter = visibleFaces.start();
          while( elmIter.hasMoreElements() )
          {
            com.renvonix.topology.IFace face = ( com.renvonix.topology.IFace )elmIter.nextElement();
            // A part has no member, so its locators target the face alone.
            com.renvonix.geometry.FigureUV localCenter = getCenterFigureLocatorForFace( face, null, com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, true );
            if( localCenter is com.renvonix.geometry.CircleUV )
            {
              mySelf_.collectCenterMarkLocatorsforFace( null, face, ( com.renvonix.geometry.CircleUV )localCenter );
            }
            else if( localCenter is com.renvonix.geometry.LineUV )
            {
              mySelf_.collectCenterLineLocatorsforFace( null, face, ( com.renvonix.geometry.LineUV )localCenter, isProjectingView );
            }
          }
        }
      }

      // The walk covers every entry in the collection, not only those added above; entries marked
      // pre-existing get no primitive.
      ForwardIterator centerMarkLocatorIter = centerMarkLocators.start();
      while( centerMarkLocatorIter.hasMoreElements() )
      {
        Locator locator = ( Locator )centerMarkLocatorIter.nextElement();
        if( locator.isPreExisting() ) continue;
        com.renvonix.geometry.CenterMarkUV cm = new com.renvonix.geometry.CenterMarkUV( ( com.renvonix.geometry.CircleUV )locator.figure, defaultCenterLineBundle, unitAdjustedCutHoleScale );
        com.renvonix.engineering.server.DecoratorPrimitive markPrimitive = new com.renvonix.engineering.server.DecoratorPrimitive( locator.proxy, cm, null, ehp, centerMarksVisible && locator.isVisible );
        // Each primitive is clipped to the view's boundary clipper set.
        markPrimitive.setClipperSet( clippedSet );
        getBlockDefinitionLocal().addDecoratorPrimitive( markPrimitive );
      }

      ForwardIterator centerLineLocatorIter = centerLineLocators.start();
      while( centerLineLocatorIter.hasMoreElements() )
      {
        Locator locator = ( Locator )centerLineLocatorIter.nextElement();
        if( locator.isPreExisting() ) continue;
        com.renvonix.geometry.CenterLineUV cl = new com.renvonix.geometry.CenterLineUV( ( com.renvonix.geometry.LineUV )locator.figure, defaultCenterLineBundle, unitAdjustedCutHoleScale );
        com.renvonix.engineering.server.DecoratorPrimitive linePrimitive = new com.renvonix.engineering.server.DecoratorPrimitive( locator.proxy, cl, null, ehp, centerLinesVisible && locator.isVisible );
        linePrimitive.setClipperSet( clippedSet );
        getBlockDefinitionLocal().addDecoratorPrimitive( linePrimitive );
      }
    }

    /// <summary>
    /// Records a center mark locator for a circular face figure, unless an equal locator is already
    /// stored. When a stored circle shares its center, the smaller of the two is hidden, or the new
    /// one on equal radii; only the first such circle is compared. Example: stored radius 3 and new
    /// radius 5 at one center hide the stored mark and show the new one.
    /// </summary>
    private void collectCenterMarkLocatorsforFace( com.renvonix.design.IDesignMember member, com.renvonix.topology.IFace face, com.renvonix.geometry.CircleUV centerMark )
    {
      DrawingView mySelf = this;
      Locator locator = new Locator( this, centerMark, mySelf.newTopologyTargetProxy( member, face ), true, false );
      // An equal locator already stored, as the collection's get decides, leaves the collection
      // unchanged.
      if( centerMarkLocators.get( locator ) != null ) return;

      ForwardIterator iter = centerMarkLocators.start();
      while( iter.hasMoreElements() )
      {
        Locator existingLocator = ( Locator )iter.nextElement();
        com.renvonix.geometry.FigureUV existingFigure = existingLocator.figure;
        if( existingFigure is com.renvonix.geometry.CircleUV )
        {
          com.renvonix.geometry.CircleUV existingCircle = ( com.renvonix.geometry.CircleUV )existingFigure;
          if( existingCircle.getCenter().Equals( centerMark.getCenter() ) )
          {
            Locator doNotShowLocator = ( existingCircle.getRadius() < centerMark.getRadius() ) ? existingLocator : locator;
            doNotShowLocator.isVisible = false;
            break;
          }
        }
      }

      centerMarkLocators.add( locator );
    }

    /// <summary>
    /// Records a center line locator for a face, first trimming the line to the face's edges in a
    /// non-projecting view. A line equivalent to one already stored is still recorded but hidden,
    /// so only one of equivalent lines is drawn.
    /// </summary>
    private void collectCenterLineLocatorsforFace( com.renvonix.design.IDesignMember member, com.renvonix.topology.IFace face, com.renvonix.geometry.LineUV centerLine, bool isProjectingView )
    {
      DrawingView mySelf = this;
      //if the cylindrical surface if cut at an angle, the center line bundle should end at the intersection of the cut and the cylnidrical face
      if( !isProjectingView )
      {
        Sequence edges = face.getEdges();
        if( !edges.isEmpty() )
        {
          com.renvonix.geometry.CompositeFigureUV compositeFigure = new com.renvonix.geometry.CompositeFigureUV();

          ForwardIterator edgeIter = edges.start();

          while( !edgeIter.atEnd() )
          {
            com.renvonix.topology.IEdge nextEdge = ( com.renvonix.topology.IEdge )edgeIter.nextElement();
            // Edges with no figure in the view plane are skipped; the rest form one composite
            // figure.
            com.renvonix.geometry.FigureUV nextEdgeFigure = nextEdge.mapToFigureUV( getPlane() );
            if( nextEdgeFigure == null ) continue;

            compositeFigure.addFigure( nextEdgeFigure );
          }

          Sequence intersections = compositeFigure.getIntersectionsWithLine( centerLine, true );
          // With two or more intersections the line runs from the first to the last in the
          // returned sequence; fewer leave it as given. Example: intersections (0,2), (0,5), (0,9)
          // give a line from (0,2) to (0,9).
          if( intersections.size() >= 2 )
          {
            centerLine = new com.renvonix.geometry.LineUV( ( com.renvonix.geometry.PointUV )intersections.front(), ( com.renvonix.geometry.PointUV )intersections.back() );
          }
        }
      }

      Locator locator = new Locator( this, centerLine, mySelf.newTopologyTargetProxy( member, face ), true, false );
      // A null line records nothing.
      if( centerLine == null ) return;
      if( centerLineLocators.get( locator ) != null ) return;

      ForwardIterator iter = centerLineLocators.start();
      while( iter.hasMoreElements() )
      {
        Locator existingLocator = ( Locator )iter.nextElement();
        if( centerLine.isEquivalent( existingLocator.figure ) )
        {
          locator.isVisible = false;
          break;
        }
      }
      centerLineLocators.add( locator );
    }

    /// <summary>
    /// Records a bend center locator for a face with no member. Unlike center lines, a line
    /// equivalent to one already stored is not recorded at all, so each bend center is kept once.
    /// </summary>
    private void collectBendCenterLocatorforFace( com.renvonix.topology.IFace face, com.renvonix.geometry.LineUV bendCenterLine )
    {
      DrawingView mySelf = this;
      Locator locator = new Locator( this, bendCenterLine, mySelf.newTopologyTargetProxy( null, face ), true, false );
      if( bendCenterLocators.get( locator ) != null ) return;

      ForwardIterator iter = bendCenterLocators.start();
      while( iter.hasMoreElements() )
      {
        Locator existingLocator = ( Locator )iter.nextElement();
        if( bendCenterLine.isEquivalent( existingLocator.figure ) )
        {
          return;
        }
      }

      bendCenterLocators.add( locator );
    }
  }
}
