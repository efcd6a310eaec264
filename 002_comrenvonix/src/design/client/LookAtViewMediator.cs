/*
 * Builds a view plane for a look-at command from two user selections: a planar source that
 * supplies the normal, and an optional direction source that fixes the in-plane u axis. The nested
 * SelectionObserver is added to the context on activate and removed on deactivate. It checks each
 * selected candidate against the current interest area and writes accepted ones straight into this
 * mediator's fields. canCommit rebuilds viewPlane from those fields on every call, applying member
 * transforms, turning u toward the point from getViewCenter and honouring the reversed flag.
 * Deactivation and the two reset methods clear the selections and the cached plane.
 */
using com.renvonix.geometry;
using com.renvonix.utils;
using System;
namespace com.renvonix.design.client
{
	public sealed class LookAtViewMediator : DesignMediator
	{
		/// <summary>
		/// Interest area in which the observer accepts a plane, a face that has a normal plane, or
		/// a sketch as the normal source; onActivate makes it current.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea SELECT_PLANAR_ENTITY = new com.renvonix.utils.InterestArea("SELECT_PLANAR_ENTITY");
		/// <summary>
		/// Interest area in which the observer accepts an axis, face, plane or straight edge as the
		/// u-direction source; this class never makes it current itself.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea SELECT_U_VECTOR_ENTITY = new com.renvonix.utils.InterestArea("SELECT_U_VECTOR_ENTITY");
		/// <summary>
		/// When true, canCommit flips the final u direction after every other orientation step.
		/// </summary>
		private bool reversed;
		/// <summary>
		/// Set to false on each activation and read through isApplied.
		/// </summary>
		private bool applied;
		private com.renvonix.design.client.MatingInstance uDirectionSourceInstance;
		/// <summary>
		/// Typed as object because the observer may store an IDesignSketch here as well as mating
		/// instances.
		/// </summary>
		private object normalSourceInstance;
		/// <summary>
		/// Result of the last canCommit, with null meaning no usable plane; cleared by deactivation
		/// and by either reset method.
		/// </summary>
		private com.renvonix.geometry.PlaneXYZ viewPlane;
		private com.renvonix.utils.SelectionRebroadcaster selectionObserver;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public LookAtViewMediator(com.renvonix.design.client.DesignContext context) : base(context)
		{
			this.viewPlane = null;
			// The mediator is passed twice: once as the object whose fields the observer writes,
			// and once as the Notable source handed to the base rebroadcaster.
			this.selectionObserver = new com.renvonix.design.client.LookAtViewMediator.SelectionObserver(this, this);
		}
		public void apply()
		{
		}
		/// <summary>
		/// Recomputes viewPlane from the stored selections and returns whether a plane resulted;
		/// getViewPlane returns this cached result, so it reflects the last call here.
		/// </summary>
		public override bool canCommit()
		{
			com.renvonix.geometry.VectorXYZ vectorXYZ = null;
			com.renvonix.geometry.PointXYZ pointXYZ = null;
			bool result;
			// With no normal source nothing is recomputed, and the result only reports whether a
			// plane is still cached.
			if (this.normalSourceInstance == null)
			{
				result = (this.viewPlane != null);
			}
			else
			{
				// Cleared first so that a source of an unrecognised type leaves the plane null and
				// canCommit returns false.
				this.viewPlane = null;
				if (this.normalSourceInstance is com.renvonix.design.client.PlaneInstance)
				{
					this.viewPlane = ((com.renvonix.design.client.PlaneInstance)this.normalSourceInstance).getPlane();
				}
				else
				{
					if (this.normalSourceInstance is com.renvonix.design.client.FaceInstance)
					{
						this.viewPlane = ((com.renvonix.design.client.FaceInstance)this.normalSourceInstance).getFace().getNormalPlane();
					}
					else
					{
						if (this.normalSourceInstance is com.renvonix.design.IDesignSketch)
						{
							this.viewPlane = ((com.renvonix.design.IDesignSketch)this.normalSourceInstance).getPlane();
						}
					}
				}
				// When the source is a mating instance inside a member, its plane is passed
				// through that member's transform; a sketch that is not a mating instance keeps
				// its plane as returned.
				if (this.normalSourceInstance is com.renvonix.design.client.MatingInstance && ((com.renvonix.design.client.MatingInstance)this.normalSourceInstance).getMember() != null)
				{
					this.viewPlane = ((com.renvonix.design.client.MatingInstance)this.normalSourceInstance).getMember().getTransform().transform(this.viewPlane);
				}
				// Without a direction source the plane keeps whatever u axis its source supplied.
				if (this.uDirectionSourceInstance != null)
				{
					vectorXYZ = null;
					pointXYZ = null;
					if (this.uDirectionSourceInstance is com.renvonix.design.client.AxisInstance)
					{
						vectorXYZ = ((com.renvonix.design.client.AxisInstance)this.uDirectionSourceInstance).getAxis().direction;
						pointXYZ = ((com.renvonix.design.client.AxisInstance)this.uDirectionSourceInstance).getAxis().origin;
						if (this.uDirectionSourceInstance.getMember() != null)
						{
							vectorXYZ = this.uDirectionSourceInstance.getMember().getTransform().transform(vectorXYZ);
							pointXYZ = this.uDirectionSourceInstance.getMember().getTransform().transform(pointXYZ);
						}
					}
					else
					{
						if (this.uDirectionSourceInstance is com.renvonix.design.client.EdgeInstance)
						{
							vectorXYZ = ((com.renvonix.design.client.EdgeInstance)this.uDirectionSourceInstance).getEdge().getDirection();
							pointXYZ = ((com.renvonix.design.client.EdgeInstance)this.uDirectionSourceInstance).getEdge().getStartPoint();
							if (this.uDirectionSourceInstance.getMember() != null)
							{
								vectorXYZ = this.uDirectionSourceInstance.getMember().getTransform().transform(vectorXYZ);
								pointXYZ = this.uDirectionSourceInstance.getMember().getTransform().transform(pointXYZ);
							}
						}
						else
						{
							// For a face or plane, the u line is where that plane cuts the view
							// plane, projected back into the view plane.
							if (this.uDirectionSourceInstance is com.renvonix.design.client.FaceInstance || this.uDirectionSourceInstance is com.renvonix.design.client.PlaneInstance)
							{
								com.renvonix.geometry.PlaneXYZ planeXYZ = null;
								if (this.uDirectionSourceInstance is com.renvonix.design.client.PlaneInstance)
								{
									planeXYZ = ((com.renvonix.design.client.PlaneInstance)this.uDirectionSourceInstance).getPlane();
								}
								else
								{
									planeXYZ = ((com.renvonix.design.client.FaceInstance)this.uDirectionSourceInstance).getFace().getNormalPlane();
								}
								if (planeXYZ != null)
								{
									if (this.uDirectionSourceInstance.getMember() != null)
									{
										planeXYZ = this.uDirectionSourceInstance.getMember().getTransform().transform(planeXYZ);
									}
									com.renvonix.geometry.AxisXYZ axisXYZ = this.viewPlane.intersect(planeXYZ);
									if (axisXYZ != null)
									{
										com.renvonix.geometry.AxisXYZ projectedAxis = this.viewPlane.getProjectedAxis(axisXYZ);
										pointXYZ = projectedAxis.origin;
										vectorXYZ = projectedAxis.direction.reverse();
									}
								}
							}
						}
					}
					if (vectorXYZ != null)
					{
						// Normalised so that the cross products below depend only on direction,
						// not on length.
						vectorXYZ = vectorXYZ.normalize();
					}
					// A direction parallel to the normal cannot give an in-plane axis, so that
					// case clears the plane, just as a missing direction does, and canCommit
					// fails.
					if (vectorXYZ != null && !vectorXYZ.isParallel(this.viewPlane.normal))
					{
						// n × (n × v) is the in-plane part of v with its sign flipped, so negating
						// it gives v projected into the plane; for example n=(0,0,1), v=(1,0,1):
						// n×v=(0,1,0), n×(0,1,0)=(-1,0,0), negated (1,0,0).
						com.renvonix.geometry.VectorXYZ vectorXYZ2 = this.viewPlane.normal.crossProduct(this.viewPlane.normal.crossProduct(vectorXYZ));
						vectorXYZ2 = vectorXYZ2.negate();
						// Rebuilt with the same origin and normal and the projected vector as the
						// new third argument.
						this.viewPlane = new com.renvonix.geometry.PlaneXYZ(this.viewPlane.origin, this.viewPlane.normal, vectorXYZ2);
						// The view center and the line's point are both projected into the plane
						// so the side test is purely in-plane; if there is no center, the sign
						// check is skipped.
						com.renvonix.geometry.PointXYZ viewCenter = this.getViewCenter();
						if (viewCenter != null)
						{
							viewCenter = this.viewPlane.project(viewCenter);
							if (pointXYZ != null)
							{
								pointXYZ = this.viewPlane.project(pointXYZ);
								com.renvonix.geometry.VectorXYZ vectorXYZ3 = new com.renvonix.geometry.VectorXYZ(pointXYZ, viewCenter);
								com.renvonix.geometry.VectorXYZ vectorXYZ4 = vectorXYZ.crossProduct(vectorXYZ3);
								// signedArea is the signed area of u against the vector from the line's
								// point to the center; a negative value means the center is on the
								// clockwise side.
								double signedArea = vectorXYZ4.dotProduct(this.viewPlane.normal);
								// A negative area flips u and rebuilds the plane, so the view
								// center ends up on the positive side of the selected line.
								if (signedArea < 0.0)
								{
									vectorXYZ2 = vectorXYZ2.negate();
									this.viewPlane = new com.renvonix.geometry.PlaneXYZ(this.viewPlane.origin, this.viewPlane.normal, vectorXYZ2);
								}
							}
						}
						// Applied last, so the reversed flag inverts whichever orientation the
						// center test chose.
						if (this.isReversed())
						{
							vectorXYZ2 = vectorXYZ2.negate();
							this.viewPlane = new com.renvonix.geometry.PlaneXYZ(this.viewPlane.origin, this.viewPlane.normal, vectorXYZ2);
						}
					}
					else
					{
						this.viewPlane = null;
					}
				}
				result = (this.viewPlane != null);
			}
			return result;
		}
		public bool isApplied()
		{
			return this.applied;
		}
		public bool isReversed()
		{
			return this.reversed;
		}
		public void setReversed(bool isReversed)
		{
			this.reversed = isReversed;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			// Each activation starts in the planar-selection step before subscribing, so the first
			// selection the observer sees is judged as a normal source.
			base.onActivate();
			this.applied = false;
			this.setCurrentInterestArea(com.renvonix.design.client.LookAtViewMediator.SELECT_PLANAR_ENTITY);
			this.getContext().addCurrentSelectionObserver(this.selectionObserver);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// Unsubscribes before clearing the fields so that no later selection can refill them.
			this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			this.normalSourceInstance = null;
			this.uDirectionSourceInstance = null;
			this.viewPlane = null;
			base.onDeactivate();
		}
		public object getPlanarEntity()
		{
			return this.normalSourceInstance;
		}
		/// <summary>
		/// Drops the normal source and the cached plane, so canCommit returns false until a new
		/// planar entity is stored; the context selection is cleared as well.
		/// </summary>
		public void resetPlanarEntity()
		{
			this.normalSourceInstance = null;
			this.viewPlane = null;
			this.getContext().clearSelection();
			this.noteChanges();
		}
		public com.renvonix.design.client.MatingInstance getuVectorEntity()
		{
			return this.uDirectionSourceInstance;
		}
		public void resetuVectorEntity()
		{
			this.uDirectionSourceInstance = null;
			this.viewPlane = null;
			this.getContext().clearSelection();
			this.noteChanges();
		}
		public com.renvonix.geometry.PlaneXYZ getViewPlane()
		{
			return this.viewPlane;
		}
		/// <summary>
		/// Returns a point near the middle of the normal source, which canCommit uses to choose the
		/// sign of u; it returns null for a null source or any type other than face, plane or
		/// sketch.
		/// </summary>
		public com.renvonix.geometry.PointXYZ getViewCenter()
		{
			com.renvonix.geometry.PointXYZ pointXYZ = null;
			if (this.normalSourceInstance is com.renvonix.design.client.FaceInstance)
			{
				com.renvonix.design.client.FaceInstance faceInstance = (com.renvonix.design.client.FaceInstance)this.normalSourceInstance;
				pointXYZ = faceInstance.getFace().getCenter();
				if (faceInstance.getMember() != null)
				{
					pointXYZ = faceInstance.getMember().getTransform().transform(pointXYZ);
				}
			}
			else
			{
				if (this.normalSourceInstance is com.renvonix.design.client.PlaneInstance)
				{
					com.renvonix.design.client.PlaneInstance planeInstance = (com.renvonix.design.client.PlaneInstance)this.normalSourceInstance;
					com.renvonix.design.IDesignPlane designPlane = planeInstance.getDesignPlane();
					com.renvonix.geometry.PlaneXYZ plane = planeInstance.getPlane();
					com.renvonix.geometry.ExtentUV extentUV = null;
					extentUV = designPlane.getExtents();
					// For a plane, its own UV extents come first; failing those, the owning
					// design's XYZ extents are mapped into the plane's UV space and their center
					// is mapped back; failing both, the plane origin is used.
					if (extentUV != null)
					{
						com.renvonix.geometry.ExtentXYZ extentXYZ = plane.mapUVtoXYZ(extentUV);
						pointXYZ = extentXYZ.getCentroid();
					}
					else
					{
						com.renvonix.design.client.DesignInstance designInstance = planeInstance.getOwner();
						com.renvonix.design.IDesign design = designInstance.getDesign();
						com.renvonix.geometry.ExtentXYZ extents = design.getExtents();
						if (extents != null)
						{
							com.renvonix.geometry.ExtentUV extentUV2 = plane.mapXYZtoUV(extents);
							com.renvonix.geometry.PointUV center = extentUV2.getCenter();
							pointXYZ = plane.mapUVtoXYZ(center);
						}
						else
						{
							pointXYZ = plane.origin;
						}
					}
					// Whichever of the three plane points was chosen, it is passed through the
					// member transform when there is a member.
					if (planeInstance.getMember() != null)
					{
						pointXYZ = planeInstance.getMember().getTransform().transform(pointXYZ);
					}
				}
				else
				{
					if (this.normalSourceInstance is com.renvonix.design.IDesignSketch)
					{
						com.renvonix.design.IDesignSketch iDesignSketch = (com.renvonix.design.IDesignSketch)this.normalSourceInstance;
						// The sketch centroid is returned as produced, with no member transform.
						pointXYZ = iDesignSketch.getSketchCentroidProducer().getPoint();
					}
				}
			}
			return pointXYZ;
		}
		/// <summary>
		/// Selection filter that writes accepted candidates straight into the outer mediator's
		/// private fields; returning the candidate accepts it, and returning null rejects it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
		public class SelectionObserver : com.renvonix.utils.SelectionRebroadcaster
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.design.client.LookAtViewMediator mediator;
			/// <summary>
			/// Only one interest area can be current at a time, so at most one of the two branches
			/// can accept; a candidate rejected in the planar step cannot fall into the u-vector
			/// step.
			/// </summary>
			public override object rebroadcastObject(System.Object candidate)
			{
				bool isPlanarSource;
				object result;
				// In the planar step a mating instance qualifies only as a plane, or as a face
				// whose face has a normal plane; a sketch qualifies in every case.
				if (this.mediator.getCurrentInterestArea() == com.renvonix.design.client.LookAtViewMediator.SELECT_PLANAR_ENTITY)
				{
					isPlanarSource = false;
					if (candidate is com.renvonix.design.client.MatingInstance)
					{
						isPlanarSource = (candidate is com.renvonix.design.client.PlaneInstance || (candidate is com.renvonix.design.client.FaceInstance && ((com.renvonix.design.client.FaceInstance)candidate).getFace().hasNormalPlane()));
					}
					else
					{
						if (candidate is com.renvonix.design.IDesignSketch)
						{
							isPlanarSource = true;
						}
					}
					if (isPlanarSource)
					{
						this.mediator.normalSourceInstance = candidate;
						result = candidate;
						return result;
					}
				}
				if (this.mediator.getCurrentInterestArea() == com.renvonix.design.client.LookAtViewMediator.SELECT_U_VECTOR_ENTITY)
				{
					// Any face or plane is accepted here, unlike the planar step, because
					// canCommit intersects it with the view plane; an edge must be straight.
					bool isDirectionSource = candidate is com.renvonix.design.client.AxisInstance || candidate is com.renvonix.design.client.FaceInstance || candidate is com.renvonix.design.client.PlaneInstance || (candidate is com.renvonix.design.client.EdgeInstance && ((com.renvonix.design.client.EdgeInstance)candidate).getEdge().isStraight());
					if (isDirectionSource)
					{
						this.mediator.uDirectionSourceInstance = (com.renvonix.design.client.MatingInstance)candidate;
						result = candidate;
						return result;
					}
				}
				// A rejected candidate leaves both stored fields unchanged.
				result = null;
				return result;
			}
			/// <summary>
			/// The source goes to the base rebroadcaster, while the mediator is kept separately for
			/// the field writes.
			/// </summary>
			public SelectionObserver(com.renvonix.design.client.LookAtViewMediator mediator, com.renvonix.utils.Notable source) : base(source)
			{
				this.mediator = mediator;
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
