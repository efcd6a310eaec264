/*
 * Mediators for three sheet-metal operations: contour flange, corner chamfer and corner round.
 * ContourFlangeMediator keeps the flange parameters. On activation it loads them from the
 * operation being edited, or builds them from remembered defaults. Whenever the sketch or a
 * flange-shaping setting changes, it rebuilds the cached flange data through ContourFlangeHelper.
 * It then creates the operation from these values and stores them as defaults for the next flange.
 * The chamfer and round mediators trim the selection to edges and faces of the current part, and
 * build their operations from the trimmed topology and their own parameters.
 */
using System;
using com.renvonix;
using com.renvonix.design;
using com.renvonix.design.SM;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;


namespace com.renvonix.design.client.SM {
	public class ContourFlangeMediator : SketchOperationMediator {
		
		/// <summary>
		/// Figure that carries the tab. updateFlangeInfo replaces it with the helper's result. It
		/// is cleared when a different sketch is first processed and when a new flange is started.
		/// </summary>
		private IBlockPrimitive tabPrimitive;			
		/// <summary>
		/// When true, canCommit does not require tabPrimitive to be set.
		/// </summary>
		private bool tabAutomatic;
		private IDoubleParameter depth_global;
		/// <summary>
		/// A value of 1 means mid-plane (see isMidPlane), and in that case setDepthType keeps the
		/// depth non-negative.
		/// </summary>
		private int depthType = 0;
		private bool reverseThickness = false;		
		private IDoubleParameter bendRadiusParameter_global;
		private IDoubleParameter kFactorParameter_global;
		private IDoubleParameter unfoldLengthParameter_global;
		private bool useUnfoldLength_global;
		private int previousAlignmentType;
		/// <summary>
		/// Maps primitive IDs to state IDs. It is taken from the edited operation in onActivate and
		/// handed to every new operation. getFlangeDataForOperation searches it in reverse, from a
		/// state ID back to the primitive ID.
		/// </summary>
		private HashMap primitiveIDStateIDMap = null;
		
		// Cached data is intended to be used through the getters. ONLY!!!
		//
		private bool sketchIsValid = false;
		/// <summary>
		/// Child flanges produced by ContourFlangeHelper. getFlangeDataForOperation expands them
		/// with getAllFlanges before it searches.
		/// </summary>
		private Sequence /* of ContourChildFlange. */ flanges = null;
		
		/// <summary>
		/// Material direction of the tab, as last computed by the helper.
		/// </summary>
		private VectorXYZ tabMaterialDirection = null;
		
		// Defaults
		//
		private Object defaultbendRadiusParameter_global;
		/// <summary>
		/// These default fields are captured in newOperation and read by startCreatingNewFlange, so
		/// the next new flange starts from the last created one. A null value means nothing has
		/// been captured yet, so anchor or fixed values are used instead.
		/// </summary>
		private Object defaultkFactorParameter_global;
		private Object defaultunfoldLengthParameter_global;
		private Object defaultuseUnfoldLength_global;
		
		private Object defaultDepth_global;
		private bool defaultReverseThickness = false;
		private Object defaultTabAutomatic = null;
		private int defaultDepthType = 0;
		
		
		/// <summary>
		/// True between onActivate and onDeactivate. processSketch only recomputes flange data
		/// while this is set.
		/// </summary>
		private bool mediatorActivated = false;
		
		/*  Interest Areas */
		
		public static readonly InterestArea SELECT_SKETCH =
			new com.renvonix.utils.InterestArea ("contourFlange.select.background");

		public static readonly InterestArea SELECT_FIGURE_FOR_TAB =
			new com.renvonix.utils.InterestArea ("contourFlange.select.tab");			

		public ContourFlangeMediator (DesignContext context)
			: base (context, java.lang.Class.FromType (typeof (IContourFlangeOperation)) ) {}



