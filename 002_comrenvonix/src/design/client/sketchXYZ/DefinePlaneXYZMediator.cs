/*
 * Lets a user redefine the sketch's current coordinate system (CCS) by picking, in turn, a planar
 * source, an optional axis for the U direction and an optional origin point. Selections arrive
 * through a nested observer that is registered while the mediator is active. Each pick is checked
 * against the current interest area; when accepted, it is stored and the interest area advances
 * from plane to axis to origin and back to plane. The getters turn the stored sources into
 * geometry in the current design instance's frame, and getFinalPlane combines them. onActivate
 * records the existing CCS, commitPendingChanges installs the new one and drops the record, and
 * onDeactivate restores the record if no commit cleared it.
 */
using System;
using System.ComponentModel;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.design.client.sketchXYZ
{
	
	public class DefinePlaneXYZMediator : Mediator
	{
		/// <summary>
		/// Shared tokens for the three pick steps; processSelectedObject compares the current
		/// interest area against them with Equals to decide what kind of object a selection may
		/// supply.
		/// </summary>
		public static InterestArea PICK_PLANE = new InterestArea("PICK_PLANE");
		public static InterestArea PICK_AXIS = new InterestArea("PICK_AXIS");
		public static InterestArea PICK_ORIGIN = new InterestArea("PICK_ORIGIN");
		/// <summary>
		/// CCS transform recorded on activation; while non-null, changes are uncommitted and
		/// onDeactivate will put it back.
		/// </summary>
		private TransformXYZ originalCCSTransform = null;
		private SketchXYZContext context;
		/// <summary>
		/// Raw selected objects; geometry is recomputed from them on every getter call rather than
		/// cached.
		/// </summary>
		private Object planeSource = null;
		private Object uVectorSource = null;
		private Object originSource = null;
		/// <summary>
		/// Flags whose setters call noteChanges only when the value actually changes.
		/// </summary>
		private bool reverseNormal = false;
		private bool reverseUVector = false;
		private bool projectOrigin = false;
		private SelectionObserver selectionObserver;
		
		/// <summary>
		/// Forwards each selection change to the mediator, passing only the first selected element;
		/// the argument is ignored.
		/// </summary>
		public class SelectionHandler:SelectionObserver{
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DefinePlaneXYZMediator mediator;
			
			public override void  updateSelectionObserver(Selection selection, System.Object argument)
			{
				mediator.processSelectedObject(selection.getFirstSelectedElement());
			}
			
			public SelectionHandler(DefinePlaneXYZMediator mediator)
			{
				this.mediator = mediator;
				if (mediator == null)
					mediator.GetType();
			}
		}
		
		public DefinePlaneXYZMediator(SketchXYZContext context, MediatorContext mediatorContext):base(mediatorContext)
		{
			
			selectionObserver = new DefinePlaneXYZMediator.SelectionHandler(this);
			this.context = context;
		}
		
		
		/// <summary>
		/// A plane is mandatory; the U vector and origin are optional. A chosen axis that yields no
		/// vector, such as one parallel to the plane normal, which getUVector rejects, blocks
		/// commit instead of falling back to the plane's own U vector.
		/// </summary>
		public override bool canCommit()
		{
			bool result;
			if (planeSource == null)
				result = false;
			else if (uVectorSource != null && getUVector() == null)
				result = false;
			else
				result = true;
			return result;
		}
		
		/// <summary>Reset the CCS to the new plane definition!</summary>
		
		public override void  commitPendingChanges()
		{
			// The CCS is replaced first, then the record is cleared so the following onDeactivate
			// does not undo the commit.
			context.setCCS(getFinalPlane().asTransform());
			originalCCSTransform = null;
			base.commitPendingChanges();
		}
		
		
		/// <summary>Get the transform for the current design instance!</summary>
		public virtual TransformXYZ getCurrentDesignTransform()
		{
			return context.getCurrentDesignInstance().getTransform();
		}
		
		/// <summary>Determine what the final PlaneXYZ should be!</summary>
		public virtual PlaneXYZ getFinalPlane()
		{
			// Unpicked optional parts fall back to the base plane's origin and U vector; the
			// normal always comes from the picked plane, already flipped if reverseNormal is set.
			if (!canCommit())
				return null;
			PlaneXYZ baseFinalPlane = getPlane();
			PointXYZ finalOrigin = getOrigin();
			if (finalOrigin == null)
				finalOrigin = baseFinalPlane.origin;
			VectorXYZ finalUVector = getUVector();
			if (finalUVector == null)
				finalUVector = baseFinalPlane.getUvector();
			return new PlaneXYZ(finalOrigin, baseFinalPlane.normal, finalUVector);
		}
		
		/// <summary>Get the origin to use for CCS determination!</summary>
		public virtual PointXYZ getOrigin()
		{
			if (originSource == null)
				return null;
			PointXYZ point = null;
			// Sketch and reference point sources start from identity; only a mating instance
			// contributes its own placement transform.
			TransformXYZ transform = TransformXYZ.IDENTITY_TRANSFORM;
			if (originSource is MatingInstance)
			{
				MatingInstance matingInstance = (MatingInstance) originSource;
				transform = matingInstance.getTransform();
				if (matingInstance.getSource() is IPointProducerXYZ)
					point = ((IPointProducerXYZ) matingInstance.getSource()).getPoint();
			}
			else if (originSource is SketchBlockPoint)
			{
				PointUV pointUV = ((SketchBlockPoint) originSource).blockPoint.getPoint();
				if (pointUV != null)
				{
					PlaneXYZ plane = ((SketchBlockPoint) originSource).sketch.getPlane();
					point = plane.mapUVtoXYZ(pointUV);
				}
			}
			else if (originSource is IReferencePointXYZ)
			{
				PointXYZ referencePoint = ((IReferencePointXYZ) originSource).getPoint();
				if (referencePoint != null)
					point = referencePoint;
			}
			if (point == null)
				return null;
			// Map the point from the picked instance's placement into the current design's local
			// frame by combining the instance transform with the inverse of the design instance
			// transform.
			TransformXYZ xform = TransformXYZ.newConcatenation(new TransformXYZ[]{transform, getCurrentDesignTransform().invert()});
			point = xform.transform(point);
			//project to target plane if projectOrigin is TRUE!
			PlaneXYZ targetPlane = getPlane();
			// Projection needs a plane; with no plane picked yet, the unprojected point is
			// returned even when projectOrigin is set.
			if (targetPlane != null)
			{
				if (projectOrigin)
					point = targetPlane.project(point);
			}
			return point;
		}
		
		/// <summary>Get the IPointProducerXYZ that supplies the origin for the CCS!</summary>
		public virtual IPointProducerXYZ getOriginProducer()
		{
			// Only mating-instance origins have a producer; sketch points and reference points
			// return null here even though getOrigin resolves them.
			if (originSource is MatingInstance)
			{
				MatingInstance matingInstance = (MatingInstance) originSource;
				if (matingInstance.getSource() is IPointProducerXYZ)
					return (IPointProducerXYZ) matingInstance.getSource();
			}
			return null;
		}
		
		/// <summary>Get the selected origin source object!</summary>
		public virtual System.Object getSelectedOriginObject()
		{
			return this.originSource;
		}
		
		/// <summary>Get the XYZ PlaneXYZ for the transform!</summary>
		public virtual PlaneXYZ getPlane()
		{
			if (planeSource == null)
				return null;
			TransformXYZ transform = TransformXYZ.IDENTITY_TRANSFORM;
			PlaneXYZ plane = null;
			if (planeSource is MatingInstance)
			{
				MatingInstance matingInstance = (MatingInstance) planeSource;
				transform = matingInstance.getTransform();
				if (matingInstance.getSource() is IPlaneProducerXYZ)
					plane = ((IPlaneProducerXYZ) matingInstance.getSource()).getPlane();
			}
			else if (planeSource is IDesignSketch)
			{
				IDesignSketch sketch = (IDesignSketch) planeSource;
				plane = sketch.getPlane();
			}
			if (plane == null)
				return null;
			TransformXYZ transform2 = null;
			// Same mapping as in getOrigin: instance placement combined with the inverted design
			// instance transform.
			transform2 = TransformXYZ.newConcatenation(new TransformXYZ[]{transform, getCurrentDesignTransform().invert()});
			plane = transform2.transform(plane);
			// Reversing both the normal and the U vector leaves their cross product unchanged, so
			// the frame stays right-handed while the plane faces the other way.
			if (reverseNormal)
				return new PlaneXYZ(plane.origin, plane.normal.reverse(), plane.getUvector().reverse());
			else
				return plane;
		}
		
		
		/// <summary>Get the selected plane definition source object!</summary>
		public virtual System.Object getSelectedPlanarObject()
		{
			return this.planeSource;
		}
		
		/// <summary>Determine if the normal should be reversed!</summary>
		public virtual bool getReverseNormal()
		{
			return this.reverseNormal;
		}
		
		/// <summary>Determine if the UVector should be reversed!</summary>
		public virtual bool getReverseUVector()
		{
			return this.reverseUVector;
		}
		
		/// <summary>Determine if the origin is to be projected once the plane is defined!</summary>
		public virtual bool getProjectOrigin()
		{
			return this.projectOrigin;
		}
		
		/// <summary>Get the UVector to use for CCS determination!</summary>
		public virtual VectorXYZ getUVector()
		{
			if (uVectorSource == null)
				return null;
			// The plane is needed both for the parallel check and as the projection target, so no
			// U vector is produced before a plane is picked.
			PlaneXYZ plane = getPlane();
			if (plane == null)
				return null;
			VectorXYZ uVector = null;
			TransformXYZ transform = TransformXYZ.IDENTITY_TRANSFORM;
			if (uVectorSource is MatingInstance)
			{
				MatingInstance matingInstance = (MatingInstance) uVectorSource;
				transform = matingInstance.getTransform();
				if (matingInstance.getSource() is IAxisProducerXYZ)
				{
					uVector = ((IAxisProducerXYZ) matingInstance.getSource()).getAxis().direction;
				}
			}
			else if (uVectorSource is SketchBlockPrimitive)
			{
				FigureUV figure = ((SketchBlockPrimitive)uVectorSource).primitive.getFigure();
				if (figure is LineUV)
				{
					VectorUV vectorUV = ((LineUV) figure).asVector();
					PlaneXYZ blockPlane = ((SketchBlockPrimitive) uVectorSource).sketch.getPlane();
					uVector = blockPlane.mapUVtoXYZ(vectorUV);
				}
			}
			else if (uVectorSource is IFigurePrimitiveXYZ)
			{
				FigureXYZ figure = ((IFigurePrimitiveXYZ) uVectorSource).getFigure();
				if (figure is LineXYZ)
				{
					uVector = ((LineXYZ) figure).asAxis().direction;
				}
			}
			if (uVector == null)
				return null;
			TransformXYZ xform = TransformXYZ.newConcatenation(new TransformXYZ[]{transform, getCurrentDesignTransform().invert()});
			uVector = xform.transform(uVector);
			// A vector along the normal would project to zero length and could not be normalized.
			if (uVector.isParallel(plane.normal))
				return null; //can't project a parallel vector!
												
			//now project the UVector onto the target plane, PLUS the plane origin!
			uVector = uVector.add(plane.origin.asVector());
			PointXYZ pp = plane.project(uVector.asPoint());
			uVector = pp.subtract(plane.origin).asVector();
			uVector = uVector.normalize();
			if (reverseUVector)
				return uVector.reverse();
			else
				return uVector;
		}
		
		/// <summary>Get the selected Axis source object!</summary>
		public virtual System.Object getSelectedAxialObject()
		{
			return this.uVectorSource;
		}
		
		/// <summary>Set the selected origin source object!</summary>
		public virtual void  setOriginSource(System.Object originSource)
		{
			// Setting the same object again does nothing. A new non-null origin cycles the
			// interest area back to PICK_PLANE; clearing the origin calls noteChanges instead.
			if (this.originSource == null || !this.originSource.Equals(originSource))
			{
				this.originSource = originSource;
				if (this.originSource != null)
				{
					setCurrentInterestArea(PICK_PLANE);
				}
				else
				{
					noteChanges();
				}
			}
		}
		
		/// <summary>Set the selected plane source object!</summary>
		public virtual void  setPlaneSource(System.Object planeSource)
		{
			// A new plane moves picking on to the axis step; clearing it calls noteChanges.
			if (this.planeSource == null || !this.planeSource.Equals(planeSource))
			{
				this.planeSource = planeSource;
				if (this.planeSource != null)
				{
					setCurrentInterestArea(PICK_AXIS);
				}
				else
				{
					noteChanges();
				}
			}
		}
		
		/// <summary>Set the reverseNormal condition to negate the normal of the selected normal object!</summary>
		public virtual void  setReverseNormal(bool reverseNormal)
		{
			if (this.reverseNormal != reverseNormal)
			{
				this.reverseNormal = reverseNormal;
				noteChanges();
			}
		}
		
		/// <summary>Set the reverseUVector condition to negate the UVector of the selected axis object!</summary>
		public virtual void  setReverseUVector(bool reverseUVector)
		{
			if (this.reverseUVector != reverseUVector)
			{
				this.reverseUVector = reverseUVector;
				noteChanges();
			}
		}
		
		/// <summary>Set the projectOrigin condition to project the origin onto the target plane!</summary>
		public virtual void  setProjectOrigin(bool projectOrigin)
		{
			if (this.projectOrigin != projectOrigin)
			{
				this.projectOrigin = projectOrigin;
				noteChanges();
			}
		}
		
		/// <summary>Set the selected Axis source object!</summary>
		public virtual void  setUVectorSource(System.Object uVectorSource)
		{
			// A new axis moves picking on to the origin step; clearing it calls noteChanges.
			if (this.uVectorSource == null || !this.uVectorSource.Equals(uVectorSource))
			{
				this.uVectorSource = uVectorSource;
				if (this.uVectorSource != null)
				{
					setCurrentInterestArea(PICK_ORIGIN);
				}
				else
				{
					noteChanges();
				}
			}
		}
		
		/// <summary>
		/// Only clears the context selection; the stored sources and flags are left as they are.
		/// </summary>
		public virtual void  removeAll()
		{
			context.clearSelection();
		}
		
		public override void  onActivate()
		{
			
			// Recorded before the observer is registered, so the CCS can be restored on
			// deactivation whatever is picked later.
			originalCCSTransform = context.getCCS().getTransform(); //record the CCS!
			base.onActivate();
			setCurrentInterestArea(PICK_PLANE);
			context.addCurrentSelectionObserver(selectionObserver);
			// An element already selected at activation is treated as the first pick, which under
			// PICK_PLANE can only supply a plane.
			Sequence currentSelectedElements = context.getCurrentSelectedElements();
			if (currentSelectedElements.size() > 0)
			{
				Object selectedObject = currentSelectedElements.front();
				processSelectedObject(selectedObject);
			}
		}
		
		
		public override void  onDeactivate()
		{
			// Sources are cleared, but the reverse and project flags carry over into the next
			// activation.
			originSource = null;
			planeSource = null;
			uVectorSource = null;
			context.removeCurrentSelectionObserver(selectionObserver);
			base.onDeactivate();
			// Non-null only if no commit happened since activation.
			if (originalCCSTransform != null)
				context.setCCS(originalCCSTransform);
		}
		
		
		/// <summary>
		/// Each branch accepts only the object kinds that the matching getter can turn into
		/// geometry, and takes mating instances only when their source currently yields a value.
		/// Anything else is ignored, and the interest area stays where it is.
		/// </summary>
		private void  processSelectedObject(Object selectedObject)
		{
			InterestArea currentArea = getCurrentInterestArea();
			Object source = null;
			if (PICK_ORIGIN.Equals(currentArea))
			{
				if (selectedObject is MatingInstance)
				{
					source = ((MatingInstance) selectedObject).getSource();
					if (source is IPointProducerXYZ)
					{
						if (((IPointProducerXYZ) source).getPoint() != null)
						{
							setOriginSource(selectedObject);
						}
					}
				}
				else if (selectedObject is SketchBlockPoint)
				{
					// Accepted without checking its point; getOrigin returns null if the block
					// point has none.
					setOriginSource(selectedObject);
				}
				else if (selectedObject is IReferencePointXYZ)
				{
					setOriginSource(selectedObject);
				}
			}
			else if (PICK_AXIS.Equals(currentArea))
			{
				if (selectedObject is MatingInstance)
				{
					source = ((MatingInstance) selectedObject).getSource();
					if (source is IAxisProducerXYZ)
					{
						AxisXYZ axis = ((IAxisProducerXYZ) source).getAxis();
						if (axis != null)
						{
							setUVectorSource(selectedObject);
						}
					}
				}
				else if (selectedObject is SketchBlockPrimitive)
				{
					IBlockPrimitive primitive = ((SketchBlockPrimitive) selectedObject).primitive;
					if (primitive != null && primitive.getFigure() is LineUV)
					{
						setUVectorSource(selectedObject);
					}
				}
				else if (selectedObject is IFigurePrimitiveXYZ)
				{
					FigureXYZ figure = ((IFigurePrimitiveXYZ) selectedObject).getFigure();
					if (figure is LineXYZ)
					{
						setUVectorSource(selectedObject);
					}
				}
			}
			else if (PICK_PLANE.Equals(currentArea))
			{
				if (selectedObject is MatingInstance)
				{
					source = ((MatingInstance) selectedObject).getSource();
					if (source is IPlaneProducerXYZ)
					{
						PlaneXYZ plane = ((IPlaneProducerXYZ) source).getPlane();
						if (plane != null)
						{
							setPlaneSource(selectedObject);
						}
					}
				}
				else if (selectedObject is SketchBlockPrimitive)
				{
					// Any primitive in a sketch selects that sketch's plane. The sketch itself,
					// not the primitive, is stored, so getPlane reads it through its IDesignSketch
					// branch.
					IDesignSketch sketch = ((SketchBlockPrimitive) selectedObject).sketch;
					if (sketch != null)
					{
						PlaneXYZ plane = sketch.getPlane();
						if (plane != null)
						{
							setPlaneSource(sketch);
						}
					}
				}
			}
		}
	}
}
