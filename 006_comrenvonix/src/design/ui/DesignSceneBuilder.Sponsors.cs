/*
 * Nested types of DesignSceneBuilder that turn design objects into frames on the builder's
 * geometry canvas. Each FactorySponsor subclass keeps a reference to the builder, and its
 * newInstance wraps one source object in a matching frame adapter. The axis, plane and point
 * adapters build their meshes in updateSource, which their constructors call last. An axis or
 * plane is drawn at its stored design size unless the builder asks for default sizes or the stored
 * geometry is missing or empty. In that case the size comes from the owning design's extents, or
 * from the builder's unit-based extents when there are none. The plane adapter also keeps a
 * separate highlight frame whose optional normal arrow is registered with the builder's arrow
 * collection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.server;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using Class = java.lang.Class;

namespace com.renvonix.design.ui
{
	public sealed partial class DesignSceneBuilder : SceneBuilder
	{
		#region nested classes

		/// <summary>
		/// Draws an axis reference instance as a single wire line mesh, rebuilt from scratch on
		/// every updateSource.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class AxisInstanceFrameAdapter : FrameAdapter
		{
			/// <summary>
			/// The builder and source axis are assigned before updateSource runs, because
			/// updateSource reads both to size and place the line.
			/// </summary>
			public AxisInstanceFrameAdapter(DesignSceneBuilder b, GeometryCanvas canvas, object source) : 
				base(canvas, source, null)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
				this.sourceAxis = (AxisInstance)source;
				this.setDefaultMeshID(AXIS_MESH_PRIORITY);
				this.updateSource();
			}
			
			
			public override object getSource()
			{
				return (AxisInstance)this.sourceAxis;
			}
			
			/// <summary>
			/// The previous meshes are released first, so repeated updates replace the line instead
			/// of adding another one each time.
			/// </summary>
			public override void updateSource()
			{
				// Held constant at true, so setSkipPick below receives the negation of the
				// instance's visibility: a visible axis (true ^ true = false) stays pickable and a
				// hidden one is skipped.
				bool isWiredMeshVisible = true;
				this.releaseAllMeshes();
				
				// When the builder asks for default sizes, the stored design line is never read
				// and the length is always computed below.
				bool useDefaultSize = this.sceneBuilder.getDefaultSizeReferenceGeometry();
				LineXYZ designLineXYZ = null;
				if (!useDefaultSize)
				{
					designLineXYZ = this.sourceAxis.getDesignAxis().getLine();
				}
				
				// A stored line whose start equals its end has no usable direction or length, so
				// it takes the same computed path as a missing line.
				if (useDefaultSize || designLineXYZ == null || designLineXYZ.getEnd().Equals(designLineXYZ.getStart()))
				{
					AxisXYZ axisLine = this.sourceAxis.getAxis();
					double startScale = 1.0;
					double endScale = 1.0;
					
					ExtentXYZ extents = this.sceneBuilder.findExtentsForDesign(((MatingInstance)this.sourceAxis).getOwner());
					if (extents != null && !extents.isEmpty())
					{
						// Adding a zero-size box at the origin grows the extents to contain the
						// origin; for example an x range of [2, 5] becomes [0, 5]. fv then runs
						// from the origin to the upper corner and lv from the lower corner back to
						// the origin.
						extents = extents.add(new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ));
						VectorXYZ fv = new VectorXYZ(PointXYZ.ORIGIN_XYZ, extents.upper);
						VectorXYZ lv = new VectorXYZ(extents.lower, PointXYZ.ORIGIN_XYZ);
						// The front of the returned sequence is read as the start scale and the
						// back as the end scale, both as boxed Doubles.
						Sequence scaleFactors = axisLine.getScaleFactor(fv, lv);
						
						startScale = (double)((java.lang.Double)scaleFactors.front()).doubleValue();
						endScale = (double)((java.lang.Double)scaleFactors.back()).doubleValue();
					}
					else
					{
						// With no design extents, each half of the axis is 0.81 × the unit-based
						// extents / 2. With unit extents of 100 this gives 40.5 on each side, 81
						// in total.
						startScale = (this.sceneBuilder.getUnitBasedExtents() * 0.81) / 2.0;
						endScale = startScale;
					}
					
					PointXYZ startPt = axisLine.direction.normalize().scale(startScale).asPoint();
					PointXYZ endPt = axisLine.direction.normalize().scale(endScale).asPoint();
					// The line runs from origin + direction × startScale to origin − direction ×
					// endScale, using the normalized direction. For origin (0,0,0), direction
					// (0,0,2) and both scales 40.5, it runs from (0,0,40.5) to (0,0,−40.5).
					designLineXYZ = new LineXYZ(axisLine.origin.add(startPt), axisLine.origin.subtract(endPt));
				}
				
				MeshAdapter axisMesh = this.newWireMesh(designLineXYZ);
				axisMesh.setVisible(((ReferenceGeometryInstance)this.sourceAxis).isVisible());
				this.setSkipPick((((ReferenceGeometryInstance)this.sourceAxis).isVisible() ^ isWiredMeshVisible));
			}

			public DesignSceneBuilder sceneBuilder;

			private AxisInstance sourceAxis;
		}
		
		
		
		/// <summary>
		/// Draws a plane reference instance as a rectangle. Its outline and optional translucent
		/// fill live in two child frames, and a separate highlight frame repeats the outline and
		/// label and can carry a normal arrow.
		/// </summary>
		[JavaFlags(33)]
		[InnerAttribute()]
		public class PlaneInstanceFrameAdapter : FrameAdapter
		{
			/// <summary>
			/// penWidth is set before updateSource, because updateSource passes it to the newly
			/// created outline frame.
			/// </summary>
			public PlaneInstanceFrameAdapter(DesignSceneBuilder b, GeometryCanvas canvas, object source) : 
				base(canvas, source, null)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
				this.penWidth = 1;
				this.sourcePlane = (PlaneInstance)source;
				this.setDefaultMeshID(PLANE_MESH_PRIORITY);
				this.updateSource();
			}
			
			
			/// <summary>
			/// The arrow scale frame is removed from the builder's arrow collection and cleared
			/// before any frame is detached. All four fields are then nulled, so a second call, or
			/// a call before any highlight exists, does nothing.
			/// </summary>
			public virtual void cleanupHighLightFrame()
			{
				if (this.arrowScaleFrame != null)
				{
					this.sceneBuilder.removeFromArrowFrameCollection(this.arrowScaleFrame);
					this.arrowScaleFrame.clearRecursive();
				}
				if (this.highLightFrame != null)
				{
					this.highLightFrame.remove();
				}
				if (this.arrowScaleFrame != null)
				{
					this.arrowScaleFrame.remove();
				}
				if (this.arrowTransFrame != null)
				{
					this.arrowTransFrame.remove();
				}
				if (this.arrowFrame != null)
				{
					this.arrowFrame.remove();
				}
				this.highLightFrame = null;
				this.arrowScaleFrame = null;
				this.arrowTransFrame = null;
				this.arrowFrame = null;
			}
			
			
			public override object getSource()
			{
				return (PlaneInstance)this.sourcePlane;
			}
			
			
			public virtual TransformXYZ getDesignTransform()
			{
				DesignInstance design = ((MatingInstance)this.sourcePlane).getOwner();
				return design.getTransform();
			}
			
			
			public virtual FrameAdapter getHighLightFrame()
			{
				return this.highLightFrame;
			}
			
			
			/// <summary>
			/// The width is stored so that outline frames rebuilt by a later updateSource keep it.
			/// It is applied immediately only when an outline frame already exists.
			/// </summary>
			public override void setPenWidth(int penWidth)
			{
				this.penWidth = penWidth;
				if (this.outLineFrame != null)
				{
					this.outLineFrame.setPenWidth(penWidth);
				}
			}
			
			/// <summary>
			/// Rebuilds the whole plane display in plane-local UV coordinates. This means clearing
			/// the old children and highlight, computing the rectangle extents, creating the
			/// outline and fill meshes, setting visibility and picking, and adding the label and
			/// highlight. The plane transform is applied last.
			/// </summary>
			public override void updateSource()
			{
				bool isWiredMeshVisible = true;
				DesignSceneBuilder.PlaneInstanceFrameAdapter f = this;
				PlaneXYZ plane = this.sourcePlane.getPlane();
				IDesignPlane designPlane = ((PlaneInstance)this.sourcePlane).getDesignPlane();
				DesignInstance design = ((MatingInstance)this.sourcePlane).getOwner();
				// The highlight frame comes from the canvas rather than from newChild, so clearing
				// this frame's children does not reach it. cleanupHighLightFrame detaches it
				// separately.
				f.clearRecursive();
				this.cleanupHighLightFrame();
				this.labelFrame = null;
				this.outLineFrame = this.newChild();
				this.outLineFrame.setPenWidth(this.penWidth);
				this.fillFrame = this.newChild();
				this.fillFrame.setColorOverride(true);
				// The fill frame overrides its colour with a transparent variant of this frame's
				// colour, so the shaded rectangle does not hide geometry behind it.
				this.fillFrame.setColor(DesignSceneBuilder.makeColorTransparent(this.getColor()));
				this.outLineFrame.setDefaultMeshID(PLANE_MESH_PRIORITY);
				this.fillFrame.setDefaultMeshID(PLANE_MESH_PRIORITY);
				Profile p = ClientContext.getSingleton().getUserProfile();
				Profile options = (Profile)p.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				// Shading is on only when the general options profile holds Boolean TRUE under
				// this key; a missing or different value leaves the fill mesh uncreated.
				bool isShadedMeshVisible = java.lang.Boolean.TRUE.Equals(options.getValue("Shade Reference planes"));
				
				ExtentUV designExtentUV = null;
				MeshAdapter outlineMesh = null;
				// The canvas's visible span multiplied by the builder's unit scale magnitude. It
				// becomes the scale of the normal arrow in prepareHighLightFrame.
				double viewableSpace = this.getCanvas().getVisibleSpan() * this.sceneBuilder.currentUnitScaleFactor.magnitude;
				bool isPlaneExactBound;
				bool useDefaultSize = this.sceneBuilder.getDefaultSizeReferenceGeometry();

				if (!useDefaultSize)
				{
					designExtentUV = this.sourcePlane.getDesignPlane().getExtents();
				}
				// True whenever stored extents were read. An empty stored extent therefore still
				// counts as exact, and the computed fallback rectangle is then not expanded below.
				isPlaneExactBound = designExtentUV != null;
				
				if (useDefaultSize || designExtentUV == null || designExtentUV.isEmpty())
				{					
					ExtentXYZ extents = this.sceneBuilder.findExtentsForDesign(design);
					if (extents != null && !extents.isEmpty())
					{
						extents = extents.add(new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ));
						// The design extents, enlarged to include the origin, are mapped into the
						// plane's UV coordinates, so the rectangle covers the design as seen on
						// the plane.
						designExtentUV = plane.mapXYZtoUV(extents);
						
						double extentHeight = designExtentUV.getHeight();
						double extentWidth = designExtentUV.getWidth();
						// A design with no extent across the plane would give a zero-width
						// rectangle, so u is widened by half the height on each side. For example,
						// width 0 and height 10 give a 10 × 10 rectangle. If both are zero,
						// neither branch changes anything.
						if (System.Math.Abs(extentWidth) < 1E-10) //if width of extent is zero
						{
							PointUV lower = new PointUV(designExtentUV.lower.u - (extentHeight / 2), designExtentUV.lower.v);
							PointUV upper = new PointUV(designExtentUV.upper.u + (extentHeight / 2), designExtentUV.upper.v);
							designExtentUV = new ExtentUV(lower, upper);
						}
						else if (System.Math.Abs(extentHeight) < 1E-10) //if height of extent is zero
						{
							PointUV lower = new PointUV(designExtentUV.lower.u, designExtentUV.lower.v - (extentWidth / 2));
							PointUV upper = new PointUV(designExtentUV.upper.u, designExtentUV.upper.v + (extentWidth / 2));
							designExtentUV = new ExtentUV(lower, upper);
						}
					}
					else
					{						
						// Without design extents, a square of side 0.673 × the unit-based extents
						// is centred on the plane origin. Unit extents of 100 give u and v from
						// −33.65 to 33.65.
						double defaultExtent = this.sceneBuilder.getUnitBasedExtents() * 0.673;
						designExtentUV = new ExtentUV(-defaultExtent / 2, -defaultExtent / 2, defaultExtent / 2, defaultExtent / 2);
					}
				}

				double width = designExtentUV.getWidth();
				double height = designExtentUV.getHeight();
				if (!isPlaneExactBound)
				{
					//Expand the default size by 5.7% of the smaller dimensions
					//of the plane
					designExtentUV = designExtentUV.expand((width > height ? height : width) * (1.057 - 1.0));
				}

				outlineMesh = this.newWireMesh(new RectangleUV(designExtentUV));
				MeshAdapter shadedMesh = null;
				
				if (isShadedMeshVisible)
				{
					shadedMesh = this.newSolidMesh(new RectangleUV(designExtentUV));
				}
				
				// The meshes were created on this frame, so each is added to its child frame and
				// then removed from this one. Pen width and fill colour then come from the child
				// frame that owns the mesh.
				this.outLineFrame.addVisualMesh(outlineMesh);
				f.removeVisualMesh(outlineMesh);
				if (shadedMesh != null)
				{
					this.fillFrame.addVisualMesh(shadedMesh);
					f.removeVisualMesh(shadedMesh);
				}

				bool isVisible = sourcePlane.isVisible();
				outlineMesh.setVisible(isVisible);
				if (shadedMesh != null)
				{
					shadedMesh.setVisible(isVisible);
				}
				// The same visibility rule as the axis adapter applies to this frame and the
				// outline, while the fill frame is always skipped so picks land on the outline.
				this.setSkipPick((isVisible ^ isWiredMeshVisible));
				this.outLineFrame.setSkipPick((isVisible ^ isWiredMeshVisible));
				this.fillFrame.setSkipPick(true);

				// A text label is made only for a primary plane of the current design. Otherwise
				// labelFrame stays null from the reset above and is passed as null to the
				// highlight frame.
				if ((designPlane is IDesignPrimaryPlane) && design.isCurrent())
				{
					labelFrame = this.sceneBuilder.makePlaneTextLabelFrame(this, plane, designExtentUV, isVisible);
				}
				// This must follow the outline and label set-up, because prepareHighLightFrame
				// adds both frames to the highlight.
				prepareHighLightFrame(plane, designExtentUV, viewableSpace);

				// All meshes were built in UV coordinates, and the plane's transform places them
				// in world space.
				this.setTransform(plane.asTransform());
			}

			/// <summary>
			/// Builds the chain highlight → translation to the rectangle centre → uniform scale by
			/// arrowScale → optional arrow. The highlight frame also gets the plane transform, so
			/// the arrow starts at the rectangle centre and points along the plane-local Z axis.
			/// </summary>
			private void prepareHighLightFrame(PlaneXYZ plane, ExtentUV extents, double arrowScale)
			{
				this.highLightFrame = this.getCanvas().newFrameAdapter();
				this.arrowTransFrame = this.highLightFrame.newChild();
				this.arrowTransFrame.setTransform(TransformXYZ.newTranslation(extents.getCenter().asXYZ()));
				this.arrowScaleFrame = this.arrowTransFrame.newChild();
				this.arrowScaleFrame.setTransform(TransformXYZ.newScale(arrowScale));
				this.highLightFrame.setTransform(plane.asTransform());
				Profile p = ClientContext.getSingleton().getUserProfile();
				Profile options = (Profile)p.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				bool shouldShowPlaneNormals = java.lang.Boolean.TRUE.Equals(options.getValue("Show plane normals"));
				if (shouldShowPlaneNormals)
				{
					DisplayAxis da = new DisplayAxis(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_Z);
					this.arrowFrame = this.getCanvas().newFrameForObject(da);
					this.arrowScaleFrame.addChild(this.arrowFrame);
					// The scale frame is registered with the builder only when normals are shown,
					// but cleanupHighLightFrame removes it from the collection whenever it exists.
					this.sceneBuilder.addToArrowFrameCollection(this.arrowScaleFrame);
				}
				this.highLightFrame.addVisual(this.outLineFrame);
				this.highLightFrame.addVisual(this.labelFrame);
			}

			public DesignSceneBuilder sceneBuilder;

			private int penWidth;
			private PlaneInstance sourcePlane;
			private FrameAdapter outLineFrame;
			private FrameAdapter fillFrame;
			private FrameAdapter labelFrame;
			private FrameAdapter highLightFrame;
			private FrameAdapter arrowTransFrame;
			private FrameAdapter arrowScaleFrame;
			private FrameAdapter arrowFrame;
		}
		
		
		/// <summary>
		/// Draws a point reference instance as a preloaded billboard marker placed by translation,
		/// with no mesh rebuilding on update.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class PointInstanceFrameAdapter : FrameAdapter
		{
			public PointInstanceFrameAdapter(DesignSceneBuilder b, GeometryCanvas canvas, object source) : 
				base(canvas, source, null)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
				this.sourcePoint = (PointInstance)source;
				this.setDefaultMeshID(POINT_MESH_PRIORITY);
				this.newPreloadedBillboardMesh(DesignSceneBuilder.FACE_MESH_PRIORITY, 7, 7);
				this.updateSource();
			}
			
			
			public override object getSource()
			{
				return (PointInstance)this.sourcePoint;
			}
			
			
			/// <summary>
			/// Moves the frame to the current point. A hidden point detaches itself from its
			/// parent, and nothing here reattaches it when it becomes visible again.
			/// </summary>
			public override void updateSource()
			{
				PointXYZ designPoint = this.sourcePoint.getPoint();
				this.setTransform(TransformXYZ.newTranslation(designPoint));
				if (!((ReferenceGeometryInstance)this.sourcePoint).isVisible() && this.getParent() != null)
				{
					this.getParent().removeChild(this);
				}
			}

			public DesignSceneBuilder sceneBuilder;

			private PointInstance sourcePoint;
		}


		[JavaFlags(32)]
		[InnerAttribute()]
		public partial class DesignPartInstanceWrapper : FrameAdapter
		{
			/// <summary>
			/// Gives each vertex hot-spot frame a billboard marker, records the frame in the
			/// wrapper's vertexHotSpots list, and places it at the vertex through update.
			/// </summary>
			[InnerAttribute()]
			[JavaFlags(32)]
			public class VertexHotSpotSpecializer : FrameSpecializer
			{
				public override void initialize(FrameAdapter frame, object source)
				{
					frame.setDefaultMeshID(VERTEX_HOTSPOT_PRIORITY);
					MeshAdapter marker = frame.newPreloadedBillboardMesh(14, 2, 2);
					this.wrapper.vertexHotSpots.add(frame);
					update(frame, source);
				}
			
			
				public override void update(FrameAdapter frame, object source)
				{
					// The source must be a VertexInstance, or the cast throws
					// InvalidCastException.
					frame.setTransform(TransformXYZ.newTranslation(((VertexInstance)source).getPoint()));
				}
			
				public VertexHotSpotSpecializer(DesignPartInstanceWrapper b)
				{
					this.wrapper = b;
					if (b == null)
						ObjectImpl.getClass(b);
				}

				public DesignPartInstanceWrapper wrapper;
			}
		}
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public partial class SurfaceInstanceWrapper : FrameAdapter
		{
			[InnerAttribute()]
			[JavaFlags(32)]
			public class SurfaceVertexHotSpotSpecializer : FrameSpecializer
			{
				/// <summary>
				/// Same set-up as the part vertex specializer, but with the surface vertex mesh
				/// priority and registration in the surface wrapper's list.
				/// </summary>
				public override void initialize(FrameAdapter frame, object source)
				{
					frame.setDefaultMeshID(SURFACE_VERTEX_MESH_PRIORITY);
					MeshAdapter marker = frame.newPreloadedBillboardMesh(14, 2, 2);
					this.wrapper.vertexHotSpots.add(frame);
					update(frame, source);
				}
			
			
				public override void update(FrameAdapter frame, object source)
				{
					frame.setTransform(TransformXYZ.newTranslation(((VertexInstance)source).getPoint()));
				}
			
				public SurfaceVertexHotSpotSpecializer(SurfaceInstanceWrapper b)
				{
					this.wrapper = b;
					if (b == null)
						ObjectImpl.getClass(b);
				}

				public SurfaceInstanceWrapper wrapper;
			}
		}
		
		
		/// <summary>
		/// Orders pick results by priority, with distance from the camera breaking ties.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class PickPriorityComparator : BinaryPredicate
		{
			/// <summary>
			/// Returns true when first has the higher priority, or equal priority and a greater
			/// camera distance. Priorities 3 and 2 give true; equal priorities with distances 5 and
			/// 8 give false.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				PickData firstPick = (PickData)first;
				PickData secondPick = (PickData)second;
				int firstPriority = firstPick.getPriority();
				int secondPriority = secondPick.getPriority();
				bool rv;
				if (firstPriority == secondPriority)
				{
					rv = firstPick.getDistanceFromCamera() > secondPick.getDistanceFromCamera();
				}
				else
				{
					rv = firstPriority > secondPriority;
				}

				return rv;
			}
			
			
			public PickPriorityComparator(DesignSceneBuilder b)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			public DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		
		
		/// <summary>
		/// Each sponsor passes its Class argument to FactorySponsor and keeps the builder, and
		/// newInstance creates a fresh adapter for every source it is given. This one creates trail
		/// segment frames on the builder's canvas.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class TrailSegmentSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				return new TrailSegmentFrameAdapter(this.sceneBuilder, sceneBuilder.getCanvas(), source);
			}
			
			
			public TrailSegmentSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class CoordinateSystemSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// The source is cast to CoordinateSystemXYZ, so any other source type throws
				// InvalidCastException.
				return new CoordinateSystemFrameAdapter(this.sceneBuilder, sceneBuilder.getCanvas(), (CoordinateSystemXYZ)source);
			}
			
			
			public CoordinateSystemSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class DisplayAxisSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// Creates a display axis frame; prepareHighLightFrame builds its plane-normal
				// arrow through the canvas's newFrameForObject with a DisplayAxis source.
				return new DisplayAxisFrameAdapter(sceneBuilder, sceneBuilder.getCanvas(), source);
			}
			
			
			public DisplayAxisSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class PlaneInstanceSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// Every PlaneInstanceFrameAdapter built here runs its full updateSource in its
				// constructor, including reading the user profile.
				return new PlaneInstanceFrameAdapter(this.sceneBuilder, sceneBuilder.getCanvas(), source);
			}
			
			
			public PlaneInstanceSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}


		[JavaFlags(32)]
		[InnerAttribute()]
		public class AxisInstanceSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				return new AxisInstanceFrameAdapter(this.sceneBuilder, sceneBuilder.getCanvas(), source);
			}
			
			
			public AxisInstanceSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class PointInstanceSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				return new PointInstanceFrameAdapter(this.sceneBuilder, sceneBuilder.getCanvas(), source);
			}
			
			
			public PointInstanceSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class AnnotationSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// The sponsor itself, not the builder, is passed in, and the adapter reaches the
				// builder through it for the leader scale.
				return new DecalAnnotationAdapter(this, sceneBuilder.getCanvas(), source, null);
			}
			
			
			public AnnotationSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(32)]
			[InnerAttribute()]
			public class DecalAnnotationAdapter : DecalAnnotationFrameAdapter
			{
				public override Annotation getAnnotation()
				{
					// The source must implement IAnnotationHolder; the annotation is fetched on
					// each call rather than stored.
					return ((IAnnotationHolder)getSource()).getAnnotation();
				}
				
				public override int getAnnotationColor()
				{
					// Annotations drawn by this adapter are always white, returned as an ARGB
					// integer.
					return Color.White.ToArgb();
				}
				
				public override double getLeaderScaleFactor()
				{
					// Leader arrows use the builder's dimension arrow scale, so they follow any
					// change to it.
					return this.sponsor.sceneBuilder.getDimensionArrowScale();
				}
				
				public DecalAnnotationAdapter(DesignSceneBuilder.AnnotationSponsor b, GeometryCanvas d1, object d2, FrameAdapter d3) : 
					base(d1, d2, d3)
				{
					this.sponsor = b;
					if (b == null)
						ObjectImpl.getClass(b);
				}

				private DesignSceneBuilder.AnnotationSponsor sponsor;
			}
		}
		
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class RedlineSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// As with annotations, the sponsor is handed to the adapter along with the
				// builder's canvas.
				return new RedlineAdapter(this, sceneBuilder.getCanvas(), source, null);
			}
			
			
			public RedlineSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(32)]
			[InnerAttribute()]
			public class RedlineAdapter : RedlineFrameAdapter
			{
				public override Redline getRedline()
				{
					return ((IRedlineHolder)this.getSource()).getRedline();
				}
				
				public override com.ms.wfc.ui.Point getScreenPoint(PointXYZ point)
				{
					// Converts a world point to screen coordinates through the adapter's canvas.
					return this.getCanvas().worldToScreen(point);
				}
				
				public RedlineAdapter(DesignSceneBuilder.RedlineSponsor b, GeometryCanvas d1, object d2, FrameAdapter d3) : 
					base(d1, d2, d3)
				{
					this.sponsor = b;
					if (b == null)
						ObjectImpl.getClass(b);
				}

				private DesignSceneBuilder.RedlineSponsor sponsor;
			}
		}


		[JavaFlags(32)]
		[InnerAttribute()]
		public class PartInstanceSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// The part wrapper is given only the builder and the PartInstance, with no canvas
				// argument.
				return new DesignPartInstanceWrapper(this.sceneBuilder, (PartInstance)source);
			}
			
			
			public PartInstanceSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public class SurfaceInstanceSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// The source is cast to SurfaceInstance before the wrapper is built.
				return new SurfaceInstanceWrapper(this.sceneBuilder, (SurfaceInstance)source);
			}
			
			
			public SurfaceInstanceSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		
		
		[JavaFlags(32)]
		[InnerAttribute()]
		public partial class TaggedFieldSponsor : FactorySponsor
		{
			public override object newInstance(object source)
			{
				// The mesh priority is set on the new adapter after construction, so the tagged
				// field frame uses DIMENSION_MESH_PRIORITY.
				FrameAdapter adapter = new DecalTaggedFieldAdapter(this, sceneBuilder.getCanvas(), (ITaggedFieldDefinition)source, null);
				adapter.setDefaultMeshID(DIMENSION_MESH_PRIORITY);
				return adapter;
			}
			
			
			public TaggedFieldSponsor(DesignSceneBuilder b, Class dummy0) : 
				base(dummy0)
			{
				this.sceneBuilder = b;
				if (b == null)
					ObjectImpl.getClass(b);
			}

			DesignSceneBuilder sceneBuilder;
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			[JavaFlags(32)]
			[InnerAttribute()]
			public partial class DecalTaggedFieldAdapter : TaggedFieldAdapter
			{
				/// <summary>
				/// Always true, so tagged fields made by this sponsor take the decal path.
				/// </summary>
				public override bool useDecal()
				{
					return true;
				}
			}
		}
		
		
		#endregion nested classes
	}
}
