/*
 * Drives insertion of an auxiliary drawing view. As the pointer moves, each rollover object yields
 * a candidate source view and a defining line. A click is accepted only over a straight sketch
 * line in the active view, or over a projected edge whose adjacent planar face is seen edge-on.
 * The two fields carry state between calls: updatePotentialDefiningSourceView sets the source
 * view, setRolloverObject stores the line from findDefiningFigure, and createViews reads both to
 * insert the view. The first prompt asks for the defining figure and the second for the final
 * location.
 */
using System;

namespace com.renvonix.drawing.app
{
	using StandardBrowser = com.renvonix.ui.StandardBrowser;
	using BlockListener = com.renvonix.engineering.app.BlockListener;
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	using DetailingOptions = com.renvonix.engineering.DetailingOptions;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	using IEngineeringSessionReplicated = com.renvonix.engineering.IEngineeringSessionReplicated;
	using IDrawingSessionReplicated = com.renvonix.drawing.IDrawingSessionReplicated;
	using ViewEdgeInstance = com.renvonix.drawing.client.ViewEdgeInstance;
	using ViewMatingInstance = com.renvonix.drawing.client.ViewMatingInstance;
	using LString = com.renvonix.executive.locale.LString;
	using LineUV = com.renvonix.geometry.LineUV;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using VectorUV = com.renvonix.geometry.VectorUV;
	using VectorXYZ = com.renvonix.geometry.VectorXYZ;
	using BusyBodyManager = com.renvonix.utils.BusyBodyManager;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using Guid = com.renvonix.utils.Guid;
	using IDesign = com.renvonix.design.IDesign;
	using IDesignAssembly = com.renvonix.design.IDesignAssembly;
	using IDesignMember = com.renvonix.design.IDesignMember;
	using IMember = com.renvonix.design.IMember;
	using PointUV = com.renvonix.geometry.PointUV;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using Array = com.fenvovio.jgl.Array;
	using Pair = com.fenvovio.jgl.Pair;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using Cursor = com.ms.wfc.ui.Cursor;
	using Control = com.ms.wfc.ui.Control;
	using IDraftingComponent = com.renvonix.drawing.IDraftingComponent;
	using IDrawingSession = com.renvonix.drawing.IDrawingSession;
	using IDrawingView = com.renvonix.drawing.IDrawingView;
	using ISheetInhabitant = com.renvonix.drawing.ISheetInhabitant;
	using IEdge = com.renvonix.topology.IEdge;
	using IFace = com.renvonix.topology.IFace;
	using IFaceSource = com.renvonix.topology.IFaceSource;
	using IGeometrySource = com.renvonix.topology.IGeometrySource;
	using IProjectedObject = com.renvonix.drawing.IProjectedObject;
	using IProjectedSegment = com.renvonix.drawing.IProjectedSegment;
	using Math = java.lang.Math;
	
	public sealed class AuxiliaryViewPlugin : ViewInsertionPlugin
	{
		/// <summary>
		/// Source view of the latest recognised rollover. It is assigned only when the rollover is
		/// a projected segment, block primitive or view edge, so any other object leaves the
		/// previous view in place.
		/// </summary>
		private IDrawingView potentialDefiningSourceView;
		
