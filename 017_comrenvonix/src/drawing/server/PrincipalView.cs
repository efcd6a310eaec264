/*
 * A top-level drawing view. It has no reference view and acts as its own root, and its view
 * transform starts as the identity. It caches the face-operation pairs for tapped holes and for
 * holes, building each on first request and clearing both on update and on terminate. Updating
 * projection data first gathers the design's non-degenerate dimensions that have GUIDs, from the
 * design and from eligible sketches, and stores them as a dimension pool on the owning drawing. It
 * then hands over to the base update. The view's active configuration is switched for the duration
 * and restored afterwards, even on failure. Exceptions are logged and swallowed.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using Boolean = System.Boolean;
using Exception = System.Exception;
using Guid = com.renvonix.utils.Guid;
using String = System.String;

namespace com.renvonix.drawing.server
{
	[JavaInterfaces("1;com/renvonix/drawing/IPrincipalView;")]
	public sealed class PrincipalView : PrimaryView, IPrincipalView
	{
		[NonSerialized(), JavaFlags(130)]
		private FaceOperationAssociator tappedHoleFaceOperationPairs;

		[NonSerialized(), JavaFlags(130)]
		private FaceOperationAssociator holeMajorFaceOperationPairs;

		private bool isFrontView;

		private TransformXYZ viewTransform;

		public PrincipalView(DrawingSheet sheet, DetailingOptions detailingOptions, RepositoryVersionReference version, int activeConfigurationID,
			IPlaneProducerXYZ viewPlane, PointUV viewOrigin, double scaleNumerator,
			double scaleDenominator, String name, bool showHiddenLines, bool showTangentEdges,
			bool showWithPerspective, bool showViewTitle, bool showExploded,
			bool showAsFlatPattern, bool showScale) : base(sheet, detailingOptions, viewOrigin, version, activeConfigurationID, scaleNumerator, scaleDenominator, name, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, showScale, viewPlane)
		{
			// A new view is not the front view and has no view rotation until setViewTransform is
			// called.
			this.isFrontView = false;
			this.viewTransform = TransformXYZ.IDENTITY_TRANSFORM;
		}

		public bool getIsFrontView()
		{
			return isFrontView;
		}

		public override DrawingView getReferenceViewLocal()
		{
			return null;
		}

		/// <summary>
		/// With no reference view, this view is its own root.
		/// </summary>
		public override DrawingView getRootReferenceViewLocal()
		{
			return this;
		}

		public override TransformXYZ getViewTransform()
		{
			return viewTransform;
		}

		public override bool mayHaveSectionedFaces()
		{
			return false;
		}

		public void setIsFrontView(bool isFrontView)
		{
			this.isFrontView = isFrontView;
		}

		public void setViewTransform(TransformXYZ viewTransform)
		{
			this.viewTransform = viewTransform;
		}

		public override void terminate()
		{
			// The cached pairs are dropped before the base terminate runs.
			tappedHoleFaceOperationPairs = null;
			holeMajorFaceOperationPairs = null;
			base.terminate();
		}

		public override DimensionUV transformProjectedDimension(PlaneXYZ viewPlane, PlaneXYZ dimensionPlane,
			Object driver, DimensionUV oldDimension)
		{
			UnitOptions unitOptions = getWorkspace().getUnitOptions();
			// Composes the dimension plane's transform with the inverse of the view plane's
			// transform, so the dimension is re-expressed relative to the view plane.
			TransformXYZ dimensionToViewTransform = dimensionPlane.asTransform().multiply(viewPlane.asTransform().invert());
			// Only the in-plane terms m00, m01, m10, m11 and the translation terms m30, m31 are
			// carried into the 2D transform; every z component is dropped.
			DimensionUV newDimension = oldDimension.copyTransform(new TransformUV(dimensionToViewTransform.m00,
				dimensionToViewTransform.m01, dimensionToViewTransform.m10, dimensionToViewTransform.m11,
				dimensionToViewTransform.m30, dimensionToViewTransform.m31), getWorkspace().getDefaultDimStyle(), getWorkspace().getUnitOptions());
			newDimension.setDriver(driver, true);

			return newDimension;
		}

		[JavaFlags(4)]
		public override FaceOperationAssociator getTappedHoleFaceOperationPairs()
		{
			// Built once and reused until an update or terminate clears it; getDesign() must
			// return a concrete Design for the cast to succeed.
			if (tappedHoleFaceOperationPairs == null)
			{
				tappedHoleFaceOperationPairs = ((Design)getDesign()).getFaceOperationPairs(java.lang.Class.FromType(typeof(ITappedOperation)), new Integer(getActiveConfigurationID()));
			}
			return tappedHoleFaceOperationPairs;
		}

		[JavaFlags(4)]
		public override FaceOperationAssociator getHoleMajorFaceOperationPairs()
		{
			if (holeMajorFaceOperationPairs == null)
			{
				holeMajorFaceOperationPairs = ((Design)getDesign()).getFaceOperationPairs(java.lang.Class.FromType(typeof(IHoleOperation)), new Integer(getActiveConfigurationID()));
			}
			return holeMajorFaceOperationPairs;
		}

		[JavaFlags(4)]
		public override void setupDesignModelUnits()
		{
			IDesign design = getDesign();
			// With no design the units stay at 0, so PrimaryView will call this again on the next
			// request.
			if (design != null)
			{
				base.setDesignModelUnits(design.getOwner().getDefaultUnits());
			}
		}

		[JavaFlags(20)]
		public sealed override void updateDesignProjectionData(bool reProjectDesignDimensions,
			bool resetPreviousDesignProjectionData, bool createCenterMarks, bool createCenterLines,
			bool createBendCenters, bool createHoleCallouts, bool createExternalThreadCallouts,
			bool createCosmeticThreads, bool createExplodedViewAuxData, bool projectDesignDimensions,
			bool showHiddenLines, bool showTangentEdges, bool projectView)
		{
			// The shorter overload always updates block definition extents and passes no busy-body
			// context.
			updateDesignProjectionData(reProjectDesignDimensions, resetPreviousDesignProjectionData,
				true, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts,
				createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData,
				projectDesignDimensions, showHiddenLines, showTangentEdges, projectView, null);
		}

		[JavaFlags(20)]
		public sealed override void updateDesignProjectionData(bool reProjectDesignDimensions,
			bool resetPreviousDesignProjectionData, bool updateBlockDefinitionExtents,
			bool createCenterMarks, bool createCenterLines, bool createBendCenters,
			bool createHoleCallouts, bool createExternalThreadCallouts, bool createCosmeticThreads,
			bool createExplodedViewAuxData, bool projectDesignDimensions, bool showHiddenLines,
			bool showTangentEdges, bool projectView, IBusyBodyContextObject busyBodyContextObject)
		{
			// Clearing the caches here forces the face-operation pairs to be rebuilt against the
			// updated design.
			tappedHoleFaceOperationPairs = null;
			holeMajorFaceOperationPairs = null;
			com.fenvovio.jgl.HashMap drimensions = new com.fenvovio.jgl.HashMap(new com.fenvovio.jgl.predicates.EqualTo(), 3, 0.75f);
			IDesign design = loadDesignConditionally();
			// The previous configuration returned here is put back in the finally block whatever
			// path is taken.
			Integer preservedViewConfiguration = setViewActiveConfiguration(new Integer(getActiveConfigurationID()));
			try
			{
				if (design != null)
				{
					setupDesignModelUnits();
					// A light part is replaced by loading the full workspace and fetching the
					// design again, so the dimension walk below sees the full design.
					if (design is com.renvonix.design.light.LightPartWorkspace.LightPart)
					{
						IDesignSession serverSession = getWorkspace().getDesignSessionForVersion(getDesignVersion(), false, false);
                        serverSession.loadFullWorkspace();
						design = getDesign();
					}
					com.fenvovio.jgl.ForwardIterator dimEnum = design.getDimensions().start();
					while (!dimEnum.atEnd())
					{
						IDesignDimension dim = (IDesignDimension)dimEnum.nextElement();
						// Degenerate dimensions and dimensions without a GUID are left out of the
						// pool.
						if (!dim.getDimension().isDegenerate())
						{
							Guid guid = dim.getGuid();
							if (guid != null)
							{
								drimensions.@add(guid, new DrawingDimensionAdapter(dim));
							}
						}
					}
					com.fenvovio.jgl.ForwardIterator sketchEnum = design.getSketches().start();
					while (!sketchEnum.atEnd())
					{
						IDesignSketch sketch = (IDesignSketch)sketchEnum.nextElement();
						IDesignState state = sketch.getOperation().getState();
						// Sketches whose operation state defines a sketch, or is suppressed,
						// contribute no dimensions.
						if (!state.definesSketch() && !state.isSuppressed())
						{
							com.fenvovio.jgl.ForwardIterator sktDimEnum = sketch.getDimensions().start();
							while (!sktDimEnum.atEnd())
							{
								IDesignDimension dim = (IDesignDimension)sktDimEnum.nextElement();
								Guid guid = dim.getGuid();
								if (guid != null && !dim.getDimension().isDegenerate())
								{
									drimensions.@add(guid, new DrawingDimensionAdapter(dim));
								}
							}
						}
					}
					// The pool is keyed by the design's repository item and the active
					// configuration, and it is stored even when it holds no dimensions.
					getWorkspace().getOwnedDrawingLocal().setDimensionPool(getDesignVersion().getRepositoryItemReference(), getActiveConfigurationID(), drimensions);
				}
				// The base update runs even when no design could be loaded; only pool building
				// depends on the design.
				base.updateDesignProjectionData(reProjectDesignDimensions, resetPreviousDesignProjectionData,
					updateBlockDefinitionExtents, createCenterMarks, createCenterLines, createBendCenters,
					createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads,
					createExplodedViewAuxData, projectDesignDimensions, showHiddenLines, showTangentEdges, projectView,
					busyBodyContextObject);
				return;
			}
			catch (Exception e)
			{
				java.lang.System.@out.println("Exception in PrincipalView.updateDesignProjectionData() .... ");
				java.lang.System.@out.println("     exception.getMessage () = " + e.Message);
				ApplicationContext.logException(e);
				return;
			}
			finally
			{
				setViewActiveConfiguration(preservedViewConfiguration);
			}
		}
	}
}
