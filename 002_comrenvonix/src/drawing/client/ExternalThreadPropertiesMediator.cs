namespace com.renvonix.drawing.client
{
	using com.renvonix.client;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	using com.fenvovio.jgl;
	
	
	/// <summary>
	/// Edits how a set of external threads is shown. Values are seeded from the first thread
	/// decorator of each figure kind found.
	/// </summary>
	public class ExternalThreadPropertiesMediator : EngineeringMediator
	{
		public ExternalThreadPropertiesMediator(DrawingContext context) : base(context)
		{
		}
		
		/// <summary>
		/// Keys of the map are the thread decorators. With an empty map nothing is seeded and every
		/// field keeps its previous value.
		/// </summary>
		public virtual void  setExternalThreads(HashMap externalThreads)
		{
			this.externalThreads = externalThreads;
			
			bool foundUseDefault = false;
			bool foundMinorDiaRadial = false;
			bool foundMinorDiaAxial = false;
			bool foundThreadEnd = false;
			
			ForwardIterator iterator = externalThreads.start();
			while (!iterator.atEnd())
			{
				IDecoratorPrimitive threadDecorator = (IDecoratorPrimitive) ((Pair) iterator.nextElement()).first;
				FigureUV threadFigure = threadDecorator.getUnclippedFigure();
				
				if (!foundUseDefault)
				{
					// The use-defaults flag comes only from the first decorator, even if later
					// ones differ in whether they are overridden.
					useDefaultValues = !threadDecorator.isOverriden();
					foundUseDefault = true;
				}
				
				// Radial figures give the start angle, empty angle and layer. Axial figures give
				// runout visibility and layer. End figures give only a layer. Each kind is read
				// once, from the first match.
				if (!foundMinorDiaRadial && threadFigure is ThreadFigureRadialUV)
				{
					ThreadFigureRadialUV threadFigureRadialUV = (ThreadFigureRadialUV) threadFigure;
					this.startAngle = threadFigureRadialUV.getStartAngle();
					this.emptyAngle = threadFigureRadialUV.getEmptyAngle();
					this.minorDiaRadialLayerId = threadDecorator.getHeaderProperties().getLayerID();
					foundMinorDiaRadial = true;
				}
				else if (!foundMinorDiaAxial && threadFigure is ThreadFigureAxialUV)
				{
					ThreadFigureAxialUV threadFigureAxialUV = (ThreadFigureAxialUV) threadFigure;
					this.runoutVisible = threadFigureAxialUV.getIsRunoutVisible();
					this.minorDiaAxialLayerId = threadDecorator.getHeaderProperties().getLayerID();
					foundMinorDiaAxial = true;
				}
				else if (!foundThreadEnd && threadFigure is ThreadFigureEndUV)
				{
					this.threadEndLayerId = threadDecorator.getHeaderProperties().getLayerID();
					foundThreadEnd = true;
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
		/// Gets the threadEndLayerComboBox.
		/// </summary>
		/// <returns> a <code>int</code> </returns>
		public virtual int getThreadEndLayerID()
		{
			return threadEndLayerId;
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
		/// Gets the runoutVisibleCheckBox.
		/// </summary>
		/// <returns> a <code>boolean</code> </returns>
		public virtual bool getRunoutVisible()
		{
			return runoutVisible;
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
		/// Sets the threadEndLayerComboBox.
		/// </summary>
		public virtual void  setThreadEndLayerID(int threadEndLayerId)
		{
			this.threadEndLayerId = threadEndLayerId;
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
		/// Sets the runoutVisibleCheckBox.
		/// </summary>
		public virtual void  setRunoutVisible(bool runoutVisible)
		{
			this.runoutVisible = runoutVisible;
		}
		
		/// <summary>
		/// With defaults on, the workspace thread options are sent and the values edited in the
		/// dialog are ignored. The options' angles are in degrees and are converted here.
		/// </summary>
		public override void  commitPendingChanges()
		{
			IDrawingSession session = (IDrawingSession) getEngineeringSession();
			
			if (useDefaultValues)
			{
				ThreadRepresentationOptions tro = session.getWorkspace().getThreadRepresentationOptions();
                session.modifyExternalThreadProperties(externalThreads, true, tro.externalMinorDiaRadialLayerID, tro.externalMinorDiaAxialLayerID, tro.externalThreadEndLayerID, tro.externalRunoutVisible, AngleUV.fromDegrees(tro.externalStartAngle), AngleUV.fromDegrees(tro.externalEmptyAngle));
			}
			else
			{
                session.modifyExternalThreadProperties(externalThreads, false, this.minorDiaRadialLayerId, this.minorDiaAxialLayerId, this.threadEndLayerId, this.runoutVisible, this.startAngle, this.emptyAngle);
			}
		}
		
		/// <summary> 
		/// The external threads referenced by this <code>ExternalThreadPropertiesMediator</code>.
		/// </summary>
		private HashMap externalThreads;
		
		/// <summary> 
		/// Whether to use default values or not.
		/// </summary>
		private bool useDefaultValues;
		
		/// <summary> 
		/// Whether the runout is visible or not.
		/// </summary>
		private bool runoutVisible;
		
		/// <summary> 
		/// The id of the layer that the minor diameter radial portion of the representation is attached to.
		/// </summary>
		private int minorDiaRadialLayerId;
		
		/// <summary> 
		/// The id of the layer that the minor diameter axial portion of the representation is attached to.
		/// </summary>
		private int minorDiaAxialLayerId;
		
		/// <summary> 
		/// The id of the layer that the thread end portion of the representation is attached to.
		/// </summary>
		private int threadEndLayerId;
		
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
