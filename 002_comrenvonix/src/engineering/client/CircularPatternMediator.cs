namespace com.renvonix.engineering.client
{
using System;

		/// <summary>
		/// This class creates circular patterns of primitives around a rotation center.  It
		/// provies a mechanism to interact with a GUI, maintains the state of the pattern
		/// settings and provides the result to other parts of the application.
		/// 
		/// @version $Revision$
		/// </summary>
		public class CircularPatternMediator : BlockDefinitionMediator
		{
			/// <summary>
			/// Define the interest area responsible for referencing the parts that constitute the array rotation center.
			/// </summary>
			public static readonly com.renvonix.utils.InterestArea ROTATIONCENTER = new com.renvonix.utils.InterestArea(com.renvonix.engineering.client.BlockDefinitionContext.SELECT_PRIMITIVE);
		/// <summary>
		/// Define the interest area responsible for changing the rotation angle between two successive instances of the source primitive in the circular pattern.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea SET_ANGLE_EDIT = new com.renvonix.utils.InterestArea(com.renvonix.engineering.client.BlockDefinitionContext.SELECT_PRIMITIVE);
		/// <summary>
		/// Define the interest area responsible for changing the number of instances of the source primitive to include in the circular pattern.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea NUMBER_EDIT = new com.renvonix.utils.InterestArea(com.renvonix.engineering.client.BlockDefinitionContext.SELECT_PRIMITIVE);
		/// <summary>
		/// Interest area that denotes specification of the primitives to be patterned.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea SET_PRIMITIVE_LIST = new com.renvonix.utils.InterestArea(com.renvonix.engineering.client.BlockDefinitionContext.SELECT_PRIMITIVE);
							
	/// <summary>
	/// Sequence of primitives to be patterned
	/// </summary>
	private com.fenvovio.jgl.Sequence primitives;
		/// <summary>
		/// The origin of the rotation around which the pattern is fixed
		/// </summary>
		private object rotationCenter;

		/// <summary>
		/// the absolut 2d point in the context of the original model
		/// </summary>
		private com.renvonix.geometry.PointUV centerPoint;
							
	/// <summary>
	/// The angle between successive array instances.
	/// </summary>
	private double angle;

		/// <summary>
		/// The last angle set. Allows an angle spin-box to return to the angle
		/// from whence it started if its changed while complete revolution is true.
		/// </summary>
		private double lastAngle;

		/// <summary>
		/// Control variable indicating whether to include all instances in one revolution of a circle.
		/// </summary>
		private bool useCompleteRevolution;

		/// <summary>
		/// Variable storing the number of array instances.
		/// </summary>
		private int number;

		/// <summary>
		/// The last number set to the mediator. Allows a number spin-box to
		/// return to the number from whence it started if its changed while
		/// using complete revolution is true.
		/// </summary>
		private int lastNumber;

		/// <summary>
		/// Variable storing the circular direction in which the pattern is propagated.
		/// </summary>
		private bool direction;
							
	/// <summary>
	/// Whether the current settings form a valid pattern.
	/// </summary>
	private bool validValues;

		/// <summary>
		/// Rebroadcaster of the current selection while this mediator is active.
		/// </summary>
		private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;
										
	/// <summary>
	/// Instantiate a CircularPatternMediator.
	/// </summary>
	/// <param name="context">
	/// Context within which the mediator is assigned to as interpreter.
	/// </param>
	public CircularPatternMediator(BlockDefinitionContext context) : base(context)
	{
		centerPoint = com.renvonix.geometry.PointUV.ORIGIN_UV;
		// The defaults of a quarter turn and four copies are loaded by onActivate the first time,
		// before any commit.
		lastAngle = java.lang.Math.PI / 2.0;
		// Start out with this disabled
		useCompleteRevolution = false;
		// default these to sane values
		lastNumber = 4;
		direction = true;
	}
							
		/// <summary>
		/// Get the angle between primitive instances that comprise the pattern.
		/// </summary>
		/// <returns>
		/// Variable storing the angle
		/// </returns>
		public virtual double getAngle()
		{
			double result = angle;
			return (result);
		}
							
		/// <summary>
		/// Get the collective figures that define the profile of the entire circular array.
		/// </summary>
		/// <returns>
		/// The composite figure that defines the entire circular array.
		/// </returns>
		public virtual com.renvonix.geometry.CompositeFigureUV getFigures()
		{
			com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
			com.fenvovio.jgl.ForwardIterator c = getPrimitives().start();

			// build up the slew of primitives that are being patterned
			while (!c.atEnd())
			{
				composite.addFigure(((IBlockPrimitive)c.get()).getFigure());
				c.advance();
			}
			
			return composite;
		} // end - getFigures()
							
		/// <summary>
		/// Get the number of primitives to include in the circular pattern.
		/// </summary>
		/// <value>
		/// Number of primitive instances comprising the pattern.
		/// </value>
		public virtual int getNumber()
		{
			int result = number;
			return (result);
		}
							
		/// <summary>
		/// Get the collective figures of all the primitives as to (sub)define the entire circular pattern.
		/// </summary>
		/// <returns>
		/// The composite figure of the rotated copies of the source figures.
		/// </returns>
		public virtual com.renvonix.geometry.FigureUV getPatternFigures()
		{
			com.renvonix.geometry.FigureUV sourceFigure = getFigures();
			com.renvonix.geometry.CompositeFigureUV composite = new com.renvonix.geometry.CompositeFigureUV();
			com.renvonix.geometry.FigureUV copy;
			// False means a negative angle. Instance i is rotated by i times this angle, so the
			// result is the same whichever sign the stored angle has.
			double angle1 = direction ? angle : - 1.0 * angle;
			
			// The loop starts at 1, so the untransformed source figures are left out; the result
			// holds number minus 1 rotated copies.
			for (int i = 1; i < number; i++)
			{
				// cache the factor needed to rotate the figure
				double cachedRotationFactor = angle1 * i;
				
				// cache the sine and cosine of this factor so we do NOT have to
				// recalculate later
				double angleCosine = java.lang.Math.cos(cachedRotationFactor);
				double angleSine = java.lang.Math.sin(cachedRotationFactor);
				
				// create the transformation (rotation) and apply it
				com.renvonix.geometry.TransformUV transform = new com.renvonix.geometry.TransformUV(angleCosine, angleSine, - angleSine, angleCosine, - angleCosine * centerPoint.u + angleSine * centerPoint.v + centerPoint.u, - angleSine * centerPoint.u - angleCosine * centerPoint.v + centerPoint.v);
				copy = sourceFigure.copy();
				copy.applyTransform(transform);
				
				// now, add the transformed geometry to the composite figure
				composite.addFigure(copy);
			}

			return composite;
		}
							
		/// <summary>
		/// Get the primitives required to define this circular pattern.
		/// </summary>
		/// <returns>
		/// Sequence of primitives
		/// </returns>
		public virtual com.fenvovio.jgl.Sequence getPrimitives()
		{
			com.fenvovio.jgl.Sequence result = primitives != null ? primitives : new com.fenvovio.jgl.Array();
			return (result);
		}
							
		/// <summary>
		/// Get the origin of the rotation which is around which the array is propagated.
		/// </summary>
		/// <returns>
		/// Variable indicating the origin of rotation for the array
		/// </returns>
		public virtual object getRotationCenter()
		{
			object result = rotationCenter;
			return (result);
		}
							
		/// <summary>
		/// Get whether the array is set to propagate between two points or around an entire circle.
		/// </summary>
		/// <returns>
		/// Control variable indicating whether to include all instances in one revolution of a circle.
		/// </returns>
		public virtual bool getUseCompleteRevolution()
		{
			bool result = useCompleteRevolution;
			return (result);
		}
							
		/// <summary>
		/// Get whether the current settings would result in a valid array.
		/// </summary>
		/// <returns>
		/// True if current angle settings would form a valid array. False otherwise.
		/// </returns>
		public virtual bool getValidValues()
		{
			bool result = validValues;
			return (result);
		}
							
		/// <summary>
		/// A method that should return if the current parameters result in a valid block
		/// </summary>
		/// <returns>
		/// true if the current parameters result in a valid block
		/// </returns>
		public override bool isBlockValid()
		{
			// At least two instances are required. setNumber enforces that, but number is also
			// loaded directly in onActivate.
			return (!(rotationCenter == null || getPrimitives().isEmpty() || number <= 1 || !(getValidValues())));
		}
							
		/// <summary>
		/// Determine whether array is propagated clockwise or counter-clockwise.
		/// </summary>
		/// <returns>
		/// Control variable storing the circular direction in which the pattern is propagated.
		/// </returns>
		public virtual bool isCounterClockWise()
		{
			bool result = direction;
			return (result);
		}
										
		/// <summary>
		/// This method is called in reaction to some user action that changes the user
		/// interface.  It may be overridden in subclasses to provide functionality for
		/// synchronizing all user interface components with the current method by checking
		/// the incoming argument.
		/// </summary>
		/// <param name="argument">
		/// The parameter passed to noteChanges, usually the object that changed it
		/// </param>
		public override void noteChanges(object argument)
		{
			// While the rotation center is being picked, selection changes must not replace the
			// list of primitives to be patterned.
			if (argument is com.renvonix.utils.Selection && !((getCurrentInterestArea()).Equals(ROTATIONCENTER)))
			{
				primitives = ((com.renvonix.utils.Selection) argument).getSelectedElements();
			}
			base.noteChanges(argument);
		}
							
		/// <summary>
		/// Determines whether the intervals are such that a valid circular pattern can result.
		/// </summary>
		/// <param name="validValues">
		/// Indicator variable for whether the pattern has a valid range of control points.
		/// </param>
		public virtual void setValidValues(bool validValues)
		{
			this.validValues = validValues;
		}
							
		/// <summary>
		/// Sets the angle between two adjacent components of the pattern.
		/// </summary>
		/// <param name="angle">
		/// Variable storing the angle
		/// </param>
		public virtual void setAngle(double angle)
		{
			this.angle = angle;
			noteChanges();
		}
							
		/// <summary>
		/// Sets the circular direction in which the pattern is propagated.
		/// </summary>
		/// <param name="direction">
		/// Control variable storing the circular direction in which the pattern is propagated.
		/// </param>
		public virtual void setDirection(bool direction)
		{
			this.direction = direction;
			noteChanges();
		}
							
		/// <summary>
		/// Sets the number of primitives to include in the pattern. If a valid number cannot be set, sets to the nearest valid number.
		/// </summary>
		/// <param name="targetVal">
		/// Target number of primitives to include in the pattern. The maximum of targetVal and 2 is used.
		/// </param>
		public virtual void setNumber(int targetVal)
		{
			// Values below 2 are raised to 2. In complete-revolution mode the angle follows the
			// count; for example, 6 gives 2π/6, about 1.047 radians.
			number = java.lang.Math.max(2, targetVal);
			if (useCompleteRevolution)
				angle = 2.0 * java.lang.Math.PI / (number * 1.0);
			noteChanges();
		}
							
		/// <summary>
		/// Setter method for property rotationCenter.
		/// </summary>
		/// <param name="object">
		/// New value of property rotationCenter.
		/// </param>
		public virtual void setRotationCenter(object @object)
		{
			rotationCenter = @object;
			noteChanges();
		}
							
		/// <summary>
		/// Setter method for property useCompleteRevolution.
		/// </summary>
		/// <param name="targetVal">
		/// New value of property useCompleteRevolution.
		/// </param>
		public virtual void setUseCompleteRevolution(bool targetVal)
		{
			// A repeated call with the same value does nothing, so turning the mode off keeps the
			// last computed angle.
			if (targetVal != useCompleteRevolution)
			{
				useCompleteRevolution = targetVal;
				if (useCompleteRevolution)
					angle = 2.0 * java.lang.Math.PI / (number * 1.0);
				noteChanges();
			}
		}
							
		/// <summary>
		/// Clears the current subset of primitives assocaited with the active array.
		/// </summary>
		public virtual void removeAll()
		{
			getContext().clearSelection();
		}
							
		/// <summary>
		/// This method is called when changes should be committed. Overridden subclasses
		/// should make its private state definitive when this method gets called.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges()
		{
			if (isBlockValid())
			{
                getContext().getSession().addCircularArray(primitives, number, com.renvonix.geometry.AngleUV.fromRadians(direction ? angle : - angle), centerPoint);
			}
			// These are saved even when the block is invalid, so the next activation starts from
			// the values last shown.
			lastNumber = number;
			lastAngle = angle;
		}
							
		/// <summary>
		/// This method is called when a mediatorator menu is selected.
		/// makes sense for this mediator. This method is universal for
		/// all mediators, not just universal to all
		/// BlockDefinitionMediators, or all PartDefinitionMediators.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			number = lastNumber;
			angle = lastAngle;
			
			// This keeps a single observer registered; onDeactivate clears the field, so
			// reactivating registers a fresh one.
			if (rebroadcaster == null)
			{
				rebroadcaster = new RotationCenterRebroadcaster(this, this);
				getContext().addCurrentSelectionObserver(rebroadcaster);
			}
            rebroadcaster.reset(getContext().getCurrentSelection());
		}
							
		/// <summary>
		/// Implemented per the Mediator specification, called when the UI is deactivated.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			CircularPatternMediator self = this;
			
			base.onDeactivate();
			getContext().removeCurrentSelectionObserver(rebroadcaster);
			rebroadcaster = null;
			// resetMediator calls setRotationCenter(null), which triggers change notification
			// after the observer has already been removed.
			self.resetMediator();
		}
							
		/// <summary>
		/// Resets the models fields to their default state.
		/// </summary>
		private void  resetMediator()
		{
			setRotationCenter(null);
			primitives = null;
		}
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RotationCenterRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
		{
			/// <summary>
			/// Listen for an incoming candidate message and determine if it should be processed.
			/// </summary>
			/// <param name="candidate">
			/// Variable
			/// </param>
			/// <returns>
			/// null if message should not be processed
			/// </returns>
			public override object rebroadcastObject(object candidate)
			{
				
				com.renvonix.utils.InterestArea currentInterestArea = mediator.getCurrentInterestArea();
				com.renvonix.geometry.PlaneXYZ displayPlane = mediator.getContext().getDisplayPlane();
				bool receivedCandidate = false;
				
				// check the interest area to determine message handling
				if((currentInterestArea).Equals(CircularPatternMediator.ROTATIONCENTER))
				{
					
					//  0. Accept either a planar-based pointF or a point.
					if(candidate is com.renvonix.design.client.VertexInstance)
					{
						com.renvonix.design.client.VertexInstance vInstance = (com.renvonix.design.client.VertexInstance) candidate;
						
						// if we recognized a XYZ point, ensure that it happens to lie on the planar
						// display space as well
						if(displayPlane.side(vInstance.getPoint()) == 0)
						{
							mediator.centerPoint = displayPlane.mapXYZtoUV(vInstance.getPoint());
							receivedCandidate = true;
						}
					}
					
					// also check for IReferenceUV point
					if(candidate is com.renvonix.constraint.IReferencePointUV)
					{
						mediator.centerPoint = ((com.renvonix.constraint.IReferencePointUV) candidate).getPoint();
						receivedCandidate = true;
					}
						
					// or handle the IBlockPrimitive case which uses the center as the center of rotation
					if(candidate is IBlockPrimitive)
					{
						// Only circular figures supply a center; any other primitive is ignored
						// while the rotation center is being picked.
						IBlockPrimitive primitive = (IBlockPrimitive) candidate;
						if((primitive.getFigure()) is com.renvonix.geometry.CircularFigureUV)
						{
							// if the primitive is a circle, align to center
							mediator.centerPoint = ((com.renvonix.geometry.CircularFigureUV)primitive.getFigure()).getCenter();
							receivedCandidate = true;
						}
					}
					
					//  1. Accept an XYZ axis.
					if(candidate is com.renvonix.design.client.EdgeInstance)
					{
						com.renvonix.geometry.PointXYZ startPointXYZ = ((com.renvonix.design.client.EdgeInstance) candidate).getEdge().getStartPoint();
						com.renvonix.geometry.PointXYZ endPointXYZ = ((com.renvonix.design.client.EdgeInstance) candidate).getEdge().getEndPoint();
						com.renvonix.geometry.VectorXYZ edgeVector = new com.renvonix.geometry.VectorXYZ(startPointXYZ, endPointXYZ);
						// Only an edge perpendicular to the sketch plane, and with non-zero
						// length, defines a center: the point where it passes through the plane.
						if(edgeVector.isParallel(displayPlane.normal) && !edgeVector.isNullVector())
						{
							mediator.centerPoint = displayPlane.mapXYZtoUV(startPointXYZ);
							receivedCandidate = true;
						}
					}
						
					//  2. Accept XYZ vector axes.
					if(candidate is com.renvonix.design.client.AxisInstance)
					{
						com.renvonix.geometry.AxisXYZ axisXYZ = ((com.renvonix.design.client.AxisInstance) candidate).getAxis();
						if(axisXYZ.direction.isParallel(displayPlane.normal) && !axisXYZ.direction.isNullVector())
						{
							mediator.centerPoint = displayPlane.mapXYZtoUV(axisXYZ.origin);
							receivedCandidate = true;
						}
					}
							
					// as long as we have something valid to work with, assign it
					if(receivedCandidate)
					{
						// The candidate object itself is stored as the center, while its geometry
						// has already been resolved into centerPoint above.
						mediator.setRotationCenter(candidate);
					}
				}
						
				else if(candidate is IBlockPrimitive && !(candidate is IMultipleRefPointUser))
				{
					receivedCandidate = true;
				}
						
				return (receivedCandidate ? candidate : null);
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private CircularPatternMediator mediator;
			public RotationCenterRebroadcaster(CircularPatternMediator mediator, com.renvonix.utils.Notable notable) : base(notable)                   
			{
				this.mediator = mediator;
				
				if (mediator == null) 
				{ 
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator); 
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
