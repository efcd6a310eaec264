namespace com.renvonix.engineering.client
{
	using System;
	
	/// <summary>  This Mediator rotates draws on the canvas.  It is assumed that
	///            elements of the canvas have been drawn within a Block's
	///            context.  Furthermore, the BNPViewer is assumed to be waiting
	///            to accept the block once an OK request is received.
	///   
	/// 
	/// </summary>
	public class BlockRotationMediator:BlockDefinitionMediator
	{
		public static readonly com.renvonix.utils.InterestArea PICK_CENTER_POINT = new com.renvonix.utils.InterestArea("PICK_CENTER_POINT");
		public static readonly com.renvonix.utils.InterestArea SELECT_ANGLE = new com.renvonix.utils.InterestArea("SELECT_ANGLE");
		public static readonly com.renvonix.utils.InterestArea SELECT_ITEMS = new com.renvonix.utils.InterestArea("SELECT_ITEMS");
		
		private bool rotateCopy;
		
		private com.fenvovio.jgl.Sequence entities;
		private com.fenvovio.jgl.Sequence refPoints;
		private com.renvonix.geometry.PointUV centerPoint;
		private double angle;
		private bool angleIsValid;
		private bool operationStatus;
		private com.renvonix.utils.SelectionObserver selectionObserver;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockRotationMediator(BlockDefinitionContext context):base(context)
		{
		}
		
		/// <summary>  Status returned if the transaction cannot be committed. This mediator
		///            cannot be committed if:
		///            
		///            * -  both a center and angle has not been provided
		///            * -  the angle is zero degrees.
		///            * -  the angle specified is not valid
		///            * -  no geometry has been selected for translation
		///   
		/// </summary>
		public override bool canCommit()
		{
			// Also throws if the mediator has never been activated, because entities is still null
			// until onActivate() runs.
			return (centerPoint != null && angle != 0.0d && angleIsValid && !(entities.isEmpty()));
		}
		
		/// <summary>  Commits the operation represented by this translation mediator.
		///   
		/// </summary>
		public virtual bool commitRotation()
		{
			// The result comes from operationStatus, which commitPendingChanges() sets.
			commitPendingChanges();
			return operationStatus;
		}
		
		/// <summary>  Returns the angle over which the rotation is to occur.
		///   
		/// </summary>
		public virtual double getAngle()
		{
			double tempDouble;
			tempDouble = angle;
			return tempDouble;
		}
		
		/// <summary>  Returns the specified center point about which all entities are to be
		///            rotated.  It can be null if the center of translation has not been
		///            provided.
		///   
		/// </summary>
		public virtual com.renvonix.geometry.PointUV getCenterPoint()
		{
			com.renvonix.geometry.PointUV temp_PointUV;
			temp_PointUV = centerPoint;
			return temp_PointUV;
		}
		
		/// <summary>  Returns a vector of selected geometries that are to be rotated.
		///   
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getEntities()
		{
			com.fenvovio.jgl.Sequence temp_java_util_Vector;
			temp_java_util_Vector = entities;
			return temp_java_util_Vector;
		}
		
		/// <summary>  Returns the flag indicating whether a copy of the selected entities
		///            are to be rotated instead.
		///   
		/// </summary>
		public virtual bool getRotateCopy()
		{
			bool tempBool;
			tempBool = rotateCopy;
			return tempBool;
		}
		
		/// <summary>  Returns a transform applicable to every point on every entity that
		///            rotates them to the new location.  Note that if either the
		///            transform is not specified then the routine returns a null
		///            value.
		///   
		/// </summary>
		public virtual com.renvonix.geometry.TransformUV getTransform()
		{
			com.renvonix.geometry.TransformUV tempTransformUV;
			// Same conditions as canCommit() apart from the entity check; a zero angle returns
			// null and not the identity transform.
			if (centerPoint != null && angle != 0.0d && angleIsValid)
			{
				com.renvonix.geometry.AngleUV rotateAngle = com.renvonix.geometry.AngleUV.fromRadians(angle);
				double cosTheta = System.Math.Cos(rotateAngle.getRadians());
				double sinTheta = System.Math.Sin(rotateAngle.getRadians());
				
				// A rotation about the center c: p' = R(p − c) + c. The translation terms are c −
				// R·c. Example: center (1,0) with 90° (cos 0, sin 1) gives a translation of (1,
				// −1), which maps (2,0) to (1,1).
				com.renvonix.geometry.TransformUV transform = new com.renvonix.geometry.TransformUV(cosTheta, sinTheta, - sinTheta, cosTheta, - cosTheta * centerPoint.u + sinTheta * centerPoint.v + centerPoint.u, - sinTheta * centerPoint.u - cosTheta * centerPoint.v + centerPoint.v);
				tempTransformUV = transform;
			}
			else
			{
				tempTransformUV = null;
			}
			return tempTransformUV;
		}
		
		/// <summary>  Specifies the angle about which to rotate each and every entity.
		///   
		/// </summary>
		public virtual void  setAngle(double angle)
		{
			this.angle = angle;
			noteChanges();
		}
		
		/// <summary>  Notifies the mediator of the validity of the angle currently bound
		///            for transation.  It helps to disable the OK button whenever
		///            the translating angle becomes invalid.
		///   
		/// </summary>
		public virtual void  setAngleValid(bool angleIsValid)
		{
			// noteChanges() is not called here, unlike the other setters.
			this.angleIsValid = angleIsValid;
		}
		
		/// <summary>  Specifies the specified center point about which all entities are to be
		///            rotated.  It can be null if the center of translation has not been
		///            provided.
		///   
		/// </summary>
		public virtual void  setCenterPoint(com.renvonix.geometry.PointUV centerPoint)
		{
			this.centerPoint = centerPoint;
			noteChanges();
		}
		
		/// <summary>  Tells the mediator whether to rotate a copy of each entity (true)
		///            or the existing entities to the new specified location (false).
		///   
		/// </summary>
		public virtual void  setRotateCopy(bool rotateCopy)
		{
			this.rotateCopy = rotateCopy;
			noteChanges();
		}
		
		/// <summary> Carries out rotation on the selected entities.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  commitPendingChanges()
		{
			BlockRotationMediator Me = this;
			IBlockDefinitionSession session = getContext().getSession();
            session.openChangeTransaction();
            session.startRecordingDefinitionSnapshot();
			
			// Starts as true and is cleared by the first fixed figure or axis incidence that is
			// found; after that the transaction is cancelled and no geometry moves.
			operationStatus = true;
			com.fenvovio.jgl.Sequence primitives = Me.entities;
			if (rotateCopy)
			{
				// Do a general copy.
				primitives = session.newCopyPrimitives(Me.entities, false, false);
			}
			else
			{
				// Collect the implied primitives of fixed items
				for (com.fenvovio.jgl.ForwardIterator iter = primitives.start(); !iter.atEnd(); iter.advance())
				{
					IBlockPrimitive primitive = (IBlockPrimitive)iter.get();
					com.fenvovio.jgl.Sequence relatedFigures = primitive.getReferenceFigures();
					for (com.fenvovio.jgl.ForwardIterator iterFigure = relatedFigures.start(); !iterFigure.atEnd(); iterFigure.advance())
					{
						com.renvonix.constraint.IReferenceFigureUV refFigure = (com.renvonix.constraint.IReferenceFigureUV)iterFigure.get();
						// This break only leaves the figure loop; the outer loop keeps checking
						// the remaining primitives, though the result is already false.
						if (refFigure.isFixed())
						{
							operationStatus = false;
							break;
						}
					}
					
					// Checks for incidence-type of constraints
					// These constraints should not be considered as duplicable
					for (java.util.Enumeration iterRelatedCons = session.findExternalConstraints(primitive).elements(); iterRelatedCons.hasMoreElements(); )
					{
						com.renvonix.constraint.IConstraintUV related = (com.renvonix.constraint.IConstraintUV)iterRelatedCons.nextElement();
						// Type 4 is treated as incidence. An incidence on a system reference axis
						// would stop the primitive from being rotated.
						if (related.getType() == 4)
						{
							com.renvonix.constraint.IReferenceAxisUV horizAxis = session.getSystemHorizontalReferenceAxis();
							com.renvonix.constraint.IReferenceAxisUV vertAxis = session.getSystemVerticalReferenceAxis();
							if (related.matches(horizAxis) || related.matches(vertAxis))
							{
								operationStatus = false;
								break;
							}
						}
					}
				}
			}
			
			if (operationStatus)
			{
				// Unfixed reference points that are selected along with the geometry move with it.
				// They are added to the selection's own sequence, which the session may still
				// hold.
				if (!rotateCopy)
				{
					for (com.fenvovio.jgl.ForwardIterator iter = Me.refPoints.start(); !iter.atEnd(); iter.advance())
					{
						primitives.add(iter.get());
					}
				}
				// Reassigned here, so a failed transform also cancels the change transaction.
				operationStatus = getContext().getSession().transformPrimitivesGeneral(primitives, getTransform());
			}
			// Snapshot recording is stopped only on success; a cancel leaves recording to the
			// session.
			if (operationStatus)
			{
                session.stopRecordingDefinitionSnapshot();
                session.closeChangeTransaction();
			}
			else
			{
                session.cancelChangeTransaction();
			}
			// Runs whether or not the commit succeeded, which clears the selection and inputs but
			// leaves refPoints and operationStatus, so commitRotation() can report the result.
			Me.reset();
		}
		
		/// <summary>  Creates a transaction using the change transaction mechanism in the
		///            block.  It also sets up an observer to watch for any changes
		///            made to the client's current selection.
		///           
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onActivate()
		{
			base.onActivate();
			
			setCurrentInterestArea(SELECT_ITEMS);
			
			// Empty sequences are created before the observer fires, because
			// updateSelectionObserver clears refPoints.
			entities = new com.fenvovio.jgl.Array();
			refPoints = new com.fenvovio.jgl.Array();
			selectionObserver = new RotationSelectionObserver(this);
			
			com.renvonix.utils.Selection selection = getContext().getPrimitiveSelection();
			selection.addObserver(selectionObserver);
			selectionObserver.reset(selection);
			// Reads the selection as it stands now, so geometry picked before activation becomes
			// the entities.
			selectionObserver.updateSelectionObserver(selection, null);
		}
		
		/// <summary>  Frees up any resources associated with this mediator.
		///  
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDeactivate()
		{
			base.onDeactivate();
			
			// The observer is removed before the selection is cleared, so clearing does not
			// overwrite the entities through the observer.
			getContext().getPrimitiveSelection().deleteObserver(selectionObserver);
			getContext().clearSelection();
			
			entities.clear();
			refPoints.clear();
			
			rotateCopy = false;
			centerPoint = null;
			angle = 0.0;
			angleIsValid = false;
			operationStatus = false;
			setCurrentInterestArea(com.renvonix.utils.Mediator.UNSPECIFIED);
		}
		
		/// <summary>  Resets the value of all key data fields to their state prior to
		///            mediator activation.
		///   
		/// </summary>
		private void  reset()
		{
			getContext().clearSelection();
			entities.clear();
			rotateCopy = false;
			centerPoint = null;
			angle = 0.0;
			angleIsValid = false;
			setCurrentInterestArea(SELECT_ITEMS);
		}
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class RotationSelectionObserver:com.renvonix.utils.SelectionObserver
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BlockRotationMediator mediator;
			
			public override void  updateSelectionObserver(com.renvonix.utils.Selection primitiveSelection, System.Object argument)
			{
				// Only in the item-picking step does a selection change replace the entities;
				// changes made while choosing a center or angle are ignored.
				if (BlockRotationMediator.SELECT_ITEMS.Equals(mediator.getCurrentInterestArea()))
				{
					mediator.entities = primitiveSelection.getSelectedElements();
					
					// Figure out if one of the entities has a reference point imposed on it.  If so then make terminate check for fixed
					// so that erroneous tranlsations on those entities does not take place.
					com.renvonix.utils.Selection current = mediator.getContext().getCurrentSelection();
					mediator.refPoints.clear();
					// nextElement() returns the current element and moves on, which is why the for
					// header has no advance step.
					for (com.fenvovio.jgl.ForwardIterator iterRefFigures = current.getSelectedElements().start(); !iterRefFigures.atEnd(); )
					{
						System.Object element = iterRefFigures.nextElement();
						if (element is com.renvonix.constraint.IReferencePointUV && !((com.renvonix.constraint.IReferenceFigureUV) element).isFixed())
						{
							mediator.refPoints.add(element);
						}
					}
					mediator.noteChanges(primitiveSelection);
				}
			}
			

			public RotationSelectionObserver(BlockRotationMediator mediator)
			{
				this.mediator = mediator;
				if (mediator == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override System.Object MemberwiseClone()
			{
				System.Object temp_java_lang_object;
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				temp_java_lang_object = base.MemberwiseClone();
				return temp_java_lang_object;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String temp_java_lang_String;
				temp_java_lang_String = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return temp_java_lang_String;
			}
		}
	}
}
