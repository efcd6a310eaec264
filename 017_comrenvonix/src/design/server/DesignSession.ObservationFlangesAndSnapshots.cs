using System;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.engineering.server;
using com.renvonix.net;
using com.fenvovio.jgl;
using System.Collections.Generic;
using com.renvonix.executive.locale;

namespace com.renvonix.design.server
{
    
/**
	 * The base class of types of design session.
	 *
	 * DesignSession implements methods that create and update procuder objects and records the
	 * snapshots used in AnchorOperations and createFeatureOperations.
	 */
	
	 public partial class  DesignSession : EngineeringSession, IDesignSessionServerOnly
	{
		/*
		 * A class like HP::CObservationContext that does notification by summarising the
		 * observations and calling DesignSession.noteChanges().
		 */
		
		public class DesignObservationContext : com.renvonix.utils.ObservationContext
		{
			/// <summary>
			/// Threads in this set are inside an intermediate update: their startObserving and
			/// stopObserving calls skip locking and unlocking the root session's model update.
			/// </summary>
			private readonly HashSet unblockedThreadSet;

			private DesignSession ownerSession;
			
			/// <summary>
			/// Call beginIntermediateUpdate and endIntermediateUpdate outside any
			/// startObserving/stopObserving pair on the same thread. Otherwise the lock and the
			/// unlock see different set membership and no longer pair up.
			/// </summary>
			public virtual void  beginIntermediateUpdate()
			{
				unblockedThreadSet.put(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId()));
			}
			
			public virtual void  endIntermediateUpdate()
			{
				unblockedThreadSet.remove(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId()));
			}
			
			public override void  startObserving()
			{
				// Membership is keyed by the Win32 thread id, so only the thread that called
				// beginIntermediateUpdate bypasses the lock.
				bool b = (unblockedThreadSet.@get(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId())) != null);
				
				// The lock is taken before base.startObserving so observation never begins while
				// another model update can run.
				if (!b)
					ownerSession.getRootSession().lockModelUpdate();
				base.startObserving();
			}
			public override void  stopObserving()
			{
				// This is the reverse of startObserving: observation ends first and the lock is
				// released last, so the summary is noted while the lock is still held.
				base.stopObserving();
				bool b = (unblockedThreadSet.@get(new java.lang.Integer(com.ms.win32.Kernel32.GetCurrentThreadId())) != null);
				
				if (!b)
					ownerSession.getRootSession().unlockModelUpdate();
			}
			
			public override com.renvonix.utils.ObservationSummary newSummary()
			{
				com.renvonix.utils.ObservationSummary summary = new DesignObservationSummary();
				
				return summary;
			}
			/// <summary>
			/// The workspace timestamp is bumped before noteChanges runs, so anything reacting to
			/// the changes already sees the new stamp.
			/// </summary>
			public override void  noteSummary(com.renvonix.utils.ObservationSummary summary)
			{
				ownerSession.workspace.incrementTimeStamp();
				ownerSession.noteChanges(summary);
			}
			
			public DesignObservationContext(DesignSession session):base()
			{
				this.ownerSession = session;
				// The owner is assigned before the null check, but a null session still throws, so
				// no context is ever built without an owner.
				if (session == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.unblockedThreadSet = new com.fenvovio.jgl.HashSet();
			}
		}
		
		/// <summary>
		/// A summary that is also a design event, so it can be passed as the event in change
		/// notification.
		/// </summary>
		private class DesignObservationSummary : com.renvonix.utils.ObservationSummary, com.renvonix.design.IDesignEvent
		{
			public virtual com.renvonix.utils.ObservationSummary getObservations()
			{
				return this;
			}
			
			public override System.String ToString()
			{
				// This assumes at least one note. An empty summary makes at(0) fail.
				return "First note in Summary = " + ((com.renvonix.utils.ObservationNote) getAllNotes().at(0)).ToString() + " # notes = " + countNotes();
			}
			
			public DesignObservationSummary():base()
			{
			}
		}
		
		/*
		 * A method to create a VectorProducer from an existing one
		 */
		private com.renvonix.geometry.IVectorProducerXYZ newVectorProducer(com.renvonix.geometry.IVectorProducerXYZ oldVectorProducer, com.fenvovio.jgl.HashMap sketchMap, com.renvonix.geometry.TransformXYZ oldSCStoNewSCS)
		{
			
			// A sketch-normal producer is rebound to the mapped new sketch and stays live. Every
			// other producer is reduced to a fixed vector below.
			if (oldVectorProducer is SketchNormalProducer)
			{
				SketchNormalProducer snorp = (SketchNormalProducer) oldVectorProducer;
				
				IDesignSketch oldSketch = snorp.getSketch();
				// The old sketch must be a key in sketchMap. If it is missing, the new producer is
				// built on a null sketch.
				DesignSketch newSketch = (DesignSketch) sketchMap.get(oldSketch);
				
				return new SketchNormalProducer(newSketch);
			}
			

		    
			com.renvonix.geometry.VectorXYZ oldVector = oldVectorProducer.getVector();
			// Non-sketch vectors are taken once, moved from the old sketch coordinate system to
			// the new one, and held as a constant. Later changes to the source no longer follow.
			com.renvonix.geometry.VectorXYZ newVector = oldSCStoNewSCS.transform(oldVector);
			
			return new com.renvonix.geometry.VectorHolderXYZ(newVector);
		}

	    /*
		 * Create a new AxisAnglePlaneProducer
		 */
		public virtual AxisAnglePlaneProducer newAxisAnglePlaneProducer(OperationTargetProxy planeProxy, OperationTargetProxy axisProxy, com.renvonix.parametrics.server.AngleParameter angle, bool alignOption)
		{
			AxisAnglePlaneProducer newAxisAnglePlaneProducer = new AxisAnglePlaneProducer(planeProxy, axisProxy, angle, alignOption);
			newAxisAnglePlaneProducer.setWorkspace(this.getWorkspace());
			return newAxisAnglePlaneProducer;
		}
		
		/*
		 * Update an already existing AxisAnglePlaneProducer
		 */
		public virtual AxisAnglePlaneProducer updateAxisAnglePlaneProducer(AxisAnglePlaneProducer oldAxisAnglePlaneProducer, OperationTargetProxy planeProxy, OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter angle, bool alignOption)
		{
			// The existing producer is changed in place and returned, so every holder of it sees
			// the new plane, axis, angle and alignment.
			AxisAnglePlaneProducer updatedAxisAnglePlaneProducer = oldAxisAnglePlaneProducer;
			
			updatedAxisAnglePlaneProducer.setPlaneProxy(planeProxy);
			updatedAxisAnglePlaneProducer.setAxisProxy(edgeProxy);
			updatedAxisAnglePlaneProducer.setAngle(angle);
			updatedAxisAnglePlaneProducer.setAlignOption(alignOption);

			return updatedAxisAnglePlaneProducer;
		}


		/*
		 * Create a new FlangeAxisProducer
		 */
		public virtual FlangeAxisProducer newFlangeAxis(IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, int nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, com.renvonix.parametrics.server.DoubleParameter dThickness, bool bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolAxisProducer)
		{
			FlangeAxisProducer newFlangeAxisProducer = new FlangeAxisProducer(workspace, xAxis, name, edgeProxy, dBendAngleInRadians, nBendAlignmentType, dBendRadius, dThickness, bUseUnFoldLength, dKFactor, dUnfoldLength, bIsMatchTaper, bIsTrimSideBends, bIsCoolAxisProducer);
			

			
			FlangeAxisProducer wsReturnObject = newFlangeAxisProducer;
			
			return wsReturnObject;
		}
		