		/// <summary>
		/// Every check must pass. The sketch must be valid, the bend radius valid and within
		/// bounds, and the depth valid and non-zero. If unfold length is in use, its parameter must
		/// be valid. Otherwise the k-factor must be valid and lie in [0, 1], so 1.2 fails and 1.0
		/// passes. A tab figure is needed unless the tab is automatic.
		/// </summary>
		public override bool canCommit () {		
				
			if ( ( sketchIsValid == false ) ||
				( bendRadiusParameter_global == null ) ||
				( !bendRadiusParameter_global.isValid () ) ||
				(!BoundsChecker.checkRadius (bendRadiusParameter_global.getDouble ())) ||
				( depth_global == null ) ||
				( !depth_global.isValid () ) ||
				( (depth_global.getDouble()).doubleValue() == 0 ) )

				return false;
			
			if	(	( useUnfoldLength_global ) &&
					(	( unfoldLengthParameter_global == null ) ||
						( !unfoldLengthParameter_global.isValid ()  )
					)
				)
				return false;
		
			if	(	( !useUnfoldLength_global ) &&
					(	( kFactorParameter_global == null ) ||
						( !kFactorParameter_global.isValid () ) ||
						( kFactorParameter_global.getDoubleValue () < 0 ) ||
						( kFactorParameter_global.getDoubleValue () > 1 )
					)
				)
				return false;				

			if ( ( tabAutomatic == false ) && ( tabPrimitive == null ) )
				return false;
						
			return base.canCommit ();
		}

		/// <summary>
		/// Does nothing if the area is unchanged. For SELECT_SKETCH an empty sequence is passed to
		/// selectAll; for any other area a sequence holding a single null is passed.
		/// </summary>
		public override void setCurrentInterestArea (InterestArea targetInterestArea)
		{

			if (targetInterestArea != getCurrentInterestArea ()) 
			{
				base.setCurrentInterestArea (targetInterestArea);

				Sequence pickID = new Array ();
				if (targetInterestArea == SELECT_SKETCH) 
				{
				} 
				else 
				{
					pickID.add (null);	
				}

				getContext().selectAll (pickID, true);
				noteChanges ();
			}
		}

		public virtual IDoubleParameter getExtrusionDepth() {
			return depth_global;
		}
		
		public virtual IDoubleParameter getBendRadius() {
			return bendRadiusParameter_global;
		}
		
		public virtual IDoubleParameter getKFactor() {
			return kFactorParameter_global;
		}
		
		public virtual IDoubleParameter getUnfoldLength() {
			return unfoldLengthParameter_global;
		}
		
		public virtual bool getUseUnfoldLength() {
			return useUnfoldLength_global;
		}
		
		/// <summary>
		/// Reversal is stored as the sign of the depth, so a depth of -5 reports true. depth_global
		/// must already exist.
		/// </summary>
		public virtual bool getReverseExtrude() {
			return ( depth_global.getDoubleValue() < 0 );
		}
   	
		public virtual int getDepthType() {
		   	return depthType;
		}
	   	
		public virtual bool  getReverseThickness() {
		   	return reverseThickness;
		}
	    
		public virtual Sequence getFlanges() {
	    	return flanges;	    	
	    }
		
		public virtual bool isMidPlane() {
		   	return depthType == 1;
		}
						
		/// <summary>
		/// Flips the depth sign only when it disagrees with the request. A depth of 5 with reversed
		/// set to true becomes -5. A depth of 0 is left as it is. The change goes through
		/// setExtrusionDepth, which calls noteChanges.
		/// </summary>
		public virtual void setReverseExtrde(bool reversed)
		{		
			double depth = depth_global.getDoubleValue();
			
			if (reversed == true) {
				if (depth > 0) 
					setExtrusionDepth(new java.lang.Double(-depth));
			} else {
				if (depth < 0) 
					setExtrusionDepth(new java.lang.Double(-depth));
			}
		}
		
		public virtual void setReverseThickness(bool value) {
			
			reverseThickness      = value;
			
			updateFlangeInfo();
			noteChanges();
		}

		/// <summary>
		/// In mid-plane mode a negative depth is made positive, so -3 becomes 3. Flange data is not
		/// recomputed because depth is not an input to the helper.
		/// </summary>
		public virtual void setDepthType (int value) {
			
			depthType = value;
		
			if (depthType == 1){
				double depth =  depth_global.getDoubleValue();
				if(depth < 0)
					setExtrusionDepth(new java.lang.Double(-depth));
			}
			
			noteChanges();			
		}
		
		public virtual bool getTabAutomatic() {
			return tabAutomatic;
		}
	
		public virtual IBlockPrimitive getTabPrimitive() {
			return tabPrimitive;
		}
		
		public virtual void setTabAutomatic(bool value) {
			
			tabAutomatic = value;
			updateFlangeInfo();
			
			noteChanges();			
		}		
				
