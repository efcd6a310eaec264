namespace com.renvonix.drawing.client
{
	using com.renvonix.client;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	using com.fenvovio.jgl;
	
	
	/// <summary>
	/// Edits how a set of internal threads is shown. It works like the external-thread mediator but
	/// has no runout or thread-end settings.
	/// </summary>
	public class InternalThreadPropertiesMediator : EngineeringMediator
	{
		public InternalThreadPropertiesMediator(DrawingContext context) : base(context)
		{
		}
		
		/// <summary>
		/// Keys are the thread decorators. With an empty map nothing is seeded, and the
		/// use-defaults flag comes from the first decorator only.
		/// </summary>
		public virtual void  setInternalThreads(HashMap internalThreads)
		{
			this.internalThreads = internalThreads;
			
			bool foundUseDefault = false;
			bool foundMinorDiaRadial = false;
			bool foundMinorDiaAxial = false;
			
			ForwardIterator iterator = internalThreads.start();
			while (!iterator.atEnd())
			{
				IDecoratorPrimitive threadDecorator = (IDecoratorPrimitive) ((Pair) iterator.nextElement()).first;
				FigureUV threadFigure = threadDecorator.getUnclippedFigure();
				
				if (!foundUseDefault)
				{
					useDefaultValues = !threadDecorator.isOverriden();
					foundUseDefault = true;
				}
				
				// Only the first radial tapped figure supplies the start angle, empty angle and
				// radial layer.
				if (!foundMinorDiaRadial && threadFigure is TappedFigureRadialUV)
				{
					TappedFigureRadialUV threadFigureRadialUV = (TappedFigureRadialUV) threadFigure;
					this.startAngle = threadFigureRadialUV.getStartAngle();
					this.emptyAngle = threadFigureRadialUV.getEmptyAngle();
					this.minorDiaRadialLayerId = threadDecorator.getHeaderProperties().getLayerID();
					foundMinorDiaRadial = true;
				}
				else if (!foundMinorDiaAxial && threadFigure is TappedFigureAxialUV)
				{
					// We no longer have axial thread representations, but for backwards compatability
					// continue to store the reference.
					this.minorDiaAxialLayerId = threadDecorator.getHeaderProperties().getLayerID();
					foundMinorDiaAxial = true;
				}
			}
		}
		
		/// <summary>
		/// Determines whether or not the mediator's contents are appropriate for commit to the server.
		/// </summary>
		/// <returns> <code>true</code> if commit is allowed, <code>false</code> otherwise </returns>
		
		public override bool canCommit()
		{
			return true;
		}
		
		/// <summary> 
		/// Gets the useDefaultsCheckbox.
		/// </summary>
		/// <returns> a <code>boolean</code> </returns>
		public virtual bool getUseDefaultValues()
		{
			return useDefaultValues;
		}
		
		/// <summary> 
		/// Gets the minorDiameterRadiaLayerComboBox.
		/// </summary>
		/// <returns> a <code>int</code> </returns>
		public virtual int getMinorDiaRadialLayerID()
		{
			return minorDiaRadialLayerId;
		}
		
		/// <summary> 
		/// Gets the minorDiameterAxialLayerComboBox.
		/// </summary>
		/// <returns> a <code>int</code> </returns>
		public virtual int getMinorDiaAxialLayerID()
		{
			return minorDiaAxialLayerId;
		}
		
		/// <summary> 
		/// Gets the startAngleTextField.
		/// </summary>
		/// <returns> a <code>AngleUV</code> </returns>
		public virtual AngleUV getStartAngle()
		{
			return startAngle;
		}
		
		/// <summary> 
		/// Gets the emptyAngleTextField.
		/// </summary>
		/// <returns> a <code>AngleUV</code> </returns>
		public virtual AngleUV getEmptyAngle()
		{
			return emptyAngle;
		}
		
		/// <summary> 
		/// Sets the useDefaultsCheckbox.
		/// </summary>
		public virtual void  setUseDefaultValues(bool useDefaultValues)
		{
			this.useDefaultValues = useDefaultValues;
		}
		
		/// <summary> 
		/// Sets the minorDiameterRadiaLayerComboBox.
		/// </summary>
		public virtual void  setMinorDiaRadialLayerID(int minorDiaRadialLayerId)
		{
			this.minorDiaRadialLayerId = minorDiaRadialLayerId;
		}
		
		/// <summary> 
		/// Sets the minorDiameterAxialLayerComboBox.
		/// </summary>
		public virtual void  setMinorDiaAxialLayerID(int minorDiaAxialLayerId)
		{
			this.minorDiaAxialLayerId = minorDiaAxialLayerId;
		}
		
		/// <summary> 
		/// Sets the startAngleTextField.
		/// </summary>
		public virtual void  setStartAngle(AngleUV startAngle)
		{
			this.startAngle = startAngle;
		}
		
		/// <summary> 
		/// Sets the emptyAngleTextField.
		/// </summary>
		public virtual void  setEmptyAngle(AngleUV emptyAngle)
		{
			this.emptyAngle = emptyAngle;
		}
		
		/// <summary>
		/// With defaults on, the workspace internal thread options are sent, with their degree
		/// values converted. Otherwise the values edited in the dialog are sent.
		/// </summary>
		public override void  commitPendingChanges()
		{
			IDrawingSession session = (IDrawingSession) getEngineeringSession();
			
			if (useDefaultValues)
			{
				ThreadRepresentationOptions tro = session.getWorkspace().getThreadRepresentationOptions();
                session.modifyInternalThreadProperties(internalThreads, true, tro.internalMinorDiaRadialLayerID, tro.internalMinorDiaAxialLayerID, AngleUV.fromDegrees(tro.internalStartAngle), AngleUV.fromDegrees(tro.internalEmptyAngle));
			}
			else
			{
                session.modifyInternalThreadProperties(internalThreads, false, this.minorDiaRadialLayerId, this.minorDiaAxialLayerId, this.startAngle, this.emptyAngle);
			}
		}
		
		/// <summary> 
		/// The internal threads referenced by this <code>InternalThreadPropertiesMediator</code>.
		/// </summary>
		private HashMap internalThreads;
		
		/// <summary> 
		/// Whether to use default values or not.
		/// </summary>
		private bool useDefaultValues;
		
		/// <summary> 
		/// The id of the layer that the minor diameter radial portion of the representation is attached to.
		/// </summary>
		private int minorDiaRadialLayerId;
		
		/// <summary> 
		/// The id of the layer that the minor diameter axial portion of the representation is attached to.
		/// </summary>
		private int minorDiaAxialLayerId;
		
		/// <summary> 
		/// The starting angular position of a thread's gap in the view (serves to offset the threading).
		/// </summary>
		private AngleUV startAngle;
		
		/// <summary> 
		/// The visible angle of the gap between the start and end of threads.
		/// </summary>
		private AngleUV emptyAngle;
	}
}