public virtual FlangeAxisProducer newFlangeAxis(IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, OperationTargetProxy edgeProxy, 
			com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians,  com.renvonix.geometry.VectorXYZ planeNormal, int nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius,
			com.renvonix.parametrics.server.DoubleParameter dThickness, bool bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, int nAxisType)
		{
			FlangeAxisProducer newFlangeAxisProducer = new FlangeAxisProducer(workspace, xAxis, name, edgeProxy, dBendAngleInRadians, planeNormal, nBendAlignmentType, dBendRadius, dThickness, bUseUnFoldLength, dKFactor, dUnfoldLength, bIsMatchTaper, bIsTrimSideBends, nAxisType);
			

			
			FlangeAxisProducer wsReturnObject = newFlangeAxisProducer;
			
			return wsReturnObject;
		}

		/*
		 * Update an already existing FlangeAxis
		 */
		public virtual FlangeAxisProducer updateFlangeAxis(FlangeAxisProducer oldFlangeAxis,
			 IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, OperationTargetProxy edgeProxy,
			 com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, int nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, 
			 com.renvonix.parametrics.server.DoubleParameter dThickness, bool bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolAxisProducer)
		{
			FlangeAxisProducer updatedFlangeAxis
				= oldFlangeAxis;
			// A null producer is returned as null with nothing set.
			if (updatedFlangeAxis != null)
			{
				updatedFlangeAxis.SetEdgeProxy(edgeProxy);
				updatedFlangeAxis.setBendAngle(dBendAngleInRadians);
				updatedFlangeAxis.setBendAlignmentType(nBendAlignmentType);
				updatedFlangeAxis.setBendRadius(dBendRadius);
				updatedFlangeAxis.setThickness(dThickness);
				updatedFlangeAxis.SetUseUnFoldLength(bUseUnFoldLength);
				updatedFlangeAxis.SetKFactor(dKFactor);
				updatedFlangeAxis.SetUnfoldLength(dUnfoldLength);
				updatedFlangeAxis.SetIsMatchTaper(bIsMatchTaper);
				updatedFlangeAxis.SetIsTrimSideBends(bIsTrimSideBends);
				// calculateAxis runs after all setters so the axis is computed from the complete
				// new parameter set.
				updatedFlangeAxis.calculateAxis();
			}

			return updatedFlangeAxis;
		}
		
		public virtual FlangeAxisProducer updateFlangeAxis(FlangeAxisProducer oldFlangeAxis, IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, OperationTargetProxy edgeProxy, com.renvonix.geometry.VectorXYZ planeNormal,
			com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, int nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, 
			com.renvonix.parametrics.server.DoubleParameter dThickness, bool bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolAxisProducer)
		{
			FlangeAxisProducer updatedFlangeAxis
				= oldFlangeAxis;
			if (updatedFlangeAxis != null)
			{
				updatedFlangeAxis.SetEdgeProxy(edgeProxy);
				updatedFlangeAxis.setBendAngle(dBendAngleInRadians);
				updatedFlangeAxis.setBendAlignmentType(nBendAlignmentType);
				updatedFlangeAxis.setBendRadius(dBendRadius);
				updatedFlangeAxis.setThickness(dThickness);
				updatedFlangeAxis.SetUseUnFoldLength(bUseUnFoldLength);
				updatedFlangeAxis.SetKFactor(dKFactor);
				updatedFlangeAxis.SetUnfoldLength(dUnfoldLength);
				updatedFlangeAxis.SetIsMatchTaper(bIsMatchTaper);
				updatedFlangeAxis.SetIsTrimSideBends(bIsTrimSideBends);
				// This overload also applies the plane normal before the axis is recalculated.
				updatedFlangeAxis.SetPlaneNormal(planeNormal);
				updatedFlangeAxis.calculateAxis();
			}

			return updatedFlangeAxis;
		}

		/*
		 * Create a new TangentPlaneProducer
		 */
		public virtual TangentPlaneProducer newTangentPlaneProducer(OperationTargetProxy faceProxy, OperationTargetProxy pointProxy)
		{

			TangentPlaneProducer newTangentPlaneProducer = new TangentPlaneProducer(faceProxy, pointProxy);
			
			return newTangentPlaneProducer;
		}


		/*
		 * Update an already existing TangentPlaneProducer
		 */
		public virtual TangentPlaneProducer updateTangentPlaneProducer(TangentPlaneProducer oldTangentPlaneProducer, OperationTargetProxy faceProxy, OperationTargetProxy pointProxy)
		{
			// The producer is updated in place. A null producer throws here.
			TangentPlaneProducer updatedTangentPlaneProducer = oldTangentPlaneProducer;
				updatedTangentPlaneProducer.setFaceProxy(faceProxy);
				updatedTangentPlaneProducer.setPointProxy(pointProxy);

			return updatedTangentPlaneProducer;
		}

		public virtual void  setPlaneProxyOnSketch(OperationTargetProxy planeProxy, DesignSketch sketch)
		{
			// Either argument being null leaves the sketch unchanged.
			if (sketch != null && planeProxy != null)
			{
				sketch.setPlaneProxy(planeProxy);
			}
		}

		private bool isEdgeOnOuterFaceOfBendOnlyFlange(com.renvonix.topology.IEdge edgeOnBendOnlyFlange)
		{
			/* uses the fact that at this point the flange layer edge can have only 2
			* layer faces and can bound only one sheet metal face (i.e. its a best only
			* sheet metal.
			*/
			
			com.renvonix.topology.IFace outerLayerFace = this.getLayerFace(edgeOnBendOnlyFlange);
			// The non-short-circuit & evaluates both tests. Only a cylindrical layer face on a
			// bend goes on to the radius check.
			bool ret = (outerLayerFace.isOnBend() & outerLayerFace.isCylindrical());
			if(ret)
			{
				//checks if the layer face is on the outer face of a bend only flange
				// i.e. if the radius of the layer face is > that of the
				// non layer face
				com.renvonix.topology.IFace opposingLayerFace = this.getSMOpposingLayerFace(edgeOnBendOnlyFlange);				
				// The layer face is outer when its radius exceeds the opposing one. For example,
				// 5.0 against 4.0 gives true, and equal radii give false.
				ret = outerLayerFace.getMajorRadius() > opposingLayerFace.getMajorRadius();
			}

			return ret;
		}
		 /* This method gets the sheet metal layer face opposing the sheetmetal face
		 * to the flange. This is on a bend only flange.
		 */

		private com.renvonix.topology.IFace getSMOpposingLayerFace(com.renvonix.topology.IEdge layerEdge)
		{
			// This reads the thickness parameter, so a sheet metal anchor must exist even though
			// the value itself does not affect the search.
			double thickness =
                this.getSheetMetalAnchor().getThickness().getDoubleValue();
			com.renvonix.topology.IFace smFaceOfLayerEdge = this.getNonLayerFace(layerEdge);
			// An edge with no non-layer face has no opposing face.
			if(smFaceOfLayerEdge == null)
				return null;
			com.renvonix.topology.IFace thisLayerFace = this.getLayerFace(layerEdge);
			int []myID = new int[1];
			int []myMasterID = new int[1];
			bool yes = thisLayerFace.getSheetMetalIDs(myID,myMasterID);
			
			// The search walks the edges of the sheet metal face, not those of the layer face.
			com.fenvovio.jgl.Sequence edges = smFaceOfLayerEdge.getEdges();
			for(com.fenvovio.jgl.ForwardIterator f = edges.start(); !f.atEnd(); )
			{
				com.renvonix.topology.IEdge nextEdge = (com.renvonix.topology.IEdge) f.nextElement();
				//don't want the same edge or non-layer edges
				// do not want non-stright edges on the base face, so that it's parallel to layer edge
				if(nextEdge.isLayerEdge() && !this.isSameEdge(layerEdge, nextEdge) &&
					nextEdge.isStraight() && layerEdge.isStraight())
				{
					//edge is a layer edge
					com.renvonix.topology.IFace nextLayerFace = this.getLayerFace(nextEdge);
					int []nextID = new int[1];
					int []nextMasterID = new int[1];
					
					yes = nextLayerFace.getSheetMetalIDs(nextID,nextMasterID);
				
					//if a layer edge and has the same sheetmetal id as this face

					if(myID[0] == nextMasterID[0] && myMasterID[0] == nextID[0])
					{
						return nextLayerFace;
					}
				}
			}
			return null;

		}

		private bool isSameEdge(com.renvonix.topology.IEdge thisEdge, com.renvonix.topology.IEdge thatEdge)
		{
			com.renvonix.geometry.PointXYZ thisStart = thisEdge.getStartPoint();
			com.renvonix.geometry.PointXYZ thisEnd = thisEdge.getEndPoint();
			com.renvonix.geometry.PointXYZ thatStart = thatEdge.getStartPoint();
			com.renvonix.geometry.PointXYZ thatEnd = thatEdge.getEndPoint();
			// Equivalent to start equals start and end equals end. Direction counts, so the same
			// edge stored reversed is treated as different.
			return (!(!(thisStart.Equals(thatStart)) || !(thisEnd.Equals(thatEnd))));
		}
		
		
		public virtual AxisAnglePlaneProducer getAxisAnglePlaneProducer(AxisAnglePlaneProducer edgeAnglePlaneProducer, OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter angleParameter)
		{
			// The three-argument form always passes false for the align option.
			return this.getAxisAnglePlaneProducer(edgeAnglePlaneProducer, edgeProxy, angleParameter, false);
		}


		/// <summary>
		/// The bend plane turns about the edge from the edge's layer face by the angle. An existing
		/// producer is updated in place; otherwise a new one is made.
		/// </summary>
		public virtual AxisAnglePlaneProducer getAxisAnglePlaneProducer(AxisAnglePlaneProducer edgeAnglePlaneProducer, OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter angleParameter, bool alignOption)
		{
			com.renvonix.topology.IEdge edge = (com.renvonix.topology.IEdge) edgeProxy.findTopologyTarget(this.getWorkspace());
			OperationTargetProxy planeProxy = this.newTargetProxy(edgeProxy.getMemberOriginal(), this.getLayerFace(edge));
			return (edgeAnglePlaneProducer == null) ? this.newAxisAnglePlaneProducer(planeProxy, edgeProxy, angleParameter, alignOption) : this.updateAxisAnglePlaneProducer(edgeAnglePlaneProducer, planeProxy, edgeProxy, angleParameter, alignOption);
		}

		/// <summary>
		/// Flanges kept from before V9.1 have their sketch put on the bend plane in the same way.
		/// </summary>
		private DesignSketch updateFlangeSketch_PreV91(DesignSketch sketch, OperationTargetProxy innerEdgeProxy, OperationTargetProxy outerEdgeProxy, com.renvonix.parametrics.server.AngleParameter bendAngle, int bendAlignmentType, com.renvonix.parametrics.server.DoubleParameter bendRadius, com.renvonix.parametrics.server.DoubleParameter sheetThickness, bool useUnfoldLength, com.renvonix.parametrics.server.DoubleParameter kFactor, com.renvonix.parametrics.server.DoubleParameter unfoldLength, bool matchTaper, bool trimSideBends, int legLengthType, com.renvonix.parametrics.server.DoubleParameter legLength, bool reversed, int BendReliefType, com.renvonix.parametrics.server.DoubleParameter bendReliefDepth, com.renvonix.parametrics.server.DoubleParameter bendReliefWidth, bool isV6Flange)
		{
			return this.updateFlangeSketch(sketch, innerEdgeProxy, outerEdgeProxy, bendAngle, bendAlignmentType, bendRadius, sheetThickness, useUnfoldLength, kFactor, unfoldLength, matchTaper, trimSideBends, legLengthType, legLength, reversed, BendReliefType, bendReliefDepth, bendReliefWidth, isV6Flange);
		}

		public virtual DesignSketch updateFlangeSketch(
			DesignSketch sketch, 
			OperationTargetProxy innerEdgeProxy, 
			OperationTargetProxy outerEdgeProxy, 
			com.renvonix.parametrics.server.AngleParameter bendAngle, 
			int bendAlignmentType, 
			com.renvonix.parametrics.server.DoubleParameter bendRadius, 
			com.renvonix.parametrics.server.DoubleParameter sheetThickness, 
			bool useUnfoldLength, 
			com.renvonix.parametrics.server.DoubleParameter kFactor, 
			com.renvonix.parametrics.server.DoubleParameter unfoldLength, 
			bool matchTaper, 
			bool trimSideBends, 
			int legLengthType, 
			com.renvonix.parametrics.server.DoubleParameter legLength, 
			bool reversed, 
			int BendReliefType, 
			com.renvonix.parametrics.server.DoubleParameter bendReliefDepth, 
			com.renvonix.parametrics.server.DoubleParameter bendReliefWidth, 
			bool isV6Flange, 
			bool isFlangePreV91)
		{
			DesignSketch retVal;
			
			// Pre-V9.1 flanges go to the legacy builder. All others go to the overload without the
			// isFlangePreV91 flag.
			retVal = isFlangePreV91 ? 
				this.updateFlangeSketch_PreV91(sketch, innerEdgeProxy, outerEdgeProxy, bendAngle, bendAlignmentType, bendRadius, sheetThickness, 
				useUnfoldLength, kFactor, unfoldLength, matchTaper, trimSideBends, legLengthType, legLength, reversed, BendReliefType, bendReliefDepth, bendReliefWidth, isV6Flange) 
				:
				this.updateFlangeSketch(sketch, innerEdgeProxy, outerEdgeProxy, bendAngle, bendAlignmentType, bendRadius, sheetThickness, 
				useUnfoldLength, kFactor, unfoldLength, matchTaper, trimSideBends, legLengthType, legLength, reversed, BendReliefType, bendReliefDepth, bendReliefWidth, isV6Flange);
			
			return retVal;
			
		}

		/// <summary>
		/// Puts the flange's sketch on the bend plane recomputed from the inner edge and the bend
		/// angle. Null when that plane can't be resolved, so the caller builds a new sketch.
		/// </summary>
		public virtual DesignSketch updateFlangeSketch(DesignSketch sketch, OperationTargetProxy innerEdgeProxy, OperationTargetProxy outerEdgeProxy, com.renvonix.parametrics.server.AngleParameter bendAngle, int bendAlignmentType, com.renvonix.parametrics.server.DoubleParameter bendRadius, com.renvonix.parametrics.server.DoubleParameter sheetThickness, bool useUnfoldLength, com.renvonix.parametrics.server.DoubleParameter kFactor, com.renvonix.parametrics.server.DoubleParameter unfoldLength, bool matchTaper, bool trimSideBends, int legLengthType, com.renvonix.parametrics.server.DoubleParameter legLength, bool reversed, int BendReliefType, com.renvonix.parametrics.server.DoubleParameter bendReliefDepth, com.renvonix.parametrics.server.DoubleParameter bendReliefWidth, bool isV6Flange)
		{
			AxisAnglePlaneProducer producer = this.getAxisAnglePlaneProducer(sketch.getPlaneProducer() as AxisAnglePlaneProducer, innerEdgeProxy, bendAngle);
			com.renvonix.geometry.PlaneXYZ plane = producer.getPlane();
			if (plane == null)
			{
				return null;
			}
			sketch.setPlane(plane);
			return sketch;
		}

		public virtual bool getPreservePreV91Flanges()
		{
			// The owned design must be a part. An assembly workspace fails the cast.
			com.renvonix.design.IDesignPart designPart = (com.renvonix.design.IDesignPart) this.getWorkspace().getOwnedDesign();
			return designPart.getPreservePreV91Flanges();
		}

		public virtual void  setPreservePreV91Flanges(bool value)
		{
			com.renvonix.design.IDesignPart designPart = (com.renvonix.design.IDesignPart) this.getWorkspace().getOwnedDesign();
			designPart.setPreservePreV91Flanges(value);
		}

		public virtual bool getShowLegacyFlangeWarning()
		{
			java.lang.Boolean val = (java.lang.Boolean) this.getWorkspaceLocal().getProperty(LEGACY_FLANGE_WARNING);
			bool result;

			// An unset property means the warning is shown, so the default is true.
			if(val != null)
			  result = val.booleanValue();
			else
			  result = true;

			return result;
		}

		public virtual void  setShowLegacyFlangeWarning(bool value)
		{
			com.renvonix.engineering.server.EngineeringWorkspace workspace = this.getWorkspaceLocal();
			// The flag is stored boxed as a java.lang.Boolean, matching the cast in
			// getShowLegacyFlangeWarning.
			java.lang.Boolean ival = new java.lang.Boolean(value);	

			workspace.setProperty(LEGACY_FLANGE_WARNING, ival);
		}

		/*
		 * This is a new method based on the support of constraints on the server
		 * this method takes in the initial and final snaps that are constructed
		 * to be sent to the constraint manager for perfoming its necessary
		 * updation activity. This method depends on the start and stop observing
		 * methods of the observation context to masquerade that something has changed
		 * whereas in reality, we know what sort of change has taken place and thus
		 * send snaps of the entities before and after the change is made
		 * This method records the change itself .. calls on recordAssemblySnapshotBeforeChange
		 * and recordAssemblySnapshotAfterChange
		 */

		public virtual void  recordSnapshots(com.fenvovio.jgl.Sequence initalSnapshot, com.fenvovio.jgl.Sequence finalSnapshot)
		{
			// Both snapshots are recorded inside one recording and observing bracket, so they form
			// a single undoable change, with the before record ahead of the after record.
			this.startRecordingAndObserving();
			// Both sequences must be jgl Arrays because of the cast. The clone copies only the
			// sequence object and its elements stay shared, so replacing entries in the caller's
			// sequence later does not alter what was recorded.
			this.recordAssemblySnapshotBeforeChange((com.fenvovio.jgl.Array) initalSnapshot.MemberwiseClone());
			this.recordAssemblySnapshotAfterChange((com.fenvovio.jgl.Array) finalSnapshot.MemberwiseClone());
			// A null select note with TRANSFORM_RETAIN_SELECTION tells observers that something
			// moved while leaving the current selection as it is.
			this.getObservationContext().newSelectNote(null, com.renvonix.engineering.IEngineeringSession.TRANSFORM_RETAIN_SELECTION);
			this.stopRecordingAndObserving();

		}
		
		/*
		 * @param com.fenvovio.jgl.Sequence (constraint of session objects)
		 * This method should be called after the DesignAssembly has created the constraints
		 * and registered them with the ConstraintManager but before any further updates
		 * have happened on the design, the orginal definition of this method is intended
		 * for mating but for design session as we dont have anything like a constraint
		 * manager and sholdnt need one either, the goal of the code here is to record
		 * a change in the design session so what if its the result of mating or any operation
		 * The need for this is convinent handling by the constraint manager as it would
		 * be easier to update the database
		 */
		
		public virtual void  recordAssemblySnapshotBeforeChange(com.fenvovio.jgl.Sequence startSnapshot)
		{
			// Pair this call with recordAssemblySnapshotAfterChange inside the same recording,
			// with the before record first.
			this.recordSessionChange(new AssemblySnapshotBeforeChangeItem(this, startSnapshot));
		}

		/*
		 * @param com.fenvovio.jgl.Sequence (constraint of session objects)
		 * this method should be called before the stopRecording has been called
		 * but after the changes made by the operation have actually registered
		 * with the design session. The goal is to gather enough information to
		 * let the session know that a change has been happening
		 */
		
		public virtual void  recordAssemblySnapshotAfterChange(com.fenvovio.jgl.Sequence endSnapshot)
		{
			this.recordSessionChange(new AssemblySnapshotAfterChangeItem(this, endSnapshot));
		}
		
		/*
		 * This method captures a snapshot of all types of things we need to capture for a design session
		 * Recommended to copy the snapshot.
		 */
		
		public virtual com.fenvovio.jgl.Sequence getSnapshot()
		{
			
			com.fenvovio.jgl.Sequence AssemblyAndDropCount = new com.fenvovio.jgl.Array();
			DesignAssembly TopLevelAssembly = null;
			// For a part session the top-level assembly stays null and is passed to the snapshot
			// manager as null.
			if (this.design is DesignAssembly)
				TopLevelAssembly = (DesignAssembly)this.design;
			
			com.renvonix.constraint.server.AssemblySnapshotManager mySnapShotGenerator = new com.renvonix.constraint.server.AssemblySnapshotManager(TopLevelAssembly);
			AssemblyAndDropCount = mySnapShotGenerator.getSnapshot(this);
			
			return AssemblyAndDropCount;
		}
		
		/*
		 * @param com.fenvovio.jgl.Sequence
		 *
		 * this method retores the changes back in the design session by interpreting the passed
		 * in snapshot data. It gets called primarily from the ConstraintManager and MatingManager
		 * as a wy to undo and do changes in the model.
		 */
		
		public virtual void  restoreSnapshot(com.fenvovio.jgl.Sequence snapshot)
		{
			DesignAssembly topLevelAssembly = null;
			DesignMember activeMember = null;
			if (this.design is DesignAssembly)
				topLevelAssembly = (DesignAssembly)this.design;
			// A part session has no assembly snapshot to restore.
			else
				return;
			
			// The restore runs inside observation, so the changes it makes are summarised and
			// reported when observation stops.
			this.getObservationContext().startObserving();

			com.renvonix.constraint.server.AssemblySnapshotManager mySnapShotGenerator = new com.renvonix.constraint.server.AssemblySnapshotManager(topLevelAssembly);

			//restoreSnapshot requires both DesignSession and DesignAssembly
			mySnapShotGenerator.restoreSnapshot(this, topLevelAssembly, snapshot);
			
			// This requires an assembly design with at least one member. The first member becomes
			// the subject of the transform select note.
			activeMember = (DesignMember)topLevelAssembly.getAllMembers().front();
			
			this.getObservationContext().newSelectNote(activeMember, com.renvonix.engineering.IEngineeringSession.TRANSFORM);
			this.getObservationContext().stopObserving();
		}
		
		public virtual void  removeDCMAlignSpecification(com.renvonix.design.IMating mating)
		{
			DesignSession wsThis = this;
			if (mating != null)
			{
				Mating matingImpl = (Mating) this.orb.narrow(mating);
				IDesignAssemblyOperation op = mating.getOperation();
				// Only mate operations are changed. Other assembly operations pass through
				// untouched.
				if (op is IDesignMateOperation)
				{
					DesignMateOperation matingOp = (DesignMateOperation) op;
					// A mating that is already non-specified is left alone, so repeated calls do
					// nothing.
					if (!matingOp.getNonSpecified())
					{
						this.getObservationContext().startObserving();
						// The order matters: the mating is removed, the flag is set, and then the
						// mating is reapplied so that the reapply uses the non-specified
						// alignment. Constraints are then re-evaluated.
						matingImpl.unApply();
						matingOp.setNonspecified(true);
						matingImpl.apply(false);
						wsThis.evaluateConstraints(null);
						this.getObservationContext().newModifyNote(mating, this.design);
						this.getObservationContext().stopObserving();
					}
				}
				
			}
		}
		
		private com.renvonix.topology.IEdge getSMOpposingLayerEdge(com.renvonix.topology.IEdge layerEdge)
		{
			double thickness =
                this.getSheetMetalAnchor().getThickness().getDoubleValue();
			com.renvonix.topology.IFace smFaceOfLayerEdge = this.getNonLayerFace(layerEdge);
			if(smFaceOfLayerEdge == null)
				return null;
			com.renvonix.topology.IFace thisLayerFace = this.getLayerFace(layerEdge);
			int []myID = new int[1];
			int []myMasterID = new int[1];
			bool yes = thisLayerFace.getSheetMetalIDs(myID,myMasterID);
			
			com.fenvovio.jgl.Sequence edges = smFaceOfLayerEdge.getEdges();
			for(com.fenvovio.jgl.ForwardIterator f = edges.start(); !f.atEnd(); )
			{
				com.renvonix.topology.IEdge nextEdge = (com.renvonix.topology.IEdge) f.nextElement();
				//don't want the same edge or non-layer edges
				// do not want non-stright edges on the base face, so that it's parallel to layer edge
				if(nextEdge.isLayerEdge() && !this.isSameEdge(layerEdge, nextEdge) &&
					nextEdge.isStraight() && layerEdge.isStraight())
				{
					//edge is a layer edge
					com.renvonix.topology.IFace nextLayerFace = this.getLayerFace(nextEdge);
					int []nextID = new int[1];
					int []nextMasterID = new int[1];
					
					yes = nextLayerFace.getSheetMetalIDs(nextID,nextMasterID);
				
					//if a layer edge and has the same sheetmetal id as this face

					if(myID[0] == nextMasterID[0] && myMasterID[0] == nextID[0])
					{
						//ok this is another face created for a flange
						double e1 = layerEdge.getPerimeter();
						double e2 = nextEdge.getPerimeter();
						//checking to see if both edges have the same length
						if(java.lang.Math.abs(e1 - e2) <= 1e-06)
							return nextEdge;
					}
				}
			}
			return null;
		}
		
		/*This method gets the face belonging to the LayerEdge which is a SheetMetal Face
		* This method returns null if that is not true.
		* @PRECONDITION --> The edge should belong to a flange otherwise there should be no SheetMetal
		* face linked with it, which this method returns null if that is the case*/
		private com.renvonix.topology.IFace getLayerFace(com.renvonix.topology.IEdge edge)
		{
			for(com.fenvovio.jgl.ForwardIterator f = edge.getFaces().start();
				!f.atEnd();)
			{
				com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)f.nextElement();
				// This returns the first layer face. Null means the edge bounds no layer face.
				if(face.isLayerFace())
						return face;
			}
			return null;
		}

		/*This method gets the non-layer face bounded by a layer edge
		* It can be the culinder i.e. bend or the flat face i.e. the base 
		*/
		private com.renvonix.topology.IFace getNonLayerFace(com.renvonix.topology.IEdge edge)
		{
			for(com.fenvovio.jgl.ForwardIterator f = edge.getFaces().start();
				!f.atEnd();)
			{
				com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)f.nextElement();
				// This returns the first non-layer face, which can be a bend cylinder or a flat
				// base face.
				if(!face.isLayerFace())
						return face;
			}
			return null;
		}

		/*
		 * This method goes through the tree, adds every child design session to the list
		 * and loads the full workspaces of the light parts.
		 * This is required since child workspaces are light by default.
		 * The method printDependencyTree() prints out the tree for reference.
		 */
		private void  loadFullWorkspaces(com.fenvovio.jgl.Sequence sessionsList)
		{
			com.fenvovio.jgl.Sequence childSessions = this.getChildSessions();
			for (com.fenvovio.jgl.ForwardIterator citer = childSessions.start(); !citer.atEnd(); citer.advance())
			{
				EngineeringSession nextSession = (EngineeringSession) citer.get();
				if (nextSession is IDesignSession)
				{
					DesignSession nextDesignSession = (DesignSession) nextSession;
					// Sessions are added depth first in pre-order, with each child added before
					// its own descendants.
					sessionsList.add(nextDesignSession);
					Design design = nextDesignSession.getWorkspaceLocal().getOwnedDesignLocal();
					if (design is DesignPart)
					{
						try
						{
							// Only light parts are loaded. Parts that are already full are
							// skipped, but the recursion still descends into them.
							if (design is com.renvonix.design.light.LightPartWorkspace.LightPart)
							{
								nextDesignSession.loadFullWorkspaceInternal();
							}
						}
						catch (System.Exception e)
						{
							java.lang.Throwable e1;
							e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							handleException(e1);
							// After a load failure is handled, the remaining siblings at this
							// level are skipped, and so is the recursion below the failing
							// session.
							break;
						}
					}
					nextDesignSession.loadFullWorkspaces(sessionsList);
				}
			}
		}
		
		//internal method to create the dependency tree
		private void  createDependencyTree()
		{
			
			// A level of 0 is promoted to 1. Levels already set are left as they are.
			if (getDependencyTreeLevel() == 0)
			{
				// This is because the root session has a level of 0
				// We start marking the sessions starting with 1 and so on
				setDependencyTreeLevel(1);
			}
			//first we're going to do this for the immediate child workspaces
			//then recursively the same for all the childworkspaces
			com.fenvovio.jgl.Sequence childSessions = this.getChildSessions();
			for (com.fenvovio.jgl.ForwardIterator citer = childSessions.start(); !citer.atEnd(); citer.advance())
			{
				EngineeringSession nextSession = (EngineeringSession) citer.get();
				if (nextSession is IDesignSession)
				{
					DesignSession nextDesignSession = (DesignSession) nextSession;
					//we then recursively call each of the children's createDependencyTree
					nextDesignSession.createDependencyTree();
				}
			}
			//notification of the structure is not required for the root session
			//add notifications to the root session that it is requested to create a new dependencytree
			//this way, the root entity, The ObservationContext will notice the add
			if (this.getRootSession() != this)
			{
				getObservationContext().newAddNote(null, null, IDesignSession.CREATEDEPENDENCYTREE);
			}
		}
		
		private void  printDependencyTree(System.String tabString)
		{

			java.lang.System.@out.println(tabString + this.getName() + " [" + getDependencyTreeLevel() + "]");


			//then we're going to do this for the immediate child workspaces
			com.fenvovio.jgl.Sequence childSessions = this.getChildSessions();
			for (com.fenvovio.jgl.ForwardIterator citer = childSessions.start(); !citer.atEnd(); citer.advance())
			{
				EngineeringSession nextSession = (EngineeringSession) citer.get();
				if (nextSession is IDesignSession)
				{
					DesignSession nextDesignSession = (DesignSession) nextSession;
					//we then recursively call each of the children's printDependencyTree
					nextDesignSession.printDependencyTree(tabString + "\t");
				}
			}
		}
		
		/*Adds a session whose design needs to be regenerated.*/
		
		private void  addToOutOfDateSet(DesignSession session)
		{			
			// The pending set is drained by updatePendingSessions. A session added while the set
			// is being processed is picked up in a later pass.
			this.sessionsToUpdate.add(session);
		}

		private bool updatePendingSessions()
		{
		    
			// The return value is false only when nothing was pending.
			if (this.sessionsToUpdate.isEmpty())
			{
				return false;
			}
			while (!this.sessionsToUpdate.isEmpty())
			{
			
				// The pending set is copied and then cleared before any session regenerates.
				// Regeneration can add sessions to the set, and those additions are handled in the
				// next pass of the while loop rather than disturbing the current iteration.
				com.fenvovio.jgl.Sequence vector = new com.fenvovio.jgl.Array();
				for (com.fenvovio.jgl.InputIterator sessionsIterator = this.sessionsToUpdate.start(); !sessionsIterator.atEnd(); sessionsIterator.advance())
				{
					vector.add(sessionsIterator.@get());
				}
				this.sessionsToUpdate.clear();
				for (com.fenvovio.jgl.ForwardIterator iter = vector.start(); !iter.atEnd(); )
				{
					
					DesignSession tempSession = (DesignSession) iter.nextElement();
					tempSession.getObservationContext().startObserving();
					
					// A part is forced to fully regenerate before it regenerates, while an
					// assembly only regenerates. Each session regenerates inside its own
					// observation bracket.
					bool tempIsAssembly = tempSession.design is DesignAssembly;
					if (!tempIsAssembly)
					{
						tempSession.design.forceRegeneration();
					}
					tempSession.design.regenerate(tempSession);
					tempSession.getObservationContext().stopObserving();
				}
			}
			return true;
		}
		
		private class DesignSketchSessionAlreadyExists : com.renvonix.executive.locale.LRuntimeException
		{
			public DesignSketchSessionAlreadyExists():base("Design sketch session already exists", false)
			{
			}
		}
	}
}