		public virtual void setTabPrimitive(IBlockPrimitive primitive) {
			
			tabPrimitive = primitive;
			updateFlangeInfo();
			
			noteChanges();						
		}

		/// <summary>
		/// Each setter that feeds the helper recomputes flange data before noteChanges, so
		/// observers see up-to-date flanges.
		/// </summary>
		public virtual void setBendRadius (Object value) {
			
			modifyParameterValue(bendRadiusParameter_global,value);
			updateFlangeInfo();

			noteChanges();				
		}
		
		
		public virtual void setKFactor (Object value) {
			
			modifyParameterValue(kFactorParameter_global,value);
			updateFlangeInfo();
			
			noteChanges();				
		}

		public virtual void setUnfoldLength (Object value) {
			
			modifyParameterValue(unfoldLengthParameter_global,value);
			updateFlangeInfo();			
						
			noteChanges();				
		}
		
		/// <summary>
		/// Depth is not passed to ContourFlangeHelper, so no flange recomputation happens here.
		/// </summary>
		public virtual void setExtrusionDepth (Object value) {
			
			modifyParameterValue(depth_global,value);
			
			noteChanges();			
		}
		
		public virtual void setUseUnfoldLength (bool value) {
			
			useUnfoldLength_global = value;
			updateFlangeInfo();						
			
			noteChanges();				
		}
			
	
		
		/// <summary>
		/// Validity is reset first, so a candidate that is not a sketch returns false. firstTime is
		/// true when the candidate differs from the current sketch; in that case a tab chosen on
		/// the old sketch is dropped before recomputing. While inactive, only the validity result
		/// is recorded.
		/// </summary>
		private bool processSketch(Object @object) {
			
			sketchIsValid = false;
			
			bool firstTime = false;
			
			if (@object is IDesignSketch) {
				IDesignSketch skt = (IDesignSketch) @object;
				sketchIsValid = ContourFlangeHelper.isSketchValid (skt);
				
				if(getSketch() != skt)
					firstTime = true;
			}			
			
			if(sketchIsValid && mediatorActivated)
			{
				if(firstTime)
					tabPrimitive = null;
				
				updateFlangeInfo((IDesignSketch)@object);
			}
			
			return sketchIsValid;
		}
    	
		public virtual void updateFlangeInfo() {
			updateFlangeInfo(getSketch());
		}

    	
		/// <summary>
		/// A null sketch leaves the caches unchanged. The helper receives the anchor's thickness,
		/// and the current operation's state when one is being edited. All parameters read here
		/// must be non-null, which onActivate and startCreatingNewFlange ensure. The tab, flanges
		/// and tab direction are then replaced by the helper's results.
		/// </summary>
		public virtual void updateFlangeInfo(IDesignSketch sketch)
		{	
			if (sketch != null) 
			{
				ISheetMetalAnchor sheetMetalAnchor = ((IDesignSession) getContext().getEngineeringSession()).getSheetMetalAnchor();
				
				IDesignState state = (getCurrentOperation() != null) ? getCurrentOperation().getState() : null;
				
				ContourFlangeHelper helper = new ContourFlangeHelper((IDesignWorkspace) getEngineeringSession().getEngineeringWorkspace(),
																		sketch, getBendRadius().getDoubleValue(), sheetMetalAnchor.getThickness().getDoubleValue(), 
																		getReverseThickness(), getTabAutomatic(),getTabPrimitive(), 
																		getKFactor().getDoubleValue(), getUnfoldLength().getDoubleValue(), getUseUnfoldLength(), state);
				tabPrimitive = helper.getTabPrimitive();		
				flanges = helper.getFlanges();
				tabMaterialDirection = helper.getTabMaterialDirection();

			}
		}

