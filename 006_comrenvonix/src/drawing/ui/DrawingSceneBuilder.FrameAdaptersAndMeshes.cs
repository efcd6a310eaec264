/*
 * Builds and updates the scene objects that show a drawing. They cover part instances, print-only
 * line patterns, projected vertices, reference points, silhouette edges and clipped segments, plus
 * dimension alignment data and per-sheet change tracking. A ConfiguredPartInstanceWrapper calls
 * the scene builder's topologyBuilder to register, update, consolidate and attach a solid body's
 * meshes to its child frames. The builder's updatedSolidBodies set, shared by all wrappers, lets
 * several instances of one body share a single update. SegmentMeshAdapter takes over rendering
 * while the canvas is printing, turning face data into screen-space polylines. SheetsUpdateHelper
 * gathers changed items by sheet and category until reset clears them.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.fenvovio.jgl;


namespace com.renvonix.drawing.ui
{
	public sealed partial class DrawingSceneBuilder : com.renvonix.engineering.ui.SceneBuilder
	{
		public partial class ConfiguredPartInstanceWrapper : com.renvonix.ui.directX.FrameAdapter
		{
			/// <summary>
			/// Back-reference that supplies the canvas, the topologyBuilder and the shared
			/// updatedSolidBodies set.
			/// </summary>
			private DrawingSceneBuilder sceneBuilder;
			private ConfiguredPartInstanceIdentifier configuredPartIdentifier;
			/// <summary>
			/// Last body seen by updateState. Its reference in topologyBuilder is held until the
			/// body changes or the frame is removed.
			/// </summary>
			private com.renvonix.topology.ISolidBody partsPreviousBody;
			/// <summary>
			/// The reference count is only stored and returned here; reaching zero triggers nothing
			/// in this class.
			/// </summary>
			private int partsPreviousTimeStamp, references;
			/// <summary>
			/// Cached from topologyBuilder after refreshSolidBody or a rebuild in updateState, and
			/// reset to zero on removal.
			/// </summary>
			private long topologyCount;
			private com.renvonix.ui.directX.FrameAdapter facesSetFrame, edgesSetFrame, consolidatedFacesSetFrame, consolidatedEdgesSetFrame, extentSetFrame;

			public ConfiguredPartInstanceWrapper(DrawingSceneBuilder sceneBuilder, ConfiguredPartInstanceIdentifier configuredPartIdentifier) : base(sceneBuilder.getCanvas(), configuredPartIdentifier, null)
			{
				this.sceneBuilder = sceneBuilder;
				this.configuredPartIdentifier = configuredPartIdentifier;
				// Four child frames receive the body's edges and faces. The two consolidated
				// frames are excluded from picking.
				facesSetFrame = newChild();
				facesSetFrame.setContentType(2);
				edgesSetFrame = newChild();
				edgesSetFrame.setContentType(1);
				consolidatedFacesSetFrame = newChild();
				consolidatedFacesSetFrame.setContentType(2);
				consolidatedFacesSetFrame.setSkipPick(true);
				consolidatedEdgesSetFrame = newChild();
				consolidatedEdgesSetFrame.setContentType(1);
				consolidatedEdgesSetFrame.setSkipPick(true);
				// The extent frame comes from the canvas rather than newChild, so onFrameRemove
				// must release and remove it explicitly.
				extentSetFrame = getCanvas().newFrameAdapter();
				extentSetFrame.setDefaultMeshID(0);
				topologyCount = 0L;
			}

			public virtual int addReference()
			{
				references++;
				return references;
			}

			public override void onFrameRemove(bool deferComCalls)
			{
				// Child frames are removed first, then the extent meshes are released before their
				// frame goes. Finally the held body reference is dropped so topologyBuilder can
				// discard that body's data.
				edgesSetFrame.@remove(deferComCalls);
				facesSetFrame.@remove(deferComCalls);
				consolidatedEdgesSetFrame.@remove(deferComCalls);
				consolidatedFacesSetFrame.@remove(deferComCalls);
				extentSetFrame.releaseAllMeshes(deferComCalls);
				extentSetFrame.@remove(deferComCalls);
				topologyCount = 0L;
				if (partsPreviousBody != null)
				{
					sceneBuilder.topologyBuilder.removeSolidBodyReference(partsPreviousBody);
				}
				base.onFrameRemove(deferComCalls);
			}

			/// <summary>
			/// Re-runs topology refinement for the current body and re-reads its topology count;
			/// frames and body references are left alone.
			/// </summary>
			public virtual void refreshSolidBody(bool refinementsWereSet, com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene)
			{
				com.renvonix.topology.ISolidBody solidBody = configuredPartIdentifier.getSolidBody();
				sceneBuilder.topologyBuilder.refreshSolidBody(solidBody, refinementsWereSet, key);
				topologyCount = sceneBuilder.topologyBuilder.getTopologyCount(solidBody);
			}

			public virtual int removeReference()
			{
				references--;
				return references;
			}

			public virtual void updateState(bool viewHasChanged, com.renvonix.utils.IBusyBodyContextObject key, bool rebuildScene)
			{
				// The transform is applied on every call, so a move needs no rebuild; everything
				// after this depends on rebuildScene.
				com.renvonix.geometry.TransformXYZ transform = configuredPartIdentifier.getTransform();
				setTransform(transform);
				if (!rebuildScene)
				{
					return;
				}
				// Old visuals are cleared before any early return, so a rebuild with no body
				// leaves all four frames empty.
				facesSetFrame.removeAllVisuals();
				edgesSetFrame.removeAllVisuals();
				consolidatedFacesSetFrame.removeAllVisuals();
				consolidatedEdgesSetFrame.removeAllVisuals();
				com.renvonix.topology.ISolidBody solidBody = configuredPartIdentifier.getSolidBody();
				if (solidBody is com.renvonix.design.ILightSolidBody)
				{
					((com.renvonix.design.ILightSolidBody) solidBody).setLoadedTopology();
				}
				// With no current or previous body there is no reference to swap and nothing to
				// attach.
				if (solidBody == null && partsPreviousBody == null)
				{
					return;
				}
				bool bodyChanged;
				// A body is treated as changed when it goes from none to some, from some to none,
				// or to one that is not Equals to the previous. For example, previous null and
				// current body B gives true, while previous B and current null gives true as well.
				if (partsPreviousBody == null)
				{
					bodyChanged = solidBody != null;
				}
				else
				{
					bodyChanged = !partsPreviousBody.Equals(solidBody);
				}
				if (bodyChanged)
				{
					// The old body's reference and extent meshes are dropped before the new
					// reference is taken, so topologyBuilder counts each wrapper once. The time
					// stamp is -1 when no body remains.
					if (partsPreviousBody != null)
					{
						sceneBuilder.topologyBuilder.removeSolidBodyReference(partsPreviousBody);
						extentSetFrame.releaseAllMeshes();
					}
					partsPreviousBody = solidBody;
					if (partsPreviousBody != null)
					{
						sceneBuilder.topologyBuilder.addSolidBodyReference(partsPreviousBody, configuredPartIdentifier.isSheetMetalPart());
					}
					partsPreviousTimeStamp = partsPreviousBody == null ? -1 : partsPreviousBody.getTimeStamp();
				}
				if (solidBody != null)
				{
					com.renvonix.geometry.ExtentXYZ extents = solidBody.getExtents();
					setBoundingBox(extents);
					// The extent wire cube is rebuilt on every rebuild. An empty or null extent
					// leaves the extent frame with no mesh.
					extentSetFrame.releaseAllMeshes();
					if (extents != null && !extents.isEmpty())
					{
						extentSetFrame.newWireMesh(new com.renvonix.geometry.ExtentCubeXYZ(extents));
					}
					// The first wrapper to reach a body that is not yet in updatedSolidBodies
					// updates and consolidates its meshes. Later wrappers for the same body skip
					// straight to attaching.
					if (sceneBuilder.updatedSolidBodies.@get(solidBody) == null)
					{
						sceneBuilder.topologyBuilder.updateSolidBody(solidBody, null, true, key, null);
						sceneBuilder.topologyBuilder.consolidateSolidBodyMeshes(solidBody, null);
						sceneBuilder.updatedSolidBodies.@add(solidBody);
					}
					topologyCount = sceneBuilder.topologyBuilder.getTopologyCount(solidBody);
					sceneBuilder.topologyBuilder.attachSolidBody(solidBody, edgesSetFrame, facesSetFrame, consolidatedEdgesSetFrame, consolidatedFacesSetFrame);
				}
			}

			/// <summary>
			/// Returns the first visual frame of the consolidated edges frame, or null when that
			/// frame has no visual-frame set.
			/// </summary>
			public virtual com.renvonix.ui.directX.FrameAdapter getEdgesSetFrame()
			{
				com.fenvovio.jgl.HashSet visualFrames = consolidatedEdgesSetFrame.getVisualFrames();
				if (visualFrames == null)
				{
					return null;
				}
				return (com.renvonix.ui.directX.FrameAdapter) visualFrames.elements().nextElement();
			}

			public virtual com.renvonix.ui.directX.FrameAdapter getExtentSetFrame()
			{
				return extentSetFrame;
			}

			public virtual long getTopologyCount()
			{
				return topologyCount;
			}
		}

		private partial class PrintPatternFrame : com.renvonix.ui.directX.FrameAdapter
		{
			private DrawingSceneBuilder sceneBuilder;

			/// <summary>
			/// Sets the z-buffer override at construction. The stored pattern only reaches callers
			/// through getLinePattern.
			/// </summary>
			public PrintPatternFrame(DrawingSceneBuilder sceneBuilder, com.renvonix.ui.directX.GeometryCanvas canvas, com.renvonix.geometry.ILinePattern pattern) : base(canvas, null, null)
			{
				this.sceneBuilder = sceneBuilder;
				this.pattern = pattern;
				setZBufferOverride(true);
			}

			public override com.renvonix.geometry.ILinePattern getLinePattern()
			{
				// On screen this returns null; only while the canvas is printing is the stored
				// pattern used as the override.
				return isLinePatternOverrideOn() ? pattern : null;
			}

			public override bool isLinePatternOverrideOn()
			{
				return getCanvas().isPrinting();
			}
		}

		private partial class ProjectedVertexFrameAdapter : com.renvonix.ui.directX.FrameAdapter
		{
			private DrawingSceneBuilder sceneBuilder;
			private IDraftingComponent owner;

			/// <summary>
			/// Owner is null until setOwner is called after construction.
			/// </summary>
			public ProjectedVertexFrameAdapter(DrawingSceneBuilder sceneBuilder, IProjectedVertex source) : base(sceneBuilder.canvas, source, null)
			{
				this.sceneBuilder = sceneBuilder;
			}

			public virtual void setOwner(IDraftingComponent owner)
			{
				this.owner = owner;
			}

			public virtual IDraftingComponent getOwner()
			{
				return owner;
			}
		}

		public partial class ReferencePointFrameAdapter : com.renvonix.ui.directX.FrameAdapter
		{
			private DrawingSceneBuilder sceneBuilder;
			private IDraftingComponent owner;

			/// <summary>
			/// Gives the frame a fixed default mesh ID at construction. The owner stays null until
			/// setOwner is called.
			/// </summary>
			public ReferencePointFrameAdapter(DrawingSceneBuilder sceneBuilder, com.renvonix.constraint.IReferencePointUV source) : base(sceneBuilder.canvas, source, null)
			{
				this.sceneBuilder = sceneBuilder;
				setDefaultMeshID(536870912);
			}

			public virtual void setOwner(IDraftingComponent owner)
			{
				this.owner = owner;
			}

			public virtual IDraftingComponent getOwner()
			{
				return owner;
			}
		}

		public partial class SilhouetteEdgeMeshAdapter : com.renvonix.ui.directX.MeshAdapter
		{
			private DrawingSceneBuilder sceneBuilder;

			/// <summary>
			/// Wraps the mesh handle that the source silhouette edge already holds, and marks this
			/// adapter as the primary wrapper for that source.
			/// </summary>
			public SilhouetteEdgeMeshAdapter(DrawingSceneBuilder sceneBuilder, IProjectedFHLSilhouetteEdge source) : base(sceneBuilder.getCanvas(), source, source.getMeshHandle())
			{
				this.sceneBuilder = sceneBuilder;
				setID(16384);
				setPrimaryWrapper(true);
			}
		}

		private partial class SegmentMeshAdapter : com.renvonix.ui.directX.MeshAdapter
		{
			private DrawingSceneBuilder sceneBuilder;
			/// <summary>
			/// figure is the clipped figure as given. renderFigure is either that same object or a
			/// copy with a raised segment count, kept until the screen size calls for a different
			/// count.
			/// </summary>
			private com.renvonix.geometry.FigureUV figure, renderFigure;

			/// <summary>
			/// The clipped figure is passed to the base mesh, so base.getVertices returns its
			/// points. Being marked possibly remedial routes drawing through remedialRender.
			/// </summary>
			public SegmentMeshAdapter(DrawingSceneBuilder sceneBuilder, IProjectedSegment segment, com.renvonix.geometry.FigureUV clippedFigure) : base(sceneBuilder.canvas, segment, clippedFigure, 1)
			{
				this.sceneBuilder = sceneBuilder;
				figure = clippedFigure;
				setPossiblyRemedial(true);
				setPrimaryWrapper(true);
			}

			/// <summary>
			/// Face and vertex data both come from getRenderFigure, so a finer copy replaces the
			/// clipped figure for both at once.
			/// </summary>
			public override int[] getFaceData(com.renvonix.geometry.TransformXYZ visualTransform)
			{
				return getRenderFigure(visualTransform).getFaceData().@get();
			}

			public override com.renvonix.geometry.PointXYZ[] getVertices(com.renvonix.geometry.TransformXYZ visualTransform)
			{
				return floatsAsPointXYZs(getRenderFigure(visualTransform).getVertexData().@get());
			}

			/// <summary>
			/// Returns the screen point for a vertex and caches it by index. The cache is sized
			/// from the vertex array it is given and is rebuilt when that vertex count changes.
			/// It is cleared in remedialRender on forceUpdate or recompute, which is when
			/// cached points would be stale.
			/// </summary>
			public virtual com.ms.wfc.ui.Point getScreenPoint(com.renvonix.geometry.TransformXYZ matrix, com.renvonix.geometry.PointXYZ[] vertices, int index)
			{
				if (screenPoints == null || screenPoints.Length != vertices.Length)
				{
					screenPoints = new com.ms.wfc.ui.Point[vertices.Length];
				}
				if (screenPoints[index] == null)
				{
					com.renvonix.geometry.PointXYZ vertex = vertices[index];
					// The vertex is treated as a row vector times the matrix, with translation in
					// m30..m32. For example, vertex (1,0,0) with m00=2 and m30=5 gives x = 7.
					com.renvonix.geometry.PointXYZ worldPoint = new com.renvonix.geometry.PointXYZ(
						vertex.x * matrix.m00 + vertex.y * matrix.m10 + vertex.z * matrix.m20 + matrix.m30,
						vertex.x * matrix.m01 + vertex.y * matrix.m11 + vertex.z * matrix.m21 + matrix.m31,
						vertex.x * matrix.m02 + vertex.y * matrix.m12 + vertex.z * matrix.m22 + matrix.m32);
					screenPoints[index] = getCanvas().worldToScreen(worldPoint);
				}
				return screenPoints[index];
			}

			private com.renvonix.geometry.FigureUV getRenderFigure(com.renvonix.geometry.TransformXYZ visualTransform)
			{
				// When the base figure has more than two vertices, the screen distance between its
				// first two vertices sets the segment count. For example, points (0,0) and (30,40)
				// are 50 apart, so a copy with 50 segments is made. A distance of 36 or less keeps
				// whichever figure is already in use.
				com.renvonix.geometry.PointXYZ[] vertices = base.getVertices(visualTransform);
				if (vertices.Length > 2)
				{
					com.ms.wfc.ui.Point start = getScreenPoint(visualTransform, vertices, 0);
					com.ms.wfc.ui.Point end = getScreenPoint(visualTransform, vertices, 1);
					int segmentCount = com.ms.vjsharp.util.Utilities.doubleToInt(new com.renvonix.geometry.PointUV(start.x, start.y).distance(new com.renvonix.geometry.PointUV(end.x, end.y)));
					if (segmentCount > 36)
					{
						// A new copy is made only when the wanted count differs from the current
						// copy's, so a steady zoom reuses the same figure.
						if (renderFigure == null || renderFigure.getSegmentCount() != segmentCount)
						{
							renderFigure = figure.copy();
                            renderFigure.setSegmentCount(segmentCount);
						}
					}
				}
				// If no copy was ever needed, the clipped figure itself is used unchanged.
				if (renderFigure == null)
				{
					renderFigure = figure;
				}
				return renderFigure;
			}

			/// <summary>
			/// The input is read as consecutive x, y, z triples. For example, 6 floats give two
			/// points, the first from items 0 to 2.
			/// </summary>
			private com.renvonix.geometry.PointXYZ[] floatsAsPointXYZs(float[] vertexData)
			{
				com.renvonix.geometry.PointXYZ[] points = new com.renvonix.geometry.PointXYZ[vertexData.Length / 3];
				int pointIndex = 0;
				for (int dataIndex = 0; dataIndex < vertexData.Length; dataIndex += 3)
				{
					points[pointIndex] = new com.renvonix.geometry.PointXYZ(vertexData[dataIndex], vertexData[dataIndex + 1], vertexData[dataIndex + 2]);
					pointIndex++;
				}
				return points;
			}

			public override void remedialRender(com.renvonix.geometry.TransformXYZ visualTransform, int color, com.renvonix.geometry.ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool renderOffscreenLines, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj)
			{
				com.renvonix.ui.directX.GeometryCanvas geometryCanvas = getCanvas();
				// On screen the base renderer is used; the code below runs only while printing.
				if (!geometryCanvas.isPrinting())
				{
					base.remedialRender(visualTransform, color, pattern, lineStyleScale, penWidth, forceUpdate, recompute, renderOffscreenLines, busyBodyContextObj);
					return;
				}
				int[] faceData = getFaceData(visualTransform);
				com.renvonix.geometry.PointXYZ[] vertices = getVertices(visualTransform);
				// Cached screen points are dropped when an update is forced or recomputed, because
				// the transform or figure may have changed since they were cached.
				if (forceUpdate || recompute)
				{
					screenPoints = null;
				}
				int position = 0;
				// faceData holds runs of a count followed by that many vertex indices. For
				// example, {2,0,1,3,1,2,3} draws polyline 0-1 and then polyline 1-2-3. A count of
				// zero consumes only its own entry.
				while (position < faceData.Length)
				{
					int pointCount = faceData[position++];
					if (pointCount > 0)
					{
						com.ms.wfc.ui.Point[] points = new com.ms.wfc.ui.Point[pointCount];
						for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
						{
							points[pointIndex] = getScreenPoint(visualTransform, vertices, faceData[position++]);
						}
						// With a pattern the run is drawn as a patterned polyline scaled by
						// lineStyleScale; without one it is drawn as plain lines.
						if (pattern != null)
						{
							geometryCanvas.drawOffscreenPolyLine(points, pattern, color, lineStyleScale, penWidth, true);
						}
						else
						{
							geometryCanvas.drawOffscreenLines(points, color, 0, penWidth, true);
						}
					}
				}
			}
		}

		public partial class ViewDimension : IViewDimension, com.renvonix.engineering.IAlignmentTarget
		{
			private DrawingSceneBuilder sceneBuilder;
			private com.renvonix.engineering.IBlockDimension dimension;
			private IDraftingComponent owner;

			public ViewDimension(DrawingSceneBuilder sceneBuilder, com.renvonix.engineering.IBlockDimension dimension, IDraftingComponent owner)
			{
				this.sceneBuilder = sceneBuilder;
				this.dimension = dimension;
				this.owner = owner;
			}

			/// <summary>
			/// Aligned extents are mapped from view to sheet space; a dimension with no aligned
			/// extents gives null. Every query below is built on this method.
			/// </summary>
			public virtual com.renvonix.geometry.ExtentUV getAlignExtentUV()
			{
				com.renvonix.geometry.ExtentUV alignedExtents = getDimension().getAlignedExtents();
				if (alignedExtents == null)
				{
					return null;
				}
				return getViewToSheetTransform().transform(alignedExtents);
			}

			/// <summary>
			/// Each query returns an empty collection when there are no extents. Boundary queries
			/// list upper before lower. For example, with an owner that is not a drawing view and
			/// extents from (1,2) to (3,6), the boundary points are (3,6) then (1,2).
			/// </summary>
			public virtual com.fenvovio.jgl.Array getBoundaryPoints()
			{
				com.fenvovio.jgl.Array points = new com.fenvovio.jgl.Array();
				com.renvonix.geometry.ExtentUV extents = getAlignExtentUV();
				if (extents != null)
				{
					points.@add(extents.upper);
					points.@add(extents.lower);
				}
				return points;
			}

			/// <summary>
			/// Returns the v coordinates of the upper and lower corners; the example extents give 6
			/// then 2.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getVerticalBoundaryValues()
			{
				com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
				com.renvonix.geometry.ExtentUV extents = getAlignExtentUV();
				if (extents != null)
				{
					values.@add(new java.lang.Double(extents.upper.v));
					values.@add(new java.lang.Double(extents.lower.v));
				}
				return values;
			}

			/// <summary>
			/// Returns the u coordinates of the upper and lower corners; the example extents give 3
			/// then 1.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getHorizontalBoundaryValues()
			{
				com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
				com.renvonix.geometry.ExtentUV extents = getAlignExtentUV();
				if (extents != null)
				{
					values.@add(new java.lang.Double(extents.upper.u));
					values.@add(new java.lang.Double(extents.lower.u));
				}
				return values;
			}

			/// <summary>
			/// Returns the extent center alone; the example extents give (2,4).
			/// </summary>
			public virtual com.fenvovio.jgl.Array getCenterPoints()
			{
				com.fenvovio.jgl.Array points = new com.fenvovio.jgl.Array();
				com.renvonix.geometry.ExtentUV extents = getAlignExtentUV();
				if (extents != null)
				{
					points.@add(extents.getCenter());
				}
				return points;
			}

			/// <summary>
			/// Returns the center's v coordinate alone; the example extents give 4.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getVerticalCenterValues()
			{
				com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
				com.renvonix.geometry.ExtentUV extents = getAlignExtentUV();
				if (extents != null)
				{
					values.@add(new java.lang.Double(extents.getCenter().v));
				}
				return values;
			}

			/// <summary>
			/// Returns the center's u coordinate alone; the example extents give 2.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getHorizontalCenterValues()
			{
				com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
				com.renvonix.geometry.ExtentUV extents = getAlignExtentUV();
				if (extents != null)
				{
					values.@add(new java.lang.Double(extents.getCenter().u));
				}
				return values;
			}

			private com.renvonix.geometry.TransformUV getViewToSheetTransform()
			{
				// Owners that are not drawing views get the identity transform, so their extents
				// are used as they stand.
				return !(owner is IDrawingView) ? com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM : ((IDrawingView)owner).viewToSheet();
			}

			public virtual com.renvonix.engineering.DimensionUV getDimension()
			{
				return dimension.getDimension();
			}

			public virtual com.renvonix.parametrics.IParameter getParameter()
			{
				return dimension.getParameter();
			}

			public virtual com.renvonix.engineering.IBlockDimension getBlockDimension()
			{
				return dimension;
			}

			public virtual IDraftingComponent getOwner()
			{
				return owner;
			}
		}

		private partial class SheetsUpdateHelper
		{
			private DrawingSceneBuilder sceneBuilder, dsi;
			/// <summary>
			/// Each map goes from a sheet to a set of that sheet's changed items in one category.
			/// Being sets, they collapse an item added twice.
			/// </summary>
			private com.fenvovio.jgl.HashMap backgroundsMap, annotationsMap, inhabitantsMap, redlinesMap, hatchesMap, removalsMap, tablesMap;
			/// <summary>
			/// Every sheet that received any item or was added with addSheet. processRemovals
			/// leaves this set unchanged; only reset clears it.
			/// </summary>
			private com.fenvovio.jgl.HashSet updatedSheets;

			public SheetsUpdateHelper(DrawingSceneBuilder sceneBuilder)
			{
				this.dsi = this.sceneBuilder = sceneBuilder;
				backgroundsMap = new com.fenvovio.jgl.HashMap();
				annotationsMap = new com.fenvovio.jgl.HashMap();
				inhabitantsMap = new com.fenvovio.jgl.HashMap();
				redlinesMap = new com.fenvovio.jgl.HashMap();
				hatchesMap = new com.fenvovio.jgl.HashMap();
				removalsMap = new com.fenvovio.jgl.HashMap();
				tablesMap = new com.fenvovio.jgl.HashMap();
				updatedSheets = new com.fenvovio.jgl.HashSet();
			}

			/// <summary>
			/// With a null sheet both the item and the sheet are ignored. Otherwise the sheet is
			/// marked updated and the item joins that sheet's set, which is created on first use.
			/// </summary>
			public virtual void @add(com.fenvovio.jgl.HashMap sheetItemMap, IDrawingSheet sheet, object item)
			{
				if (sheet != null)
				{
					updatedSheets.@add(sheet);
					com.fenvovio.jgl.HashSet items = (com.fenvovio.jgl.HashSet) sheetItemMap.@get(sheet);
					if (items == null)
					{
						items = new com.fenvovio.jgl.HashSet();
						items.@add(item);
						sheetItemMap.@add(sheet, items);
					}
					else
					{
						items.@add(item);
					}
				}
			}

			public virtual void addAnnotation(com.renvonix.engineering.IAnnotationHolder annotation, IDrawingSheet sheet)
			{
				@add(annotationsMap, sheet, annotation);
			}

			public virtual void addBackground(ISheetInhabitant background, IDrawingSheet sheet)
			{
				@add(backgroundsMap, sheet, background);
			}

			public virtual void addHatch(com.renvonix.engineering.Hatch hatch, IDrawingSheet sheet)
			{
				@add(hatchesMap, sheet, hatch);
			}

			public virtual void addInhabitant(ISheetInhabitant inhabitant, IDrawingSheet sheet)
			{
				@add(inhabitantsMap, sheet, inhabitant);
			}

			public virtual void addRedline(com.renvonix.engineering.IRedlineHolder redline, IDrawingSheet sheet)
			{
				@add(redlinesMap, sheet, redline);
			}

			public virtual void addRemoval(object removal, IDrawingSheet sheet)
			{
				@add(removalsMap, sheet, removal);
			}

			public virtual void addSheet(IDrawingSheet sheet)
			{
				if (sheet != null)
				{
					updatedSheets.@add(sheet);
				}
			}

			public virtual void addTable(IDrawingTable table, IDrawingSheet sheet)
			{
				@add(tablesMap, sheet, table);
			}

			/// <summary>
			/// Returns a wrapper for every sheet in the drawing, whether or not it was updated.
			/// Sheets for which the canvas yields no visual are skipped.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getAllSheetWrappers()
			{
				com.fenvovio.jgl.Sequence wrappers = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator sheets = sceneBuilder.context.getDrawing().getSheets().start();
				while (!sheets.atEnd())
				{
					DrawingSceneBuilder.DrawingSheetWrapper wrapper = (DrawingSceneBuilder.DrawingSheetWrapper) sceneBuilder.getCanvas().forceVisualForObject(sheets.nextElement());
					if (wrapper != null)
					{
                        wrappers.@add(wrapper);
					}
				}
				return wrappers;
			}

			public virtual com.fenvovio.jgl.HashSet getSheets()
			{
				return updatedSheets;
			}

			/// <summary>
			/// Returns wrappers only for the sheets recorded since the last reset, in set iteration
			/// order, skipping sheets without a visual.
			/// </summary>
			public virtual com.fenvovio.jgl.Sequence getSheetWrappers()
			{
				com.fenvovio.jgl.Sequence wrappers = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.HashSetIterator sheets = getSheets().begin();
				while (!sheets.atEnd())
				{
					DrawingSceneBuilder.DrawingSheetWrapper wrapper = (DrawingSceneBuilder.DrawingSheetWrapper) sceneBuilder.getCanvas().forceVisualForObject(sheets.@get());
					if (wrapper != null)
					{
                        wrappers.@add(wrapper);
					}
					sheets.advance();
				}
				return wrappers;
			}

			/// <summary>
			/// Each removal recorded for a sheet is taken out of every category set of that same
			/// sheet. Removals on one sheet never touch another sheet's items. This must run after
			/// the adds it should cancel, and removalsMap itself stays filled until reset.
			/// </summary>
			public virtual void processRemovals()
			{
				java.util.Enumeration sheets = removalsMap.keys();
				while (sheets.hasMoreElements())
				{
					IDrawingSheet sheet = (IDrawingSheet) sheets.nextElement();
					com.fenvovio.jgl.HashSet removals = (com.fenvovio.jgl.HashSet) removalsMap.@get(sheet);
					if (removals == null)
					{
						continue;
					}
					java.util.Enumeration removedItems = removals.elements();
					while (removedItems.hasMoreElements())
					{
						object removal = removedItems.nextElement();
						if (removal == null)
						{
							continue;
						}
						com.fenvovio.jgl.HashSet annotations = (com.fenvovio.jgl.HashSet) annotationsMap.@get(sheet);
						if (annotations != null)
						{
							annotations.@remove(removal);
						}
						com.fenvovio.jgl.HashSet redlines = (com.fenvovio.jgl.HashSet) redlinesMap.@get(sheet);
						if (redlines != null)
						{
							redlines.@remove(removal);
						}
						com.fenvovio.jgl.HashSet hatches = (com.fenvovio.jgl.HashSet) hatchesMap.@get(sheet);
						if (hatches != null)
						{
							hatches.@remove(removal);
						}
						com.fenvovio.jgl.HashSet inhabitants = (com.fenvovio.jgl.HashSet) inhabitantsMap.@get(sheet);
						if (inhabitants != null)
						{
							inhabitants.@remove(removal);
						}
						com.fenvovio.jgl.HashSet tables = (com.fenvovio.jgl.HashSet) tablesMap.@get(sheet);
						if (tables != null)
						{
							tables.@remove(removal);
						}
						com.fenvovio.jgl.HashSet backgrounds = (com.fenvovio.jgl.HashSet) backgroundsMap.@get(sheet);
						if (backgrounds != null)
						{
							backgrounds.@remove(removal);
						}
					}
				}
			}

			/// <summary>
			/// Clears every category map and the updated-sheet set, so the next batch of changes
			/// starts empty.
			/// </summary>
			public virtual void reset()
			{
				backgroundsMap.clear();
				annotationsMap.clear();
				inhabitantsMap.clear();
				tablesMap.clear();
				redlinesMap.clear();
				hatchesMap.clear();
				removalsMap.clear();
				updatedSheets.clear();
			}
		}
	}
}
