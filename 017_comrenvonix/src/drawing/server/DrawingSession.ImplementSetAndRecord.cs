/*
 * Server-side drawing-session routines that carry out view removal, table edits, view display
 * toggles and setting changes, and that record undoable session changes. Most implement* methods
 * change a sheet object directly and then post a modify or remove note to the observation context.
 * The visibility setters and the record* methods instead wrap the work in a change object handed
 * to recordSessionChange. View removal is recursive: annotations, then dependent views, then the
 * view itself, with every restorer bundled into one ViewRestorer. The init* helpers fill
 * caller-supplied maps keyed by view constants for laying out standard views, and
 * loadDesignsInternal and reprojectViews queue or run view updates.
 */
using System;

using com.renvonix;
using com.renvonix.BOM;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.repository;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.drawing.server;


using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession : EngineeringSession, IDrawingSession, IDrawingSessionReplicatedInternal, IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Restores the given primitives first. Then, for each holder on the reference view whose
		/// annotation equals this section's view-definition annotation, it removes that holder and
		/// collects the restorer. implementRemoveView then appends its own restorers to the same
		/// array, so one ViewRestorer can undo both.
		/// </summary>
		private Restorer implementRemoveSectionView(SectionView view, Sequence primitives, Restorer primitiveRestorer)
		{
			Array inRestorers = new Array();
			if (primitiveRestorer != null)
				primitiveRestorer.restore();
			Annotation viewDefinitionAnnotation = view.getViewDefinitionAnnotation();
			// The loop advances only through nextElement in its body, so each holder of the
			// reference view is read exactly once.
			for (ForwardIterator holderIter = view.getReferenceView().getAnnotationHolders().start(); !holderIter.atEnd(); )
			{
				AnnotationHolder ah = (AnnotationHolder)holderIter.nextElement();
				Annotation a = ah.getAnnotation();
				// Only matching annotations are removed; every other annotation on the reference
				// view stays.
				if (a.Equals(viewDefinitionAnnotation))
				{
					inRestorers.add(this.implementRemoveAnnotation(ah));
				}
			}
			return this.implementRemoveView(view, inRestorers, primitives);
		}

		/// <summary>
		/// Removes in a fixed order: the inhabitant's annotations, then all recursive dependent
		/// views, then the inhabitant itself and its drafting session. Each step adds a restorer to
		/// one array, which the returned ViewRestorer holds together with the sheet's own restorer
		/// and the primitives. When inRestorers is given, it is extended in place rather than
		/// copied.
		/// </summary>
		private Restorer implementRemoveView(SheetInhabitant inhabitant, Array inRestorers, Sequence primitives)
		{
			Array restorers = (inRestorers != null ? inRestorers : new Array());
			// The sheet is read before removal because the note and the restorer still need it
			// after the inhabitant is gone.
			com.renvonix.drawing.server.DrawingSheet drgSheet = inhabitant.getSheetLocal();
			for (ForwardIterator iterator = inhabitant.getAnnotationHolders().start(); !iterator.atEnd(); )
			{
				restorers.add(this.implementRemoveAnnotation((com.renvonix.engineering.server.AnnotationHolder)iterator.nextElement()));
			}
			for (ForwardIterator iterator = inhabitant.getAllRecursiveDependentViews().start(); !iterator.atEnd(); )
			{
				SheetInhabitant dependentView = (SheetInhabitant)iterator.nextElement();
				// A view already taken off by an earlier nested removal is not removed again.
				if (dependentView is DrawingView && this.isObsolete((DrawingView)dependentView))
					continue;
				// Each nested call gets null restorers and primitives, so it builds its own array
				// and returns its own ViewRestorer, which goes into this list.
				restorers.add(this.implementRemoveView(dependentView, null, null));
			}
			// Dependents are taken off first, so the inhabitant leaves the sheet last and is also
			// restored as a unit with them.
			Restorer restorer = drgSheet.removeInhabitant(inhabitant);
			this.removeDraftingSession(inhabitant.getBlockDefinitionLocal());
			// a removed markup-only or default-updated BOM view clears the BOM table
			if (inhabitant is BOMView)
			{
				BOMView bomView = (BOMView)inhabitant;
				if (bomView.isMarkupOnly() || bomView.wasDefaultUpdateChosen())
				{
					this.setBOMTable(null);
				}
			}
			if (inhabitant is DrawingView)
			{
				DrawingView drawingView = (DrawingView)inhabitant;
				// Design tag fields are reset only when shouldResetDesignTagFields decides so for
				// this sheet and view.
				if (this.shouldResetDesignTagFields(drgSheet, drawingView))
				{
					this.resetDesignTagFields(drgSheet);
				}
			}
			this.getObservationContext().newRemoveNote(inhabitant, drgSheet);
			return new ViewRestorer(this, restorer, primitives, inhabitant, drgSheet, restorers);
		}

		/// <summary>
		/// Walks down the column from its label cell through getBottomCell, unlinking each cell
		/// sideways. The locals named top and bottom hold the left and right neighbours, which are
		/// linked to each other. Removed cells are gathered and refreshed only after the whole
		/// column is unlinked. Then labels are regenerated, extents recomputed and one modify note
		/// is posted.
		/// </summary>
		private void implementRemoveColumn(DrawingTable drgTable, TableCell columnLabelCell)
		{
			// Collects the removed cells so resetAdjacentCells runs only once every link has been
			// rewired.
			Sequence cellsToBeSelected = new Array();
			while (columnLabelCell != null)
			{
				TableCell topCell = (TableCell)columnLabelCell.getLeftCell();
				TableCell bottomCell = (TableCell)columnLabelCell.getRightCell();

				if (topCell != null)
				{
					topCell.setRightCell(bottomCell);
					if (bottomCell != null)
					{
						int topBorder = bottomCell.getMergedBorders();
						// A side keeps its merge flag toward the gap only if the new neighbour
						// carries the facing flag. For example, if the right cell's borders are 4
						// (bit 1 clear), the left cell removes flag 2.
						if ((topBorder & 1) == 0)
						{
							topCell.removeMergedBorders(2);
						}
					}
				}
				if (bottomCell != null)
				{
					bottomCell.setLeftCell(topCell);
					if (topCell != null)
					{
						int bottomBorder = topCell.getMergedBorders();
						// Mirror rule: the right cell drops flag 1 unless the left cell has flag 2
						// set.
						if ((bottomBorder & 2) == 0)
						{
							bottomCell.removeMergedBorders(1);
						}
					}
				}
				cellsToBeSelected.add(columnLabelCell);
				columnLabelCell = (TableCell)columnLabelCell.getBottomCell();
			}
			// update cells adjacent to newly deleted cells
			for (ForwardIterator iter = cellsToBeSelected.start(); !iter.atEnd(); )
			{
				((TableCell)iter.nextElement()).resetAdjacentCells();
			}
			drgTable.generateLabels(false, true);
			drgTable.resetExtents();
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		/// <summary>
		/// Same scheme as column removal, turned a quarter turn. It walks right along the row from
		/// its label cell, links each removed cell's top and bottom neighbours to each other, and
		/// uses merge flags 4 and 8 instead of 1 and 2.
		/// </summary>
		private void implementRemoveRow(DrawingTable drgTable, TableCell rowLabelCell)
		{
			Sequence cellsToBeSelected = new Array();
			while (rowLabelCell != null)
			{
				TableCell topCell = (TableCell)rowLabelCell.getTopCell();
				TableCell bottomCell = (TableCell)rowLabelCell.getBottomCell();

				if (topCell != null)
				{
					topCell.setBottomCell(bottomCell);
					if (bottomCell != null)
					{
						int topBorder = bottomCell.getMergedBorders();
						// For example, if the bottom cell's borders are 1 (bit 4 clear), the top
						// cell removes flag 8, and the bottom cell likewise drops 4 unless the top
						// cell has 8.
						if ((topBorder & 4) == 0)
						{
							topCell.removeMergedBorders(8);
						}
					}
				}
				if (bottomCell != null)
				{
					bottomCell.setTopCell(topCell);
					if (topCell != null)
					{
						int bottomBorder = topCell.getMergedBorders();
						if ((bottomBorder & 8) == 0)
						{
							bottomCell.removeMergedBorders(4);
						}
					}
				}
				cellsToBeSelected.add(rowLabelCell);
				rowLabelCell = (TableCell)rowLabelCell.getRightCell();
			}
			// update cells adjacent to newly deleted cells
			for (ForwardIterator iter = cellsToBeSelected.start(); !iter.atEnd(); )
			{
				((TableCell)iter.nextElement()).resetAdjacentCells();
			}
			drgTable.generateLabels(true, false);
			drgTable.resetExtents();
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		/// <summary>
		/// Spreads the resize evenly. For example, u = 30 over 3 columns adds 10 to each column
		/// width, and v = 20 over 4 rows subtracts 5 from each row height. The v component is
		/// subtracted, so a positive v shrinks the table's rows.
		/// </summary>
		private void implementResizeDrawingTable(DrawingTable drgTable, VectorUV resizeVector)
		{
			Double columnWidthOffset = resizeVector.u / drgTable.getNoOfColumns();
			Double rowHeightOffset = resizeVector.v / drgTable.getNoOfRows();

			// start from leftmost column cell and increment column width by column width offset
			for (TableCell colCell = (TableCell)drgTable.getHeadCell().getRightCell(); colCell != null; colCell = (TableCell)colCell.getRightCell())
			{
				// Widths are set on the cells of the head cell's right chain; heights below use
				// its bottom chain.
				colCell.setWidth(colCell.getWidth() + columnWidthOffset);
			}
			// start from topmost row cell and decrement row height by row height offset
			for (TableCell rowCell = (TableCell)drgTable.getHeadCell().getBottomCell(); rowCell != null; rowCell = (TableCell)rowCell.getBottomCell())
			{
				rowCell.setHeight(rowCell.getHeight() - rowHeightOffset);
			}
			drgTable.resetExtents();
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		private void implementScaleView(SheetInhabitant view, double scaleDenominator, double scaleNumerator)
		{
			view.applyScale(scaleDenominator, scaleNumerator);
			// The TRANSFORM flag tells observers this modification is a scale change rather than a
			// content edit.
			this.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.TRANSFORM);
		}

		/// <summary>
		/// A null version clears both the BOM session and the drawing's stored version. Otherwise
		/// both change only if the sub-session for that version is an IBOMTableSession; any other
		/// session leaves them as they were. No observation note is posted here.
		/// </summary>
		private void implementSetBOMTableVersion(RepositoryVersionReference version)
		{
			Drawing drgLocal = workspace.getOwnedDrawingLocal();
			if (version == null)
			{
				this.bomSession = null;
				drgLocal.setBomTableVersion(null);
			}
			else
			{
				IEngineeringSession subSession = this.getSubSessionForVersion(version);
				if (subSession is IBOMTableSession)
				{
					this.bomSession = (IBOMTableSession)subSession;
					drgLocal.setBomTableVersion(version);
				}
			}
		}

		/// <summary>
		/// The remote reference is narrowed to the local primitive. A change is recorded only when
		/// the visibility differs, and the return value says whether one was recorded.
		/// sendNotification is passed through to the change.
		/// </summary>
		private Boolean implementSetDecoratorVisibility(IDecoratorPrimitive decoratorPrimitive, DrawingView view, Boolean visibility, Boolean sendNotification)
		{
			DecoratorPrimitive dp = (DecoratorPrimitive)orb.narrow(decoratorPrimitive);
			Boolean isVisible = dp.isVisible();
			if (isVisible != visibility)
			{
				this.recordSessionChange(new SetDecoratorVisibilityChange(this, dp, visibility, sendNotification, view));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false both when the annotation is not a HoleAnnotation and when it already has
		/// the requested visibility.
		/// </summary>
		private Boolean implementSetHoleAnnotationVisibility(IAnnotationHolder annotationHolder, DrawingView view, Boolean visibility)
		{
			Annotation a = annotationHolder.getAnnotation();
			if (a is HoleAnnotation)
			{
				HoleAnnotation holeAnnotation = (HoleAnnotation)a;
				Boolean isVisible = holeAnnotation.isVisible();
				if (isVisible != visibility)
				{
					this.recordSessionChange(new SetHoleAnnotationVisibilityChange(this, holeAnnotation, visibility, view));
					return true;
				}
			}
			return false;
		}

		private void implementSetExternalThreadCalloutVisibility(IAnnotationHolder externalThreadCalloutHolder, DrawingView view, Boolean visibility)
		{
			// The holder's annotation must be an ExternalThreadCallout; the cast throws otherwise.
			// Unlike its siblings, this method reports nothing back.
			ExternalThreadCallout annotation = (ExternalThreadCallout)externalThreadCalloutHolder.getAnnotation();
			Boolean isVisible = annotation.isVisible();
			if (isVisible != visibility)
			{
				this.recordSessionChange(new SetCalloutVisibleChange(this, annotation, visibility, view));
			}
		}

		private void implementSetDrgTableBorderType(DrawingTable drawingTable, int borderType)
		{
			drawingTable.setBorderType(borderType);
			// Besides the table, the chosen type is stored on the workspace under the "Drawing
			// Table Border" property, boxed as a java.lang.Integer.
			this.workspace.setProperty("Drawing Table Border", new java.lang.Integer(borderType));
			this.getObservationContext().newModifyNote(drawingTable, drawingTable.getSheet());
		}

		private void implementSetTableCellVerticalAlignment(TableCell tableCell, DrawingTable drgTable, int vertAlignment)
		{
			((TableCellContent)tableCell.getContent()).setVerticalAlignment(vertAlignment);
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		private void implementSetTableCellContent(DrawingTable drgTable, TableCellContent content, String text)
		{
			content.setText(text);
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		private void implementSetTableRowColumnSize(DrawingTable drgTable, TableCell tableCell, Double value, int parameter)
		{
			// A parameter of 0 sets the height and 1 sets the width. Any other value changes no
			// size but still resets extents and posts a note.
			if (parameter == 0)
			{
				tableCell.setHeight(value);
			}
			else if (parameter == 1)
			{
				tableCell.setWidth(value);
			}
			drgTable.resetExtents();
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		private void implementShowPerspective(DrawingView view, Boolean showWithPerspective)
		{
			view.showWithPerspective(showWithPerspective);
			this.getObservationContext().newModifyNote(view, view.getSheetLocal());
		}

		private void implementShowHiddenLines(DrawingView view, Boolean showHiddenLines)
		{
			Boolean already = view.showHiddenLines(showHiddenLines);
			// A mesh-data note with no target comes first. The view's note then asks for no
			// rebuild when showHiddenLines returned false and a rebuild when it returned true.
			this.getObservationContext().newModifyNote(null, null, IDrawingSession.UPDATEMESHDATA);
			this.getObservationContext().newModifyNote(view, view.getSheetLocal(), !already ? IDrawingSession.DONOTREBUILDTHISVIEW : IDrawingSession.REBUILDTHISVIEW);
		}

		private void implementShowTangentEdges(DrawingView view, Boolean showTangentEdges)
		{
			Boolean already = view.showTangentEdges(showTangentEdges);
			// Same note pairing as hidden lines, keyed on what showTangentEdges returned.
			this.getObservationContext().newModifyNote(null, null, IDrawingSession.UPDATEMESHDATA);
			this.getObservationContext().newModifyNote(view, view.getSheetLocal(), !already ? IDrawingSession.DONOTREBUILDTHISVIEW : IDrawingSession.REBUILDTHISVIEW);
		}

		private void implementShowExplodedViewAuxData(DrawingView view, Boolean showExplodedViewAuxData)
		{
			view.showExplodedViewAuxData(showExplodedViewAuxData);
			this.getObservationContext().newModifyNote(null, null, IDrawingSession.UPDATEMESHDATA);
			// Unlike the two toggles above, this always posts DONOTREBUILDTHISVIEW, whatever the
			// view call does.
			this.getObservationContext().newModifyNote(view, view.getSheetLocal(), IDrawingSession.DONOTREBUILDTHISVIEW);
		}

		/// <summary>
		/// Each element is Pair(cell, Pair(Integer borders, String text)). Borders are cleared and
		/// then set to the stored value, so no earlier flag survives, and the stored text is put
		/// back. One modify note covers the whole set.
		/// </summary>
		private void implementUnmergeTableCells(HashSet cellsToUnmerge, DrawingTable drgTable)
		{
			for (ForwardIterator cellsToUnmergeIt = cellsToUnmerge.start(); !cellsToUnmergeIt.atEnd(); )
			{
				Pair p = (Pair)cellsToUnmergeIt.nextElement();
				TableCell tableCell = (TableCell)p.first;
				Pair bordersAndText = (Pair)p.second;
				int bordersToBeRestored = ((java.lang.Integer)bordersAndText.first).intValue();
				String containedText = (String)bordersAndText.second;
				tableCell.clearMergedBorders();
				tableCell.setMergedBorders(bordersToBeRestored);
				((TableCellContent)tableCell.getContent()).setText(containedText);
			}
			this.getObservationContext().newModifyNote(drgTable, drgTable.getSheet());
		}

		private void implementUpdateTableCellDimension(DrawingTable drawingTable, TableCell tableCell, VectorUV movementVector)
		{
			// Same sign convention as table resizing: a movement of (5, 3) adds 5 to the width and
			// takes 3 from the height.
			tableCell.setHeight(tableCell.getHeight() - movementVector.v);
			tableCell.setWidth(tableCell.getWidth() + movementVector.u);
			drawingTable.resetExtents();
			this.getObservationContext().newModifyNote(drawingTable, drawingTable.getSheet());
		}

		/// <summary>
		/// Fills two caller-owned maps. Top, bottom, left and right get direction lines from the UV
		/// origin along the ±U and ±V unit normals. The back view gets a rotation by QUADRANT_III
		/// about an axis through the principal plane's origin, pointing toward its V normal mapped
		/// to XYZ. The four corner views get a Y rotation of 45° or 315° combined with an X
		/// rotation of ±acos(√(2/3)) ≈ 35.26°. Each is composed with the principal view's transform
		/// and inverted.
		/// </summary>
		private void initViewDirectionsAndTransforms(IDrawingView principalView, Boolean useThirdAngleProjection, HashMap viewDirectionsMap, HashMap viewTransformsMap)
		{
			AngleUV angleOfFrontRightTopCornerFromTopPlane = AngleUV.fromRadians(Math.Acos(Math.Sqrt(2.0 / 3.0)));
			AngleUV rotationAngle = AngleUV.fromDegrees(45);
			AngleUV reverseRotationAngle = AngleUV.fromDegrees(315);
			// viewer default view (isometric)
			TransformXYZ viewerDefaultViewTransform = ((PrincipalView)principalView).getViewTransform();

			viewDirectionsMap.add(TOP_VIEW, new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U));
			viewDirectionsMap.add(BOTTOM_VIEW, new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U.reverse()));
			viewDirectionsMap.add(LEFT_VIEW, new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V));
			viewDirectionsMap.add(RIGHT_VIEW, new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V.reverse()));

			PointXYZ origin = principalView.getPlane().origin;
			PointXYZ rightDirection = principalView.getPlane().mapUVtoXYZ(VectorUV.UNIT_NORMAL_V.asPoint());
			AxisXYZ axis = new AxisXYZ(origin, rightDirection);
			TransformXYZ rearViewTransform = TransformXYZ.newRotationAboutAxis(AngleUV.QUADRANT_III, axis);
			viewTransformsMap.add(BACK_VIEW, rearViewTransform);

			// Third-angle and first-angle projection differ only in the Y angle and the sign of
			// the X tilt. The same pairs recur, swapped, for the other three corners.
			TransformXYZ viewTransform = useThirdAngleProjection ? TransformXYZ.newRotationAboutY(rotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane)) : TransformXYZ.newRotationAboutY(reverseRotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane.reverse()));
			TransformXYZ topViewTransform = viewerDefaultViewTransform.multiply(viewTransform).invert();
			viewTransformsMap.add(TOP_LEFT_VIEW, topViewTransform);

			viewTransform = useThirdAngleProjection ? TransformXYZ.newRotationAboutY(reverseRotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane)) : TransformXYZ.newRotationAboutY(rotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane.reverse()));
			TransformXYZ topLeftViewTransform = viewerDefaultViewTransform.multiply(viewTransform).invert();
			// Each transform is stored under the key passed to add, whatever the local variable is
			// called.
			viewTransformsMap.add(TOP_RIGHT_VIEW, topLeftViewTransform);

			viewTransform = useThirdAngleProjection ? TransformXYZ.newRotationAboutY(rotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane.reverse())) : TransformXYZ.newRotationAboutY(reverseRotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane));
			TransformXYZ bottomViewTransform = viewerDefaultViewTransform.multiply(viewTransform).invert();
			viewTransformsMap.add(BOTTOM_LEFT_VIEW, bottomViewTransform);

			viewTransform = useThirdAngleProjection ? TransformXYZ.newRotationAboutY(reverseRotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane.reverse())) : TransformXYZ.newRotationAboutY(rotationAngle).multiply(TransformXYZ.newRotationAboutX(angleOfFrontRightTopCornerFromTopPlane));
			TransformXYZ bottomLeftViewTransform = viewerDefaultViewTransform.multiply(viewTransform).invert();
			viewTransformsMap.add(BOTTOM_RIGHT_VIEW, bottomLeftViewTransform);
		}

		/// <summary>
		/// Places the eight neighbours around the principal view's centre, using one x offset and
		/// one y offset. Each offset is half the principal size, plus half the approximate size of
		/// the view seen through the auxiliary transform, plus a 25-unit gap. For example,
		/// principal 100×60, aux width 40 and aux height 30 give xOffset 95 and yOffset 70. From
		/// centre (200,150), top goes to (200,220), left to (105,150), back to (390,150) and
		/// top-left to (105,220).
		/// </summary>
		private void initViewPositions(DrawingView principalView, Boolean useThirdAngleProjection, HashMap viewPositionsMap)
		{
			ExtentUV extents = principalView.getExtents(true, true);
			VectorUV relativeTo = new VectorUV(extents.getCenter().u, extents.getCenter().v);
			TransformXYZ transform = this.getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U), principalView.getPlane(), useThirdAngleProjection);
			ExtentUV transformedUPExtent = this.getApproximateViewExtents(transform, principalView);
			TransformXYZ transform2 = this.getAuxiliaryViewTransform(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_V.reverse()), principalView.getPlane(), useThirdAngleProjection);
			ExtentUV transformedVPExtent = this.getApproximateViewExtents(transform2, principalView);
			VectorUV xOffset = VectorUV.UNIT_NORMAL_U.scale(0.5 * extents.getWidth() + 0.5 * transformedVPExtent.getWidth() + 25.0);
			VectorUV yOffset = VectorUV.UNIT_NORMAL_V.scale(0.5 * extents.getHeight() + 0.5 * transformedUPExtent.getHeight() + 25.0);
			viewPositionsMap.add(TOP_VIEW, relativeTo.add(yOffset).asPoint());
			viewPositionsMap.add(BOTTOM_VIEW, relativeTo.add(yOffset.reverse()).asPoint());
			viewPositionsMap.add(LEFT_VIEW, relativeTo.add(xOffset.reverse()).asPoint());
			viewPositionsMap.add(RIGHT_VIEW, relativeTo.add(xOffset).asPoint());
			VectorUV scaledXOffset = xOffset.scale(2);
			// The back view sits two x offsets to the right, past the right view.
			viewPositionsMap.add(BACK_VIEW, relativeTo.add(scaledXOffset).asPoint());

			viewPositionsMap.add(TOP_LEFT_VIEW, relativeTo.add(xOffset.reverse()).add(yOffset).asPoint());
			viewPositionsMap.add(TOP_RIGHT_VIEW, relativeTo.add(xOffset).add(yOffset).asPoint());
			viewPositionsMap.add(BOTTOM_LEFT_VIEW, relativeTo.add(xOffset.reverse()).add(yOffset.reverse()).asPoint());
			viewPositionsMap.add(BOTTOM_RIGHT_VIEW, relativeTo.add(xOffset).add(yOffset.reverse()).asPoint());
		}

		private void initProgressText(HashMap progressTextMap)
		{
			// Maps each view constant to its localized progress text, for callers that look up the
			// text by the same keys as the other maps.
			progressTextMap.add(TOP_VIEW, LString.getLocalizedString("RENVONIX_CREATING_TOP_VIEW"));
			progressTextMap.add(BOTTOM_VIEW, LString.getLocalizedString("RENVONIX_CREATING_BOTTOM_VIEW"));
			progressTextMap.add(LEFT_VIEW, LString.getLocalizedString("RENVONIX_CREATING_LEFT_VIEW"));
			progressTextMap.add(RIGHT_VIEW, LString.getLocalizedString("RENVONIX_CREATING_RIGHT_VIEW"));
			progressTextMap.add(BACK_VIEW, LString.getLocalizedString("RENVONIX_CREATING_REAR_VIEW"));
			progressTextMap.add(TOP_LEFT_VIEW, LString.getLocalizedString("RENVONIX_CREATING_TOP_LEFT"));
			progressTextMap.add(TOP_RIGHT_VIEW, LString.getLocalizedString("RENVONIX_CREATING_TOP_LEFT"));
			progressTextMap.add(BOTTOM_LEFT_VIEW, LString.getLocalizedString("RENVONIX_CREATING_TOP_LEFT"));
			progressTextMap.add(BOTTOM_RIGHT_VIEW, LString.getLocalizedString("RENVONIX_CREATING_TOP_LEFT"));
		}

		/// <summary>
		/// Returns true when the view is found on no sheet of the owned drawing. The search
		/// compares references, walks every inhabitant of every sheet, and stops at the first
		/// match.
		/// </summary>
		private Boolean isObsolete(DrawingView view)
		{
			Sequence sheets = workspace.getOwnedDrawing().getSheets();
			for (ForwardIterator iter = sheets.start(); !iter.atEnd(); )
			{
				com.renvonix.drawing.server.DrawingSheet sheet = (com.renvonix.drawing.server.DrawingSheet)iter.nextElement();
				for (ForwardIterator innerIter = sheet.getInhabitants().start(); !innerIter.atEnd(); )
				{
					if (innerIter.nextElement() == view)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Uses the broker's busy-body key, or the root session's context when that is null. The
		/// try/finally makes sure consume and stop run even if building the notes or
		/// updateAllVersions throws. One modify note is built per inhabitant; the same note object
		/// can sit in both summaries, and only one summary is appended.
		/// </summary>
		private void loadDesignsInternal()
		{
			IBusyBodyContextObject context = this.getSessionBroker().getBusyBodyKey();
			if (context == null)
				context = this.getRootSession().getBusyBodyContext();

			try
			{
				ObservationSummary observationSummary = new ObservationSummary(), bom_observationSummary = new ObservationSummary();
				Boolean observeBOMPreviews = false;
				BusyBodyManager.start(context, new int[] { 10, 30, 60 });
				BusyBodyManager.consume(context);

				for (ForwardIterator sheets = this.getWorkspace().getOwnedDrawing().getSheets().start(); !sheets.atEnd(); )
				{
					com.renvonix.drawing.server.DrawingSheet drgSheet = (com.renvonix.drawing.server.DrawingSheet)sheets.nextElement();

					for (ForwardIterator inhabits = drgSheet.getInhabitants().start(); !inhabits.atEnd(); )
					{
						SheetInhabitant inhabit = (SheetInhabitant)inhabits.nextElement();
						// Inhabitants that are IDrawingView and not yet projected are skipped;
						// every other inhabitant gets a note.
						if (inhabit is IDrawingView && !((IDrawingView)inhabit).getIsProjected())
							continue;

						ObservationNote newNote = ObservationNote.newModifyNote(inhabit, drgSheet);
						observationSummary.addNote(newNote);
						if (inhabit is DrawingView)
						{
							if (!((DrawingView)inhabit).hasDesignProjectionData())
							{
								bom_observationSummary.addNote(newNote);
							}
						}
						else if (inhabit is BOMView)
						{
							if (!((BOMView)inhabit).hasBOMImage())
							{
								bom_observationSummary.addNote(newNote);
								observeBOMPreviews = true;
							}
						}
					}
				}
				// For example, one BOM view without an image plus two views with projection data
				// appends all three notes. With no BOM view missing its image, only the views
				// lacking projection data are posted.
				if (observeBOMPreviews)
				{
					// first regenerate BOM image(s), and observe views after
					this.getObservationContext().appendSummary(observationSummary);
				}
				else
				{
					// first load design(s) for view(s), which will also generate BOM image(s)
					this.getObservationContext().appendSummary(bom_observationSummary);
				}
				this.updateAllVersions();
			}
			finally
			{
				BusyBodyManager.consume(context);
				BusyBodyManager.stop(context);
			}
		}

		public virtual void loadDesignSessions()
		{
			loadDesignsInternal();
		}

		/// <summary>
		/// With no views given, every inhabitant of every sheet is taken when forceReprojection
		/// is set, else those that setCandidatesForReprojection marked. The views update under
		/// projectViewMode (DO_NOT_PROJECT_VIEWS projects nothing), and the drawing's own mode is
		/// put back afterwards. A default update first commits the views' pending versions.
		/// Returns true when at least one view was updated.
		/// </summary>
		public virtual bool reprojectViews(Sequence viewsToProject, bool defaultUpdate, bool forceReprojection, int projectViewMode)
		{
			// Returns before touching the drawing's mode, so nothing is changed.
			if (projectViewMode == IDrawingSession.DO_NOT_PROJECT_VIEWS)
				return false;
			Drawing drawing = this.workspace.getOwnedDrawingLocal();
			// With no list given, the views are gathered from every sheet; an explicit list is
			// used as it is.
			if (viewsToProject == null)
			{
				viewsToProject = new Array();
				for (ForwardIterator sheets = drawing.getSheets().start(); !sheets.atEnd(); )
				{
					for (ForwardIterator inhabits = ((DrawingSheet)sheets.nextElement()).getInhabitants().start(); !inhabits.atEnd(); )
					{
						SheetInhabitant inhabit = (SheetInhabitant)inhabits.nextElement();
						if (forceReprojection || inhabit.getCandidateForReprojection())
							viewsToProject.add(inhabit);
					}
				}
			}
			// The drawing's mode is saved here and put back in the finally block, even when a view
			// update throws.
			int drawingMode = drawing.getViewProjectionMode();
			drawing.setViewProjectionMode(projectViewMode);
			bool reprojected = false;
			try
			{
				for (ForwardIterator views = viewsToProject.start(); !views.atEnd(); )
				{
					// Elements are narrowed through the orb, so the list may hold remote
					// references.
					SheetInhabitant view = (SheetInhabitant)orb.narrow((IRemote)views.nextElement());
					if (defaultUpdate)
						view.commitPendingVersionUpdate();
					// Only the PROJECT_VIEWS_AS_PRECISE mode marks a drawing view as projected.
					if (view is DrawingView && projectViewMode == IDrawingSession.PROJECT_VIEWS_AS_PRECISE)
						((DrawingView)view).setIsProjected(true);
					view.updateAllVersions();
					// Clearing the flag keeps the view out of the next default gathering when
					// forceReprojection is off.
					view.setCandidateForReprojection(false);
					getObservationContext().newModifyNote(view, view.getSheet());
					// Set once the loop body runs, so an empty list returns false even though the
					// mode was still set and restored.
					reprojected = true;
				}
			}
			finally
			{
				drawing.setViewProjectionMode(drawingMode);
			}
			return reprojected;
		}

		private void modifyHeaderProperties(IHeaderPropertiesOwner headerPropertiesOwner, EntityHeaderPropertiesDelta headerPropertiesDelta)
		{
			// The old properties are read before recording, so the change carries both the delta
			// and the prior values.
			IHeaderPropertiesOwner ent = (IHeaderPropertiesOwner)orb.narrow(headerPropertiesOwner);
			EntityHeaderProperties oldProperties = ent.getHeaderProperties();
			this.recordSessionChange(new ModifyHeaderPropertiesChange(this, ent, headerPropertiesDelta, oldProperties));
		}

		private void recordAddSheet(DrawingSheet sheet, OrderedMap modifiedDimStyles, OrderedMap existingDimStyles, OrderedMap addedDimStyles, HashSet modifiedDimStyleIds, Sequence oldEntityLayers, Sequence newEntityLayers, Boolean updateConflictingDimStyles, Boolean keepConflictingLayers)
		{
			Drawing drawing = this.workspace.getOwnedDrawingLocal();
			// AddSheetItem takes its arguments in a different order than this method's parameters:
			// existingDimStyles and oldEntityLayers come after keepConflictingLayers, followed by
			// the owned drawing.
			this.recordSessionChange(new AddSheetItem(this, sheet, modifiedDimStyles, addedDimStyles, modifiedDimStyleIds, newEntityLayers, updateConflictingDimStyles, keepConflictingLayers, existingDimStyles, oldEntityLayers, drawing));
		}

		private void recordAddBOMView(DrawingSheet sheet, BOMView view)
		{
			this.recordSessionChange(new AddBOMViewItem(this, sheet, view));
		}

		private void recordAddView(DrawingSheet sheet, DrawingView view, Boolean addToSheet, Boolean createCenterMarks, Boolean createCenterLines, Boolean createBendCenters, Boolean createHoleCallouts, Boolean createExternalThreadCallouts, Boolean createCosmeticThreads, Boolean createExplodedViewAuxData, Boolean projectDesignDimensions, Boolean showHiddenLines, Boolean showTangentEdges, Boolean projectView, IBusyBodyContextObject busyBodyContextObject)
		{
			// All creation flags and the busy-body context are forwarded unchanged, in parameter
			// order.
			this.recordSessionChange(new AddViewItem(this, sheet, view, addToSheet, createCenterMarks, createCenterLines, createBendCenters, createHoleCallouts, createExternalThreadCallouts, createCosmeticThreads, createExplodedViewAuxData, projectDesignDimensions, showHiddenLines, showTangentEdges, projectView, busyBodyContextObject));
		}

		private void recordAddDetailView(DrawingSheet sheet, DetailView view, Sequence primitives, Boolean projectView)
		{
			// The primitives container is narrowed through the orb singleton before recording. The
			// section-view variant below passes its primitives as given.
			Sequence prims = (Sequence)Orb.getSingleton().narrowContainer(primitives);
			this.recordSessionChange(new AddDetailViewItem(this, prims, sheet, view, projectView));
		}

		private void recordAddSectionView(DrawingSheet sheet, SectionView view, Sequence primitives, Boolean projectView)
		{
			this.recordSessionChange(new AddSectionViewItem(this, primitives, sheet, view, projectView));
		}
	}
}