		public virtual VectorXYZ getTabMaterialDirection()
		{
			return tabMaterialDirection;
		}

    	
    	/// <summary>
    	/// Defaults are captured before the operation is built. Booleans are boxed because the
    	/// default fields are objects that use null for "unset". The parameter objects themselves,
    	/// not values, are passed to the factory.
    	/// </summary>
    	public override ITopologyOperation newOperation()    	
    	{    		
    		defaultbendRadiusParameter_global = bendRadiusParameter_global.getValue();    		
    		defaultDepth_global = depth_global.getValue();    		
    		defaultkFactorParameter_global = kFactorParameter_global.getValue();    		
    		defaultReverseThickness = reverseThickness;    		
    		defaultDepthType = depthType;   		
    		defaultunfoldLengthParameter_global = unfoldLengthParameter_global.getValue();    		
    		defaultuseUnfoldLength_global = new java.lang.Boolean(useUnfoldLength_global);    		    		
    		defaultTabAutomatic = new java.lang.Boolean(tabAutomatic);
    		
    		IContourFlangeOperation newOperation = (IContourFlangeOperation) getContext().getSheetMetalOperationFactory().newContourFlangeOperation (
    		getSketch(), null, reverseThickness,depth_global,depthType, 
    		                                            bendRadiusParameter_global,tabAutomatic,tabPrimitive, useUnfoldLength_global,
    		                                            kFactorParameter_global,unfoldLengthParameter_global);
    		
    		    		
    		// Cached flanges and the ID map are attached only if present.
    		if(flanges != null)    		
    			newOperation.setChildFlangeInfo(flanges); 
    			
    		if (primitiveIDStateIDMap != null)
    			newOperation.setPrimitiveIDStateIDMap(primitiveIDStateIDMap);    		    		
    			   		
    		return newOperation;
    	}
    	
    	
    	/// <summary>
    	/// When editing, every setting comes from the existing operation; otherwise fresh
    	/// parameters are created. The activation flag is set last, so sketch changes picked up
    	/// before it do not trigger processSketch's recomputation. The explicit updateFlangeInfo
    	/// call covers a sketch that is already present.
    	/// </summary>
    	public override void onActivate()
    	{
    		base.onActivate ();
    		
    		ISheetMetalAnchor sheetMetalAnchor = ((IDesignSession) getContext().getEngineeringSession()).getSheetMetalAnchor();
    		
    		IContourFlangeOperation operation = (IContourFlangeOperation) getCurrentOperation();
    		
    		if (operation != null) 
    		{
    			bendRadiusParameter_global = operation.getBendRadius();
    			reverseThickness = operation.getReverseThickness();
    			depth_global = operation.getDepth();
    			depthType = operation.getDepthType();
    			
    			useUnfoldLength_global = operation.getUseUnfoldLength();
    			unfoldLengthParameter_global = operation.getUnfoldLength();
    			kFactorParameter_global = operation.getKFactor();
    			
    			tabAutomatic = operation.getTabAutomatic();
    			tabPrimitive = operation.getTabPrimitive();
    			
    			primitiveIDStateIDMap = operation.getPrimitiveIDStateIDMap();
    			
    			updateCurrentOperation();
    		} 
    		else 
    		{
    			startCreatingNewFlange();
    		}
    		    		
    		if(getSketch() != null)
    			updateFlangeInfo();
    			
    		mediatorActivated = true;    			
    	}
    	
    	// Assumes the Sketch has already been set to a valid one.
    	//
    	public virtual void startCreatingNewFlange()
    	{
    		// The try/finally ensures recording stops even if creating a parameter throws.
    		getSession().startRecordingAndObserving();
    		try 
    		{
    			ISheetMetalAnchor sheetMetalAnchor = ((IDesignSession) getContext().getEngineeringSession()).getSheetMetalAnchor();

    			// With no default, the bend radius starts at 0.0 and is then given a Pair built
    			// from the name of the anchor's global bend radius.
    			bendRadiusParameter_global = (defaultbendRadiusParameter_global != null) ? newDoubleParameter (defaultbendRadiusParameter_global) : newDoubleParameter (0.0);
    			if(defaultbendRadiusParameter_global == null)
					modifyParameterValue (bendRadiusParameter_global, new Pair (sheetMetalAnchor.getGlobalBendRadius().getName(),sheetMetalAnchor.getGlobalBendRadius().getName()));    			    				
    		    			
    			if(defaultkFactorParameter_global != null)
    			{
    				// A k-factor default stored as a Double is unwrapped to a plain double. Any
    				// other default value is passed through unchanged.
    				if(defaultkFactorParameter_global is java.lang.Double)
    					kFactorParameter_global = newScaleParameter (((java.lang.Double)defaultkFactorParameter_global).doubleValue () );    				
    				else
    					kFactorParameter_global = newScaleParameter (defaultkFactorParameter_global);     					
    			}
				else
				{
					// With no default, the k-factor likewise gets a Pair built from the anchor's
					// k-factor name.
					kFactorParameter_global = newScaleParameter (0.0);
					modifyParameterValue (kFactorParameter_global, new Pair (sheetMetalAnchor.getKFactor().getName(),sheetMetalAnchor.getKFactor().getName()));    				
				}

				// Depth falls back to 1.0 and unfold length to 0 when no default exists.
				depth_global = (defaultDepth_global != null) ? newDoubleParameter (defaultDepth_global) : newDoubleParameter (1.0); 
				
				double unfoldLengthValue = 0;
    			unfoldLengthParameter_global = (defaultunfoldLengthParameter_global != null) ? newDoubleParameter (defaultunfoldLengthParameter_global) : newDoubleParameter (unfoldLengthValue);    			
    			
    			tabPrimitive = null;
				// The tab is automatic unless a captured default says otherwise.
				tabAutomatic = (defaultTabAutomatic != null) ? ((java.lang.Boolean)defaultTabAutomatic).booleanValue() : true;		
				reverseThickness = defaultReverseThickness;
				depthType = defaultDepthType;				
    		}
    		finally {
    		 	getSession().stopRecordingAndObserving();
    		}    		  		
    	}
    	 	
    	
    	/// <summary>
    	/// Clearing the flag stops processSketch from recomputing flange data.
    	/// </summary>
    	public override void onDeactivate()    	
    	{
    		base.onDeactivate ();
    		
    		mediatorActivated = false;
    	}
    