		/// <summary>
		/// Line stored by the latest setRolloverObject call; null when that rollover gave no usable
		/// line.
		/// </summary>
		private LineUV potentialDefiningFigure;

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_AuxiliaryViewPlugin");
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override Sequence createViews()
		{
			IDrawingSession session = getDrawingContext().getSession();
			DetailingOptions defaultDetailingOptions = getDrawingContext().getDetailingOptions();
            // Edits are recorded and observed only until stopRecordingAndObserving, so insertion
            // and centring are grouped between the two calls.
            session.startRecordingAndObserving();
			bool hideOriginalView = false;
			bool useHiddenWhenProjected = potentialDefiningSourceView.getIsProjected();
			// The new view is built from the stored source view and defining line, with most
			// annotation options copied from the default detailing options; getNewIndexedName
			// makes the localized view name unique.
			IDrawingView newAuxilliaryView = session.insertAuxilliaryViewOnSheet(getDrawingContext().getActiveDrawingSheet(), potentialDefiningSourceView, potentialDefiningFigure, defaultDetailingOptions.useThirdAngleProjection, hideOriginalView, true, defaultDetailingOptions.autoCreateCenterMarks, defaultDetailingOptions.autoCreateCenterLines, defaultDetailingOptions.autoCreateBendCenters, defaultDetailingOptions.autoCreateHoleCallouts, defaultDetailingOptions.autoCreateExternalThreadCallouts, defaultDetailingOptions.autoCreateCosmeticThreads, false, defaultDetailingOptions.autoProjectDesignDimensions, false, true, potentialDefiningSourceView.getIsProjected(), getNewIndexedName(LString.getLocalizedString("DLG_ViewCommandMap_709")), false);
            // Centring happens after insertion, so the view's own extents decide where it lands
            // around the placement start point.
            session.centerDrawingViewOnPoint(newAuxilliaryView, getViewPlacementStartPoint());
            session.stopRecordingAndObserving();
			Sequence returnSequence = new Array();
			returnSequence.add(newAuxilliaryView);
			return returnSequence;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getSelectionFilter()
		{
			return 27264;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initHints()
		{
			base.initHints();
			// Starts in the figure-picking step; the hint for the location step is registered now
			// so it is ready when the mode advances.
			setCurrentInterestAreaAndStartMode(ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE);
			BlockListener draftingListener = getListener();
			draftingListener.addHintString(ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE, LString.getLocalizedString("DLG_AuxiliaryViewPlugin_761"));
			draftingListener.addHintString(ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION, LString.getLocalizedString("DLG_AuxiliaryViewPlugin_762"));
			draftingListener.updateHint(getCurrentInterestArea());
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isClickingOnRightObject(object rolloverObject)
		{
			IDrawingView targetView = getDraftingContext().getActiveView();
			if (targetView != null)
			{
				// Refreshes the candidate source view before any test, so the later checks and
				// findDefiningFigure see the view of this rollover.
				updatePotentialDefiningSourceView(rolloverObject);
				if (this.potentialDefiningSourceView != null)
				{
					if (!(rolloverObject is IProjectedSegment) && !(rolloverObject is ViewEdgeInstance))
					{
						// A block primitive qualifies only when its figure is a straight LineUV
						// and it is one of the active view's display primitives.
						if (rolloverObject is IBlockPrimitive && ((IBlockPrimitive) rolloverObject).getFigure() is LineUV && isOverSourceView(rolloverObject))
						{
							return true;
						}
						return false;
					}
					IEdge projectedEdge = null;
					if (rolloverObject is IProjectedSegment)
					{
						IProjectedSegment projectedSegment = (IProjectedSegment) rolloverObject;
						// The bodies are loaded before the projected edge is read, and a failed
						// load rejects the object.
						if (!loadBodyForProjectedSegment(projectedSegment))
						{
							return false;
						}
						projectedEdge = projectedSegment.getProjectedEdge().getEdge();
					}
					else if (rolloverObject is ViewEdgeInstance)
					{
						projectedEdge = ((ViewEdgeInstance) rolloverObject).getEdge();
					}
					if (projectedEdge != null)
					{
						Sequence faces = projectedEdge.getFaces();
						for (ForwardIterator facesIterator = faces.start(); !facesIterator.atEnd(); )
						{
							IFace projectedFace = (IFace) facesIterator.nextElement();
							// Accepts when any adjacent planar face is perpendicular to the view
							// plane, that is, seen edge-on. A face normal (1,0,0) against a view
							// normal (0,0,1) gives a dot product of 0 and passes; a normal
							// (0.6,0,0.8) gives 0.8 and fails. Faces without a normal plane are
							// skipped.
							if (projectedFace.hasNormalPlane() && Math.abs(projectedFace.getPlane().normal.dotProduct(this.potentialDefiningSourceView.getPlane().normal)) < 1.0E-06)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		private bool isOverSourceView(object rolloverObject)
		{
			IDrawingView view = getDraftingContext().getActiveView();
			// Checks the active view's display primitives, not those of the candidate source view.
			return view.getBlockDefinition().getDisplayPrimitives().contains(rolloverObject);
		}

		/// <summary>
		/// Returns the line that sets the auxiliary direction, or null. A sketch line is returned
		/// as drawn or reversed; an edge gives a line built from its first adjacent planar face
		/// seen edge-on.
		/// </summary>
		private LineUV findDefiningFigure(object rolloverObject)
		{
			updatePotentialDefiningSourceView(rolloverObject);
			if (this.potentialDefiningSourceView != null)
			{
				if (rolloverObject is IBlockPrimitive)
				{
					LineUV figure = (LineUV) ((IBlockPrimitive) rolloverObject).getFigure();
					TransformUV scaleTransform = TransformUV.newScale(((IDraftingComponent) (IDrawingView) this.potentialDefiningSourceView).getDesignUnitAdjustedScale());
					TransformUV translationTransform = TransformUV.newTranslation(((ISheetInhabitant) (IDrawingView) this.potentialDefiningSourceView).getProjectedWorldOrigin());
					// Design-to-sheet is the scale followed by the translation. Inverting it maps
					// the centre of the source view's edge extents from sheet space into the
					// line's space, so the two can be compared.
					TransformUV designToSheetTransform = scaleTransform.multiply(translationTransform);
					PointUV startingPoint = designToSheetTransform.invert().transform(this.potentialDefiningSourceView.getEdgeExtents().getCenter());
					// pickVector runs from that centre to its foot on the line.
					VectorUV pickVector = new VectorUV(startingPoint, figure.getProjection(startingPoint));
					// The cross product of the line direction with pickVector points to +Z or -Z
					// depending on the side of the line the centre lies on. For a line
					// (0,0)→(10,0) and a centre (5,5), the foot is (5,0) and the pick vector is
					// (0,-5). The z part is 10·(-5) − 0·0 = -50, so the result is -Z and the line
					// is reversed to (10,0)→(0,0). A centre at (5,-5) gives +Z and keeps the line.
					VectorXYZ finalDirection = figure.asVector().crossProduct(pickVector).normalize();
					if (finalDirection.Equals(VectorXYZ.UNIT_NORMAL_Z.reverse()))
					{
						return new LineUV(figure.getEnd(), figure.getStart());
					}
					else
					{
						return figure;
					}
				}
				else
				{
					// Any other object yields no line.
					if (!(rolloverObject is IProjectedSegment) && !(rolloverObject is ViewEdgeInstance))
					{
						return null;
					}
					
					IEdge edge = null;
					Guid memberGuid = null;
					// A projected segment names its member directly. A view edge supplies it
					// through its part, leaving memberGuid null when the part has no member.
					if (rolloverObject is IProjectedSegment)
					{
						IProjectedSegment projectedSegment = (IProjectedSegment) rolloverObject;
						edge = projectedSegment.getProjectedEdge().getEdge();
						memberGuid = projectedSegment.getMemberGuid();
					}
					else if (rolloverObject is ViewEdgeInstance)
					{
						edge = ((ViewEdgeInstance) rolloverObject).getEdge();
						IDesignMember member = ((ViewEdgeInstance) rolloverObject).getPart().getMember();
						if (member != null)
						{
							memberGuid = member.getGuid();
						}
					}
					
					if (edge != null)
					{
						Sequence faces = edge.getFaces();
						for (ForwardIterator facesIterator = faces.start(); !facesIterator.atEnd(); )
						{
							com.renvonix.topology.IFace projectedFace = (com.renvonix.topology.IFace) facesIterator.nextElement();
							if (projectedFace.hasNormalPlane())
							{
								PointXYZ faceOrigin = projectedFace.getPlane().origin;
								VectorXYZ faceNormal = projectedFace.getPlane().normal;
								VectorXYZ pickNormal = this.potentialDefiningSourceView.getPlane().normal;
								IDesign design = this.potentialDefiningSourceView.getDesign();
                                // In an assembly, the face origin, face normal and view normal are
                                // all moved by the matched member's projected transform, so the
                                // test and mapping below work in one frame. Outside an assembly,
                                // or without a guid, they are used untransformed.
                                if(design is IDesignAssembly && memberGuid != null)
								{
									for(ForwardIterator allMembersIterator = ((IDesignAssembly) design).getAllMembers().start(); allMembersIterator.hasMoreElements();)
									{
										IDesignMember assemblyMember = (IDesignMember) allMembersIterator.nextElement();
										if(memberGuid.Equals(assemblyMember.getGuid()))
										{
											TransformXYZ projectedMemberTransform = this.potentialDefiningSourceView.getProjectedMemberTransform(assemblyMember);
											faceOrigin = projectedMemberTransform.transform(faceOrigin);
											faceNormal = projectedMemberTransform.transform(faceNormal);
											pickNormal = projectedMemberTransform.transform(pickNormal);
											break;
										}
									}
								}
								// Same edge-on test as isClickingOnRightObject; the first face
								// that passes decides the result.
								if(Math.abs(faceNormal.dotProduct(pickNormal)) < 1e-06)
								{
									// The face origin and the tip of its unit normal are mapped
									// into view UV, and the tip is turned 270 degrees about the
									// origin. The returned line therefore starts at the face
									// origin and runs at right angles to the normal's image, along
									// the face's trace in the view.
									PointUV viewFaceOrigin = this.potentialDefiningSourceView.getPlane().mapXYZtoUV(faceOrigin);
									PointUV viewFaceUEdge = this.potentialDefiningSourceView.getPlane().mapXYZtoUV(faceOrigin.add(faceNormal.asPoint()));
									PointUV viewFaceVEdge = TransformUV.newRotationAboutPoint(AngleUV.fromDegrees(270.0), viewFaceOrigin).transform(viewFaceUEdge);
									return new LineUV(viewFaceOrigin, viewFaceVEdge);
								}
							}
						}
					}
				}
			}
			return null;
		}

		private bool loadBodyForProjectedSegment(IProjectedSegment projectedSegment)
		{
			// Loads the bodies of the segment's member in the candidate source view, showing a
			// wait cursor and a one-step busy progress with a loading message. It puts the
			// previous cursor back afterwards and returns the load result.
			bool bodyLoaded = false;
			StandardBrowser browser = getListener().getEditor().getStandardBrowser();
			// Save VJ++ cursor and get busy context.
			Cursor oldCursor = browser.getCursor();
			IBusyBodyContextObject cursorBusyContext = browser.getBusyBodyContextObject();
			// Change the cursor to wait and set the busyBody context for the StandardBrowser Status bar.
			browser.setCursor(Cursor.WAIT);
			// Start the Busy Object
			BusyBodyManager.start(cursorBusyContext, 1L);
			BusyBodyManager.setProgressText(cursorBusyContext, LString.getLocalizedString("LOADING_BODIES"));
			bodyLoaded = getDrawingContext().getSession().loadBodiesForView(this.potentialDefiningSourceView, projectedSegment.getMemberGuid(), false, false);
			// Consume the last update, then stop the busyBody.
			BusyBodyManager.consume(cursorBusyContext);
			BusyBodyManager.stop(cursorBusyContext);
			// Replace the cursor.
			browser.setCursor(oldCursor);
			return bodyLoaded;
		}

		private void updatePotentialDefiningSourceView(object rolloverObject)
		{
			// Projected segments and view edges report their own view, while a block primitive is
			// taken to lie in the active view.
			if (rolloverObject is IProjectedSegment)
			{
				this.potentialDefiningSourceView = ((IProjectedSegment)rolloverObject).getDrawingView();
			}
			if (rolloverObject is IBlockPrimitive)
			{
				this.potentialDefiningSourceView = getDraftingContext().getActiveView();
			}
			if (rolloverObject is ViewEdgeInstance)
			{
				this.potentialDefiningSourceView = ((ViewEdgeInstance)rolloverObject).getOwner().getView();
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isFirstMove()
		{
			// Reports false on every call; this plugin keeps no first-move state.
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  setRolloverObject(object rolloverObject)
		{
			// Stores the line, possibly null, that createViews will use; findDefiningFigure also
			// refreshes the candidate source view on the way.
			this.potentialDefiningFigure = findDefiningFigure(rolloverObject);
		}
	}
}