    	/// <summary>
    	/// Selects the operation's first sketch, if it has any, so the sketch selection reflects
    	/// the edited flange.
    	/// </summary>
    	public override void updateCurrentOperation()
    	{
    		IContourFlangeOperation   operation = (IContourFlangeOperation) getCurrentOperation();
    		
    		if(operation.getSketches().size () > 0)
    		{
    			IDesignSketch sketch = (IDesignSketch) operation.getSketches().front();
    			getContext().select (sketch);
    		}
    	}
    	
    	/// <summary>
    	/// The candidate from the base class is returned only if processSketch accepts it.
    	/// Accepting it also refreshes the flange caches while the mediator is active.
    	/// </summary>
    	public override IDesignSketch getPossibleSketch(Object candidate)
    	{		
    	    IDesignSketch nextCandidate = base.getPossibleSketch (candidate);
    	
    	    return processSketch (nextCandidate) ? nextCandidate : null;    		
    	}
    	
    	
    	
    	// The in-bound value is a parameter that we are setting... 
    	// return whether this is a valid value...				    	
		private bool checkBendRadius(IDoubleParameter bendRadiusParam)
		{
			if ((bendRadiusParam == null) ||
				(!bendRadiusParam.isValid()) ||
				(!BoundsChecker.checkRadius(bendRadiusParam.getDouble())))
					return false;

			double modelThickness = getSession().getSheetMetalAnchor().getMinimumBendRadius().getDoubleValue();
			return (bendRadiusParam.getDoubleValue() >= modelThickness);    		
		}
			
		/*  
		    Called when for this operation need to create/convert a flange for specified operation.
		*/	
		public virtual ContourChildFlange getFlangeDataForOperation(IFlangeOperation operation)
		{			
			if(flanges != null)
			{
				int stateID = operation.getState().getStateID();
				java.lang.Integer stateIDInteger = new java.lang.Integer(stateID);			
				java.util.Enumeration keys = primitiveIDStateIDMap.keys(stateIDInteger);
				java.lang.Integer primitiveIDInteger = (java.lang.Integer)keys.nextElement();
				
				Sequence allFlanges = ContourFlangeHelper.getAllFlanges(this.flanges);
				
				ForwardIterator it = allFlanges.start();
			
				while(!it.atEnd())
				{
					ContourChildFlange db = (ContourChildFlange) it.nextElement();
					if(db.getPrimitiveID() == primitiveIDInteger.intValue())
						return db;
				}
			}
			
			return null;    		
    	}

	}
	
	
	/// <summary>
	/// Chamfer mediator that accepts only edges and faces of the current part.
	/// </summary>
	public sealed class CornerChamferMediator : ChamferMediator
	{
		public CornerChamferMediator (DesignContext context)
			: base (context, java.lang.Class.FromType (typeof (ICornerChamferOperation)))
		{
			
		}
		
		/// <summary>
		/// Every base object is cast to TopologyInstance, and only those passing isValid are kept.
		/// </summary>
		public override Sequence getTopologyObjects () 
		{
			// filter out any invalid objects from the selection
			Sequence validSelection = new Array ();
			ForwardIterator it = base.getTopologyObjects ().start ();
			while (!it.atEnd ()) 
			{
				TopologyInstance instance = (TopologyInstance) it.nextElement ();
				if (isValid (instance))
					validSelection.add (instance);
			}			
			return validSelection;
		}	
		/// <summary>
		/// Parameters that the chosen chamfer type does not use are removed from the session first:
		/// the angle unless the type is angle-distance, and the right setback unless it is
		/// distance-distance. The factory call then takes the left setback with the angle, with the
		/// right setback, or alone for any other type.
		/// </summary>
		public override ITopologyOperation newOperation ()
		{
			if (chamferType != ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE)
				getSession ().removeParameter (angle);
			if (chamferType != ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE)
				getSession ().removeParameter (rightSetback);
			if (chamferType == ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE)
				return getContext ().getSheetMetalOperationFactory ().newSMChamferDDOperation (getAssumedTopology (), leftSetback, angle);
			else if (chamferType == ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE)
				return getContext ().getSheetMetalOperationFactory ().newSMChamferDDOperation (getAssumedTopology (), leftSetback, rightSetback);
			return getContext ().getSheetMetalOperationFactory ().newSMChamferDDOperation (getAssumedTopology (), leftSetback);
		}
		public override void onActivate ()
		{
			base.onActivate ();
			filterSelection (getContext ().getCurrentSelection ());
		}
		/// <summary>
		/// The type is inferred from which parameters exist, and the angle wins over the right
		/// setback. With no angle and a right setback set, the type is distance-distance. With
		/// neither, it is equal-distance.
		/// </summary>
		public override void updateCurrentOperation ()
		{
			ICornerChamferOperation operation = (ICornerChamferOperation) getCurrentOperation ();
			if (operation.getAngle () != null)
				chamferType = ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE;
			else if (operation.getRightSetback () != null)
				chamferType = ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE;
			else
				chamferType = ChamferMediator.CHAMFER_TYPE_EQUAL_DISTANCE;
			selectTargetTopology (operation.getTargets ());
		}
		
		/// <summary>
		/// Objects that are not topology are kept. Only invalid topology instances are dropped, and
		/// the result is written back to the selection.
		/// </summary>
		private void filterSelection (Selection selection)
		{
			//	filter out any invalid objects from the selection
			ForwardIterator it = selection.getSelectedElements ().start ();
			Array validSelection = new Array ();
			while (it.hasMoreElements()) 
			{
				Object selectedObject = it.nextElement ();
				if (!(selectedObject is TopologyInstance) || isValid ((TopologyInstance) selectedObject)) 
				{
					validSelection.add (selectedObject);
				} 			   
			}
    		selection.setSelectedElements(validSelection);
		}
		/// <summary>
		/// Edges must belong to a current part and must not be layer edges. Faces need only a
		/// current part. Any other instance returns false.
		/// </summary>
		private bool isValid (TopologyInstance target)
		{
			if (target is EdgeInstance) 
			{	
				EdgeInstance instance = (EdgeInstance) target;
				PartInstance part = instance.getPart ();
				if ((part == null) || (!part.isCurrent ()))
					return false;
				return (!instance.getEdge ().isLayerEdge ());
			} 
			else if (target is FaceInstance) 
			{
				FaceInstance instance = (FaceInstance) target;
				PartInstance part = instance.getPart ();
				return ((part != null) && part.isCurrent ());
			}
			return false;
		}
	}	

	/// <summary>
	/// Mediator for sheet-metal corner rounds, built as fillet operations on the filtered targets.
	/// </summary>
	public sealed class CornerRoundMediator : TopologyMediator
	{		
		/// <summary>
		/// Default radius in display units.
		/// </summary>
		private static double DEFAULT_RADIUS = 0.1;

		private IDoubleParameter radius;
		/// <summary>
		/// Last used radius, kept in display units and converted to model units whenever a
		/// parameter is created from it.
		/// </summary>
		private double lastRadius = DEFAULT_RADIUS;

		public CornerRoundMediator (DesignContext context)
			: base (context, java.lang.Class.FromType (typeof (ICornerRoundOperation)))
		{
			
		}
		
		public IDoubleParameter getRadius ()
		{
			return radius;
		}

		public override Sequence getTopologyObjects () 
		{
			// filter out any invalid objects from the selection
			Sequence validSelection = new Array ();
			ForwardIterator it = base.getTopologyObjects ().start ();
			while (!it.atEnd ()) 
			{
				TopologyInstance instance = (TopologyInstance) it.nextElement ();
				if (isValid (instance))
					validSelection.add (instance);
			}			
			return validSelection;
		}
	
				
		/// <summary>
		/// Requires the base check to pass, at least one valid target after filtering, and a valid
		/// in-bounds radius.
		/// </summary>
		public override bool canCommit ()
		{
			IDoubleParameter p = getRadius ();
			if (base.canCommit () == false || getTopologyObjects ().isEmpty () || (isRadiusValid () == false))
				return false;
			return true;
		}
		
		public bool isRadiusValid ()
		{
			if (radius == null || (radius.isValid () == false)
				|| (BoundsChecker.checkRadius(radius.getDouble()) == false))
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// setParameters is called before the value is written into the radius parameter.
		/// </summary>
		public void setRadius (Object radius)
		{
			setParameters ();
			modifyParameterValue (this.radius, radius);


		}
				
		public override ITopologyOperation newOperation ()
		{
			return getContext().getSheetMetalOperationFactory().newSMFilletOperation(getAssumedTopology(), radius);
		}
		
		/// <summary>
		/// A radius that already exists is kept. Otherwise one is created from lastRadius, and the
		/// selection is then filtered.
		/// </summary>
		public override void onActivate ()
		{
			base.onActivate ();
			if (radius == null)
				radius = newDoubleParameter (displayToModelDistanceUnits (lastRadius));
			filterSelection (getContext ().getCurrentSelection ());
		}

		/// <summary>
		/// Stores the current radius back into lastRadius in display units, so the next parameter
		/// created starts from it.
		/// </summary>
		public override void onResetParameters()
		{
			base.onResetParameters ();
			lastRadius = modelToDisplayDistanceUnits (radius.getDoubleValue ());
		}
		
		/// <summary>
		/// Prefers the current operation's radius. If there is no operation, or it has no radius, a
		/// new parameter is built from lastRadius.
		/// </summary>
		public override void onSetParameters()
		{
			base.onSetParameters ();
			ICornerRoundOperation operation = (ICornerRoundOperation) getCurrentOperation ();
			radius = null;		
			if (operation != null)
				radius = operation.getRadius ();
			if (radius == null)
				radius = newDoubleParameter (displayToModelDistanceUnits (lastRadius));			
		}

		/// <summary>
		/// Targets are reselected only when the operation has a radius.
		/// </summary>
		public override void updateCurrentOperation ()
		{
			ICornerRoundOperation operation = (ICornerRoundOperation) getCurrentOperation ();
			if (operation.getRadius() != null)
				selectTargetTopology (operation.getTargets());
		}	
	
		/// <summary>
		/// Same filtering rule as the chamfer mediator: non-topology objects stay, and invalid
		/// topology is removed.
		/// </summary>
		private void filterSelection (Selection selection)
		{
			//	filter out any invalid objects from the selection
			ForwardIterator it = selection.getSelectedElements ().start ();
			Array validSelection = new Array ();
			while (it.hasMoreElements()) 
			{
				Object selectedObject = it.nextElement ();
				if (!(selectedObject is TopologyInstance) || isValid ((TopologyInstance) selectedObject)) 
				{
					validSelection.add (selectedObject);
				} 			   
			}
    		selection.setSelectedElements(validSelection);
		}
		
		/// <summary>
		/// Edges must belong to a current part and must not be layer edges. Faces need only a
		/// current part. Any other instance returns false.
		/// </summary>
		private bool isValid (TopologyInstance target)
		{
			if (target is EdgeInstance) 
			{	
				EdgeInstance instance = (EdgeInstance) target;
				PartInstance part = instance.getPart ();
				if ((part == null) || (!part.isCurrent ()))
					return false;
				return (!instance.getEdge ().isLayerEdge ());
			} 
			else if (target is FaceInstance) 
			{
				FaceInstance instance = (FaceInstance) target;
				PartInstance part = instance.getPart ();
				return ((part != null) && part.isCurrent ());
			}
			return false;
		}
	}
}
