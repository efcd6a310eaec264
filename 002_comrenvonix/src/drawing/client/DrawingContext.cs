using System.Runtime.CompilerServices;

using com.renvonix.utils;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.repository;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.BOM;
using com.renvonix.client;

using com.fenvovio.jgl;

namespace com.renvonix.drawing.client
{
/**
 * This class is the context for Drawing Workspace server. It extends
 * the context BasicJPad started for Sketch Workspace and over-rides
 * abstract methods and adds new methods.
 */
public class DrawingContext : EngineeringContext, IDrawingContext 
{	
    private bool designLoaded;
    private HintHelper hintHelper;
    private HashMap viewDesignMap;
    private HashMap drawingTablesMap;
    private bool advancedDrawingsEnabled;
    private int activeDrawingSheetIndex;
    private IDrawingSession session;
    private DraftingContext currentDraftingContext;
    private IDrawingWorkspace workspace;
    private object currentRollover;
    private Selection currentSelection;
    private RepositoryVersionReference viewVersion;
    private IAssemblyExplodedView assemblyExplodedView;
    private DetailingOptionsMediator detailingOptionsMediator;
    private CenterLinePropertiesMediator centerLinePropertiesMediator;
    private InternalThreadPropertiesMediator internalThreadPropertiesMediator;
    private ExternalThreadPropertiesMediator externalThreadPropertiesMediator;
    private DetailViewAnnotationMediator detailViewAnnotationMediator;
    private PartialViewAnnotationMediator partialViewAnnotationMediator;
    private SectionViewAnnotationMediator sectionViewAnnotationMediator;
    private DrawingPropertiesMediatorFacade drawingPropertiesMediatorFacade;
    private DrawingDimensionStylesMediatorCommitVisitor dimensionStylesMediatorCommitVisitor;
    private DrawingTemplateMediator drawingTemplateMediator;
    private HatchPropertiesMediator hatchPropertiesMediator;
    private BrokenViewMediator brokenViewMediator;
    private CalloutAnnotationMediator calloutAnnotationMediator;
    private ExternalThreadCalloutMediator externalThreadCalloutMediator;
    private DrawingDisplayOptionsMediator drawingDisplayOptionsMediator;
    private ThreadRepresentationOptionsMediator threadRepresentationOptionsMediator;
    private DrawingTableMediator drawingTableMediator;

	/**
	 * Constructor.
	 */
	public DrawingContext() : this(null)
	{ 
	}
	
	/**
	 * Constructor with thread broker.
	 * 
	 * @param updateThreadBroker	The thread broker.
	 */
	public DrawingContext ( IThreadBroker updateThreadBroker ) : base( updateThreadBroker, "Drawing Workspace" )
	{ 
		this.designLoaded = true;
		this.hintHelper = new HintHelper();
		this.viewDesignMap = new HashMap();
		this.drawingTablesMap = new HashMap();
		this.advancedDrawingsEnabled = ClientContext.getSingleton().mayUseAdvancedDrawing();
		this.activeDrawingSheetIndex = -1;
		
		this.makeBaseContext();
		
		initializeMediators();
		
		Selection selection = this.getCurrentSelection();
		
		// Add new selection connectors
		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(ITopologyObject)), 
				new SelectionConnector( selection, false ) );
		
		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(IProjectedSegment)), 
				new SelectionConnector( selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(IProjectedFHLSilhouetteEdge)), 
                new SelectionConnector( selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(ViewEdgeInstance)), 
                new SelectionConnector( selection, false ) );
		
		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(IProjectedVertex)), 
				new SelectionConnector( selection, false ) );

		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(IBlockComponent)), 
				new SelectionConnector( selection, false ) );

		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(IViewDimension)), 
				new SelectionConnector( selection, false ) );

		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(ITaggedFieldDefinition)), 
				new SelectionConnector( selection, false ) );

		this.registerSelectionConnector( 
				java.lang.Class.FromType(typeof(IAbstractAnnotationHolder)), 
				new SelectionConnector( selection, false ) );
        
        this.registerSelectionConnector(
                java.lang.Class.FromType(typeof(DrawingInstance)),
                new SelectionConnector( selection, false ) );

        this.registerSelectionConnector(
        		java.lang.Class.FromType(typeof(IImageView)),
                new SelectionConnector( selection, false ) );

        this.registerSelectionConnector(
        		java.lang.Class.FromType(typeof(IBOMTable)), 
        		new SelectionConnector( selection, false ) );

        this.registerSelectionConnector(
        		java.lang.Class.FromType(typeof(IDrawingView)), 
        		new DrawingViewSelectionConnector( this, selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(IBOMView)), 
        		new BOMViewSelectionConnector( this, selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(IDrawingSheet)), 
        		new DrawingSheetSelectionConnector( this, selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(ViewInclusionInstance)), 
        		new ViewInclusionSelectionConnector( selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(ViewAssemblyInstance)), 
        		new ViewAssemblySelectionConnector( this, selection, false ) );

        this.registerSelectionConnector( 
        		java.lang.Class.FromType(typeof(ViewPartInstance)), 
        		new ViewPartSelectionConnector( this, selection, false ) );
		
		initializeSpecialDeleteTypes();
		initializeOptions();
	}
    
	/**
	 * This method allows us to automatically add DrawingTableManagers if the adapter type can handle
	 * the object.
	 * 
	 * @param drawingTable
	 */
	public virtual void addDrawingTableAdapter(IDrawingTable drawingTable)
	{
		if (this.drawingTablesMap.get(drawingTable) == null)
		{
			drawingTablesMap.add(drawingTable, new DrawingTableAdapter(drawingTable));
		}
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#addHintObserver(java.util.Observer)
	 */
	public virtual void addHintObserver(java.util.Observer observer)
	{
		this.hintHelper.addObserver(observer);
	}
	
    /*
     * (non-Javadoc)
     * @see com.renvonix.drawing.client.IDrawingContext#areAnyViewsMarkupOnly()
     */
    public virtual bool areAnyViewsMarkupOnly()
    {
        return getDrawing().areAnyViewsMarkupOnly();
    }

	/*
	 * (non-Javadoc)
	 * @seecom.renvonix.engineering.client.EngineeringContext#canCreateCustomSymbol()
	 */
	public override bool canCreateCustomSymbol()
	{
		return currentDraftingContext != null;
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.engineering.client.EngineeringContext#canEditObject(java.lang.Object)
	 */
	public override bool canEditObject(object original)
	{
		// pass through unlocked layer filter first
		object candidate = passThroughUnlockedLayerFilter(original);
        
        if (candidate == null)
        {
            return false;
        }
        
        // do not allow editing of detailed drawing elements if we don't have advanced drawings enabled
        if (!advancedDrawingsEnabled)
        {
            // filter detailed drawing elements
            if (candidate is IAnnotationHolder)
            {
                Annotation annotation = ((IAnnotationHolder)candidate).getAnnotation();
                
                if (annotation is ViewDefinitionProducer || // this should not be possible in a non advanced drawing
                	annotation is BrokenViewAnnotation ||
                	annotation is PartialViewAnnotation ||
                	annotation is CalloutAnnotation)
                {
                	return false;
                }
            }
            if (candidate is IBOMView)
            {
            	return false;
            }
        }			
        
		if (areAnyViewsMarkupOnly())
		{
			return this.isMarkupModeEditable(candidate);
		}
		else  // mask out markup mode editing of non-markup mode items in drawing
		{
			if (candidate is IViewDimension)
			{
				// when editing a sketch in drawing context, make sure we do not edit 'held' dimensions
				// this allows us to select held dimensions and display/send their properties
				return ((IViewDimension)candidate).getDimension().isDriving();
			}
			else if (candidate is IBlockDimension)
			{
				// when editing a sketch in drawing context, make sure we do not edit 'held' dimensions
				// this allows us to select held dimensions and display/send their properties
				return ((IBlockDimension)candidate).getDimension().isDriving();
			}			
            else if (candidate is IDecoratorPrimitive)
            {
                return (((IDecoratorPrimitive)candidate).isCenterFigure()
                        || ((IDecoratorPrimitive)candidate).isInternalThread()
                            || ((IDecoratorPrimitive)candidate).isExternalThread()
                       );
            }
            else if (candidate is IBlockInstance)
            {
                return !((IBlockInstance)candidate).getTaggedFieldInstances().isEmpty();
            }
            else if (candidate is ITaggedFieldDefinition
                     || candidate is TaggedFieldInstance)
            {
                return true;
            }
			else
			{
				return base.canEditObject(candidate);
			}
		}
	}
    
    public override bool canAutoSave()
    {
        return session.canAutosave();
    }
    
    /**
     * @return Returns whether you can switch sheets
     */
    public virtual bool canSwitchSheets()
    {
        if (isCollaborating() && !isBatonHolder() || !hasDesignLoaded())
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    
    public virtual Sequence createProjectedFHLSilhouetteEdgesForMeshes ( 
            Sequence silhouetteEdgeMeshDataWrappers,
            IDrawingView drawingView,
            IDesignMember designMember ) 
    {
        Sequence projectedFHLSilhouetteEdges = 
            session.newProjectedFHLSilhouetteEdgesForMeshes( 
                    silhouetteEdgeMeshDataWrappers,
                    drawingView,
                    designMember );
    
        return projectedFHLSilhouetteEdges;
    }

    /**
     * Get the corresponding sheet for the given object.
     * @param object The object to test
     * @return The corresponding sheet
     */
    public virtual IDrawingSheet getSheetForObject( object @object )
    {
        IDrawingSheet sheet = null;
        
        if (@object is IDrawingSheet) 
        {
            sheet = (IDrawingSheet) @object;
        }
        else if (@object is ISheetInhabitant) 
        {
            sheet = ((ISheetInhabitant)@object).getSheet();
        } 
        else 
        {
            object objectToTest = @object;
            if (@object is ViewInclusionInstance) 
            {
                objectToTest = ((ViewInclusionInstance)@object).getIncludedDesign();
            }
            if (objectToTest is ViewPartInstance) 
            {
                ViewPartInstance partInstance = 
                    (ViewPartInstance)objectToTest;
                IDrawingView drawingInstance = 
                    partInstance.getView();
                
                IDrawingView drawingView =
                    drawingInstance;
                
                sheet = drawingView.getSheet();
            } 
            else if (objectToTest is ViewAssemblyInstance) 
            {
                ViewAssemblyInstance assemblyInstance = 
                    (ViewAssemblyInstance)objectToTest;
                IDrawingView drawingInstance = 
                    assemblyInstance.getView();
                
                IDrawingView drawingView =
                    drawingInstance;
                
                sheet = drawingView.getSheet();
            }
        }
        
        return sheet;
    }
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getDraftingSession(com.renvonix.engineering.IDraftingComponent)
	 */
	public virtual IDraftingSession getDraftingSession(IDraftingComponent potentialComponent)
	{
        return this.session.getDraftingSessionForComponent(
                (potentialComponent == null ? getActiveDrawingSheet() : potentialComponent));
	}
    
    public virtual IDrawingSheet getActiveDrawingSheet()
    {
        IDrawing drawing = getDrawing();
        if (drawing == null)
        {
            return null;
        }
        Sequence sheets = drawing.getSheets();
        if(activeDrawingSheetIndex > -1 
                && activeDrawingSheetIndex < sheets.size())
        {
            return (IDrawingSheet)sheets.at(activeDrawingSheetIndex);
        } 
        else if(!sheets.isEmpty())
        {
            object prop = 
                getEngineeringSession().getEngineeringWorkspace()
                    .getProperty( "DrawingActiveSheetIndex" );
            
            int currentSheetIndex = (prop is java.lang.Integer) ? 
				((java.lang.Integer)prop).intValue() : 0;
				
			if (currentSheetIndex > 0 && currentSheetIndex < sheets.size())
			    activeDrawingSheetIndex = currentSheetIndex;
            else
			    activeDrawingSheetIndex = 0;
			
            return (IDrawingSheet)sheets.at(activeDrawingSheetIndex);
        }
        return null;
    }

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getBrokenViewMediator()
	 */
	public virtual BrokenViewMediator getBrokenViewMediator()
	{
		return this.brokenViewMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getCalloutAnnotationMediator()
	 */
	public virtual CalloutAnnotationMediator getCalloutAnnotationMediator()
	{
		return this.calloutAnnotationMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getCenterLinePropertiesMediator()
	 */
	public virtual CenterLinePropertiesMediator getCenterLinePropertiesMediator()
	{
		return this.centerLinePropertiesMediator;
	}

	/**
	 * Gets the drawing table adapter based on the table. If there is not an
	 * adapter class for the given table one is created and stored.
	 * 
	 * @param drawingTable
	 * @return
	 */
	public virtual DrawingTableAdapter getDrawingTableAdapter(object drawingTable)
	{
		DrawingTableAdapter currentAdapter = 
			(DrawingTableAdapter)this.drawingTablesMap.get(drawingTable);
		
		if (currentAdapter == null)
		{
			currentAdapter = new DrawingTableAdapter((IDrawingTable)drawingTable);
			this.drawingTablesMap.add(drawingTable, currentAdapter);
		}
		
		return currentAdapter;
	}
	
	/**
	 * @return Returns the drawingTablesMap.
	 */
	public virtual HashMap getDrawingTableAdapterMap()
	{
		return drawingTablesMap;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getInternalThreadPropertiesMediator()
	 */
	public virtual InternalThreadPropertiesMediator getInternalThreadPropertiesMediator()
	{
		return this.internalThreadPropertiesMediator;
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getExternalThreadPropertiesMediator()
	 */
	public virtual ExternalThreadPropertiesMediator getExternalThreadPropertiesMediator()
	{
		return this.externalThreadPropertiesMediator;
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getCurrentEntityLayerId()
	 */
	public override int getCurrentEntityLayerId()
	{
		IDrawing drawing = getDrawing();
		return (drawing == null ? 0 : drawing.getCurrentEntityLayerId());
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getCurrentDimensionEntityLayerId()
	 */
	public override int getCurrentDimensionEntityLayerId()
	{
		IDrawing drawing = getDrawing();
		return (drawing == null ? -4 : drawing.getCurrentDimensionEntityLayerId());
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getDetailViewAnnotationMediator()
	 */
	public virtual DetailViewAnnotationMediator getDetailViewAnnotationMediator()
	{
		return this.detailViewAnnotationMediator;
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getPartialViewAnnotationMediator()
	 */
	public virtual PartialViewAnnotationMediator getPartialViewAnnotationMediator()
	{
		return this.partialViewAnnotationMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getDimensionStylesMediatorCommitVisitor()
	 */
	public virtual DrawingDimensionStylesMediatorCommitVisitor getDimensionStylesMediatorCommitVisitor()
	{
		return this.dimensionStylesMediatorCommitVisitor;
	}

	/**
	 * @return the drawingDisplayOptionsMediator
	 */
	public DrawingDisplayOptionsMediator getDrawingDisplayOptionsMediator()
	{
		return drawingDisplayOptionsMediator;
	}

	/**
	 * @return the drawingTableMediator
	 */
	public DrawingTableMediator getDrawingTableMediator()
	{
		return drawingTableMediator;
	}

	/**
	 * @return the threadRepresentationOptionsMediator
	 */
	public ThreadRepresentationOptionsMediator getThreadRepresentationOptionsMediator()
	{
		return threadRepresentationOptionsMediator;
	}

	/**
	 * Calls getDefaultCenterLineBundle() of the Detailing Options
	 * class.  Which returns the centerLineBundle attribute.
	 * 
	 * @return
	 *  centerLineBundle - The default CenterLineBundle.
	 */	
	public virtual CenterLineBundle getDefaultCenterLineBundle()
	{
		return getDetailingOptions().centerLineBundle;
	}
    
	/**
	 * Returns the DetailingOptions object
	 * @return
	 * DetailingOptions object
	 */	
    public virtual DetailingOptions getDetailingOptions()
    {
        return workspace.getDetailingOptions();
    }
    
    /**
	 * Returns the DrawingDisplayOptions object
	 * @return
	 * DrawingDisplayOptions object
	 */	
    public virtual DrawingDisplayOptions getDrawingDisplayOptions()
    {
        return workspace.getDrawingDisplayOptions();
    }
    
    /**
	 * Returns the ThreadRepresentationOptions object
	 * @return
	 * ThreadRepresentationOptions object
	 */	
    public virtual ThreadRepresentationOptions getThreadRepresentationOptions()
    {
        return workspace.getThreadRepresentationOptions();
    }

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getDetailingOptionsMediator()
	 */
	public DetailingOptionsMediator getDetailingOptionsMediator()
	{
		return this.detailingOptionsMediator;
	}

    /**
     * Returns the measurement factory for use in selecting a precision and
     * unit for dimension distances. For drawings, if the sketch is in editing
     * mode, this method returns the measurement factory for the current
     * drafting context (ie, sketch), otherwise the drawing workspace is
     * asked for the default precision and unit.
     *
     * @return measurement factory for dimension distances
     */
    public override MeasurementFactory getDimensionDistanceFactory()
    {
        return currentDraftingContext == null
             ? base.getDimensionDistanceFactory() :
                       currentDraftingContext.getDimensionDistanceFactory();
    }

	public virtual DraftingContext getCurrentDraftingContext()
	{
		return this.currentDraftingContext;
	}

	/**
	 * Returns the currently open drawing.
	 * 
	 * @return the drawing
	 */
	public virtual IDrawing getDrawing()
	{
		return (workspace != null ? workspace.getOwnedDrawing() : null);
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getDrawingPropertiesMediator()
	 */
	public virtual DrawingPropertiesMediatorFacade getDrawingPropertiesMediator()
	{
		return this.drawingPropertiesMediatorFacade;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getDrawingTemplateMediator()
	 */
	public virtual DrawingTemplateMediator getDrawingTemplateMediator()
	{
		return this.drawingTemplateMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getExternalThreadCalloutMediator()
	 */
	public virtual ExternalThreadCalloutMediator getExternalThreadCalloutMediator()
	{
		return this.externalThreadCalloutMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getHatchPropertiesMediator()
	 */
	public virtual HatchPropertiesMediator getHatchPropertiesMediator()
	{
		return hatchPropertiesMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getSectionViewAnnotationMediator()
	 */
	public virtual SectionViewAnnotationMediator getSectionViewAnnotationMediator()
	{
		return this.sectionViewAnnotationMediator;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getSession()
	 */
	public virtual IDrawingSession getSession()
	{
		return this.session;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getViewDesignVersion()
	 */
	public virtual RepositoryVersionReference getViewDesignVersion()
	{
		return this.viewVersion;
	}

    /*
     * (non-Javadoc)
     * @see com.renvonix.drawing.client.IDrawingContext#getAssemblyExplodedView()
     */
    public virtual IAssemblyExplodedView getAssemblyExplodedView()
    {
        return assemblyExplodedView;
    }

	/**
	 * Get a bare minimum entity layer manager for the drawing being generated.
	 * @return a EntityLayerManager
	 */
	public virtual EntityLayerManager getEntityLayerManager()
	{
		EntityLayerManager newEntityLayerManager = new EntityLayerManager();
		newEntityLayerManager.setEntityLayers(getDrawing().getEntityLayers());
		return newEntityLayerManager;
	}

	/**
	 * @return Returns the EntityLayers of the current Drawing.
	 */
	public override Sequence getEntityLayers()
	{
		return getDrawing().getEntityLayers();
	}
	
	public static object getSketchEntity(object @object)
	{
		return (@object is IViewDimension 
					  ? ((IViewDimension)@object).getBlockDimension() : @object);
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getViewDesign()
	 */
	public virtual IDesign getViewDesign()
	{
		if (this.viewVersion != null && this.viewVersion.getItemType() == 2)
		{
			return this.session.getDesignForVersion(this.viewVersion, false);
		}
		else return null;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getViewDesignMap()
	 */
	public virtual HashMap getViewDesignMap()
	{
		return this.viewDesignMap;
	}

	/**
	 * Get the Record holding the design for the current view instance. This
	 * object creates the appropriate records for assemblies and non-assemblies
	 * as appropriate and also constructs the PartInstances records for the
	 * children. The object's it returns can cache version information along
	 * with obsolete flag information.
	 *
	 * @param view
	 * @return
	 */
	public virtual ViewDesignInstance getViewDesignInstance(IDrawingView view)
	{
        DrawingContext self = this;
		ViewDesignInstance viewDesign = 
			(ViewDesignInstance)this.viewDesignMap.get(view);
		
		bool newInstance = false;
		
		if (viewDesign == null)
		{
			viewDesign = ViewDesignInstance.newInstance(this, null, view.getDesign(), view);
			newInstance = true;
		}

		if (viewDesign != null)
		{
			if (newInstance)
			{
				viewDesign.setDesign(view.getDesign());
				
				if (viewDesign is ViewAssemblyInstance)
				{
					((ViewAssemblyInstance)viewDesign).setAssembly((IDesignAssembly)view.getDesign());
				}
				else if (viewDesign is ViewPartInstance)
				{
					((ViewPartInstance)viewDesign).setPart((IDesignPart)view.getDesign());
				}
				
				viewDesign.updateAll();
				
				Sequence parts = new Array();
				viewDesign.collectAllSubParts(parts);
				self.setMembersForPartInstances(viewDesign, parts);

				this.viewDesignMap.add(view, viewDesign);
			}
		}
		
		return viewDesign;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#getViewTopologyInstance(com.renvonix.drawing.IDrawingView, com.renvonix.design.IDesignMember, int)
	 */

	public virtual ViewTopologyInstance getViewTopologyInstance(
			IDrawingView view, 
			IDesignMember member,
			object meshAdapterSource,
			int clippingRegionId)
	{		
		ViewDesignInstance viewDesign = this.getViewDesignInstance(view);
		ViewPartInstance viewPartInstance = null;

		if (viewDesign.isAssembly())
		{
			viewPartInstance = ((ViewAssemblyInstance)viewDesign).getPartInstanceForMember(member);
		}
		else
		{
			viewPartInstance = (ViewPartInstance)viewDesign;
		}
        
        ViewTopologyInstance viewTopology =
            viewPartInstance.getTopologyInstance( meshAdapterSource );
        if ( null != viewTopology )
        {
            viewTopology.setClippingRegionId ( clippingRegionId ); 
        }

		return viewTopology;
	}
    
    /**
     * Gets the object under the input global point, looping over inhabitants
     * to attempt to find a match. If no match found return sheet itself.
     * 
     * @param globalPoint
     */
    public virtual IDraftingComponent getViewOrSheetUnderCursor(PointUV point)
    {
        IDrawingSheet sheet = getActiveDrawingSheet();
        
        for (   
                ForwardIterator iterator = 
                    sheet.getInhabitants().start(); 
                !iterator.atEnd(); )
            {
                ISheetInhabitant inhabitant = 
                    (ISheetInhabitant) ( iterator.nextElement() );
                
                if ( inhabitant is IDrawingView )
                {
                    IDrawingView drawingView = 
                        (IDrawingView)inhabitant;
                    
                    ExtentUV extents = drawingView.getExtents().expandAsRatioOfMaximumDimension(.1);
                    
                    if (extents.includes(point) == true)
                    {
                        return drawingView;
                    }
                } 
            }
        
        return sheet;
    }

	/*
	 * (non-Javadoc)
	 * @seecom.renvonix.drawing.IDrawingContext#getWorkspace()
	 */
	public virtual IDrawingWorkspace getWorkspace()
	{
		return this.workspace;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#hasDesignLoaded()
	 */
    public virtual bool hasDesignLoaded()
    {
        return this.designLoaded;
    }

	/**
	 * Initializes all the Drawing Mediators that are used when we don't need design client mediators
	 * NOTE: if we rework the design process at some point withthe updateTasks, this needs to be
	 * changed
	 */
	public virtual void initializeMediators()
	{
		this.detailingOptionsMediator = new DetailingOptionsMediator(this);
		this.drawingDisplayOptionsMediator = new DrawingDisplayOptionsMediator(this);
		this.threadRepresentationOptionsMediator = new ThreadRepresentationOptionsMediator(this);
		this.drawingTableMediator = new DrawingTableMediator(this);
		this.drawingTemplateMediator = new DrawingTemplateMediator(this);
		this.hatchPropertiesMediator = new HatchPropertiesMediator(this);
        this.brokenViewMediator = new BrokenViewMediator(this);
		this.calloutAnnotationMediator = new CalloutAnnotationMediator(this);
		this.externalThreadCalloutMediator = new ExternalThreadCalloutMediator(this);
		this.drawingPropertiesMediatorFacade = new DrawingPropertiesMediatorFacade(this);
		
		this.centerLinePropertiesMediator = new CenterLinePropertiesMediator(this);
		this.internalThreadPropertiesMediator = new InternalThreadPropertiesMediator(this);
		this.externalThreadPropertiesMediator = new ExternalThreadPropertiesMediator(this);
		this.detailViewAnnotationMediator = new DetailViewAnnotationMediator(this);
		this.partialViewAnnotationMediator = new PartialViewAnnotationMediator(this);
		this.sectionViewAnnotationMediator = new SectionViewAnnotationMediator(this);
		this.dimensionStylesMediatorCommitVisitor = new DrawingDimensionStylesMediatorCommitVisitor(this);
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#isAdvancedDrawingsEnabled()
	 */
	public virtual bool isAdvancedDrawingsEnabled()
	{
		return this.advancedDrawingsEnabled;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#isDraftingComponentSelected()
	 */
	public virtual bool isDraftingComponentSelected()
	{
		return (this.getCurrentFirstSelectedElement() is IDraftingComponent);
	}

	/* (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#isVisible(java.lang.Object)
	 */
	public override bool isVisible(object candidate)
	{
		if (candidate is IHeaderPropertiesOwner)
		{
			return base.isVisible(candidate);
		}
		
		return base.isVisible(getSketchEntity(candidate));
	}
	
	// fall through to super class and handle IViewDimension and IProjectedSegment
	// these items could be locked or they could be on a locked layer - you know
	// and we don't want to select them
	/*
	 * @see com.renvonix.engineering.client.EngineeringContext#passThroughUnlockedLayerFilter(java.lang.Object)
	 */
	public override object passThroughUnlockedLayerFilter(object candidate)
	{
		if (candidate is IViewDimension)
		{
			return base.passThroughUnlockedLayerFilter(((IViewDimension)candidate).getBlockDimension());
		}
		else if (candidate is IProjectedSegment)
		{
			EntityHeaderProperties properties = 
				getSession().getEdgeSegmentHeaderProperties((IProjectedSegment)candidate);

			return (properties == null || !properties.isLocked(getLayerManager()) ? candidate : null);
		}
		else
		{
			return base.passThroughUnlockedLayerFilter(candidate);
		}
	}
	
	/*
	 * (non-Javadoc)
	 * @see com.renvonix.engineering.client.EngineeringContext#prepareDistanceMeasurementFormat(MeasurementFormat)
	 */
	public override void prepareDistanceMeasurementFormat(MeasurementFormat measurementFormat)
	{
		if (currentDraftingContext != null)
		{
			currentDraftingContext.prepareDistanceMeasurementFormat(measurementFormat);
		}
		else
		{
			getActiveDrawingSheet().prepareDistanceMeasurementFormat(measurementFormat);
		}
	}

	/**
	 * This method allows us to remove DrawingTableManagers if the adapter class needs to be updated
	 * if its inner workings are changed.
	 * 
	 * @param drawingTable
	 */
	public virtual void removeDrawingTableAdapter(object drawingTable)
	{
		this.drawingTablesMap.remove(drawingTable);
	}
	
	/**
	 * Sets the active sheet and broadcast to other nodes if collaboration session.
	 * @param activeDrawingSheet to set active
	 * @return true if it is actually a change (sheet found and index changed)
	 */
	public virtual bool setActiveDrawingSheet(IDrawingSheet activeDrawingSheet)
	{
		Sequence sheets = getDrawing().getSheets();
	    if(activeDrawingSheetIndex != sheets.indexOf(activeDrawingSheet))
	    {
	        activeDrawingSheetIndex = sheets.indexOf(activeDrawingSheet);
                getSession().setActiveSheet(activeDrawingSheet);
	        return true;
	    }
	    return false;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#setViewDesignVersion(com.renvonix.repository.RepositoryVersionReference, com.renvonix.design.IExplodedAssemblyView)
	 */
	public virtual bool setViewDesignVersion(RepositoryVersionReference viewVersion, IAssemblyExplodedView inputExplodedView)
	{
        assemblyExplodedView = inputExplodedView;
		return setViewBOMTableVersion(viewVersion);
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#setViewBOMTableVersion(com.renvonix.repository.RepositoryVersionReference)
	 */
	public virtual bool setViewBOMTableVersion(RepositoryVersionReference viewVersion)
	{
		this.viewVersion = viewVersion;
		return true;
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#setEmptyDrawing(java.lang.String, com.renvonix.repository.RepositoryVersionReference, double, double)
	 */
	public virtual void setEmptyDrawing(string defaultName, RepositoryVersionReference template, 
                    double scaleNumerator, double scaleDenominator)
	{
		ClientContext context = ClientContext.getSingleton();
		
		IDrawingSessionFactory iFactory = context.allocateDrawingSessionFactory();
		
		IDrawingSession session = 
            iFactory.newEmptyDrawingSession(context.getUserContext(), context.getUserProfile(), 
                defaultName, template, scaleNumerator, scaleDenominator, ExtentUV.EMPTY_UV );
		
        setSession(session, true, true);
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#setHasDesignLoaded(boolean)
	 */
    public virtual void setHasDesignLoaded(bool inputValue)
    {
        this.designLoaded = inputValue;
    }		
	
	/**
	 * @param hint
	 */
	public virtual void setHint(string hint)
	{
		this.hintHelper.setHint(hint);
	}
	
    [MethodImpl(MethodImplOptions.Synchronized)]
    public virtual void setSession(
            IDrawingSession session, 
            bool updateAllVersions, 
            bool updateAllFormats)
    {
    	this.session = session;
        this.workspace = session.getWorkspace();
		
        setRootEngineeringSession(session, updateAllVersions, updateAllFormats);
        
    	RepositoryVersionReference currentVersion = session.getCurrentVersion();
        if ( currentVersion.IsRestoreItem() )
        {
            // wait for the loading dialog to close before opening the autosave and
            // resetting the first time flag
            this.autosaveContext.waitForDrawingLoad();
        }
        
        resetDependencies(null);
        
        session.setActiveSheetNonReplicated(getActiveDrawingSheet());
    }

	/**
	 * This method updates the labels on a DrawingTable based on a DrawingTableManager object.
	 * 
	 * @param drawingTable
	 */
	public virtual void updateDrawingTableAdapter(IDrawingTable drawingTable)
	{
		DrawingTableAdapter drawingTableManager = getDrawingTableAdapter(drawingTable);
		
		drawingTableManager.update();
	}

    public virtual void setCurrentDraftingContext(DraftingContext currentDraftingContext)
    {
        this.currentDraftingContext = currentDraftingContext;
    }

    /**
     * Substitutes the included design for a view inclusion.
     */
    public override object getPrimarySubstitute(object target)
    {
        return (target is ViewInclusionInstance
                    ? ((ViewInclusionInstance)target).getIncludedDesign() : target);
    }

    public override string getPropertyKey()
    {
        return "Drawing Workspace";
    }

	/**
	 * 
	 * @see com.renvonix.engineering.client.EngineeringContext#updateContext(com.renvonix.net.IRemoteObservable, java.lang.Object)
	 */
	public override void updateContext( IRemoteObservable observable, object argument ) 
	{
		base.updateContext(observable, argument);
		
        if (argument is IDrawingEvent)
        {
            object lastSelection = null;
            bool noPreselect = true;
            ObservationSummary observations = ((IDrawingEvent) argument).getObservations();
	            
            for (ForwardIterator e = observations.getAllNotes().start(); !e.atEnd(); ) 
            {
                ObservationNote note = (ObservationNote) e.nextElement();
                object @object = note.getObject();
                
                if ( note.type == ObservationNote.SELECT )
                {
                    clearSelection(false);
                    lastSelection = null;
                    continue;
                }
                if ( note.type != ObservationNote.REMOVE
                     && note.type != ObservationNote.MODIFY
                     && note.type != ObservationNote.ADD )
                {
                    continue;
                }
                
                // Note: uses .equals for string comparison of Adjectives
                // don't preselect if a transform is occurring for blocks or annotations
                if ( note.type == ObservationNote.REMOVE ) 
                {
                    if ( @object is IAnnotationHolder) 
                    {
	                    noPreselect = false;
                    }
                }
                // removed objects are also run through the change checks
                if ( note.type != ObservationNote.ADD ) 
                {
                    if ( @object is IBlockDimension) 
                    {
                        if ( IEngineeringSession.TRANSFORM.Equals(note.adjective) ||
                        	IDrawingSession.DRAG_DIMENSION.Equals(note.adjective) ) 
                        {
                            noPreselect = false;
                        }
                    }
                    if ( @object is IAnnotationHolder &&
                         IDrawingSession.TRANSFORM.Equals(note.adjective) ) 
                    {
                        noPreselect = false;
                    }
                    if ( @object is IDrawingView && 
                            IDrawingSession.REPROJECT_VIEWS.Equals(note.adjective) ) 
                    {
                        noPreselect = false;
                    }
                    // don't mess with selection objects on tag instance transform
                    if ( @object is IBlockInstance &&
                    		IBlockDefinitionSession.EDIT_TAG_INSTANCE.Equals(note.adjective) )
                    {
                        noPreselect = false;
                    }
                    if ( @object is IDecoratorPrimitive &&
                    		IEngineeringSession.VISIBILITY.Equals(note.adjective) )
                    {
                        IDecoratorPrimitive decoprim = (IDecoratorPrimitive) @object;
                        if ( decoprim.isInternalThread() || decoprim.isExternalThread() )
                        {
                            clearSelection();
                        }
                    }
                }
                if ( note.type == ObservationNote.ADD && @object is IDrawingSheet ) 
                {
	                activeDrawingSheetIndex = 
		                getDrawing().getSheets().indexOf( @object);
                }
                
		        if  (
		                    !(@object is IDrawingSheet) 
		                 && !(@object is ISheetInhabitant) 
		                 && !(@object is IReferenceFigureUV)  
		                 && !(@object is IConstraintUV)  
		                 && !(IDrawingSession.VISIBILITY.Equals(note.adjective))  
                         && !(IEngineeringSession.VISIBILITY.Equals(note.adjective)) 
	                 )
                {
	                    lastSelection = @object;
                }
	        }
	            
            resetDependencies(argument);
	            
            if (noPreselect && lastSelection != null && isVisible(lastSelection))
            {
                select(lastSelection, null, true, false);
            }
            
            getChangeAlerter().check();
        }
        else
        {
            this.noteChanges(argument);
        }

        if (currentDraftingContext != null)
        {
            currentDraftingContext.noteChanges(argument);
        }

        autosaveContext.updateContext(argument);
    }
    
    /*
     * (non-Javadoc)
     * @see com.renvonix.client.ClientContext#stopSelectingCurrent()
     */
    public override void stopSelectingCurrent() 
    {
    	this.stopSelectingCurrent(true);
    }
    
    /*
     * (non-Javadoc)
     * @see com.renvonix.client.ClientContext#stopSelectingCurrent(boolean)
     */
    public override void stopSelectingCurrent(bool clearViewport) 
    {
        base.stopSelectingCurrent(clearViewport);

        Selection currentSelection = this.getCurrentSelection();
        if (!currentSelection.isSelecting())
            dumpSelection("current", currentSelection);
    }
	
    /*
     * (non-Javadoc)
     * @see com.renvonix.client.ClientContext#dumpCurrentSelection(java.lang.String)
     */
    public virtual void dumpCurrentSelection(string label) 
    { 
        dumpSelection(label, this.getCurrentSelection());
    }

	/*
	 * To avoid switching between sketch context and drawing
	 * context, have the selectable get dumped and rendered
	 */
    private void dumpSelection( string label, Selection selection )
    {
        try {
            int level = ApplicationContext.getSingleton().getLogLevel();
            if (level > 0)
            {
                ApplicationContext.debug(label);
                for ( ForwardIterator iterator = selection.getSelectedElements().start(); !iterator.atEnd(); ) 
                {
                    object @object = iterator.nextElement();
                    ApplicationContext.debug("   Object:  " + @object);
                    java.lang.System.@out.println("Selected: " + 
                        ApplicationContext.getShortClassNameAndHash(@object));
                    
                    if(@object is IProjectedSegment)
                    {
                        java.lang.System.@out.println("============================");
                        
                        java.lang.System.@out.println(
                            ApplicationContext.getShortClassNameAndHash(@object));
                        
                        java.lang.System.@out.println("============================");
                        
                        IProjectedSegment segment = (IProjectedSegment)@object;
                        IProjectedEdge edge = segment.getProjectedEdge();
                        
                        if ( null != edge )
                        {
                            edge.debugDump("   ");
                        }
                        else
                        {
                            segment.debugDump( "   " );
                        }
                    }
                    
                    if (@object is IDrawingSheet) 
                    {
                        IDrawingSheet sheet = (IDrawingSheet)@object;
                        IDrawing drawing = sheet.getOwner();
                        IDrawingWorkspace workspace = drawing.getOwner();
                        
                        OrderedMap dimStyles = workspace.getDimStyles();
                        java.util.Enumeration dimStylesIterator = dimStyles.elements();
                        while( dimStylesIterator.hasMoreElements() )
                        {
                            DimensionStyle dimStyle = (DimensionStyle)dimStylesIterator.nextElement();
                            dimStyle.debugDump( "", 0 );
                        }
                    }
                }
            }
        } catch ( System.Exception e ) {
            ApplicationContext.logException( com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable( e ) );
        }
    }
    
    public override void onClose() {
        
        hintHelper = null;
        session = null;
        currentDraftingContext = null;
        workspace = null;
        currentRollover = null;
        currentSelection = null;
        
        detailingOptionsMediator = null;
        drawingDisplayOptionsMediator = null;
        threadRepresentationOptionsMediator = null;
        drawingTableMediator = null;
       
        centerLinePropertiesMediator = null;
        internalThreadPropertiesMediator = null;
        externalThreadPropertiesMediator = null;
        detailViewAnnotationMediator = null;
        partialViewAnnotationMediator = null;
        sectionViewAnnotationMediator = null;
        drawingPropertiesMediatorFacade = null;
        drawingTemplateMediator = null;
        hatchPropertiesMediator = null;
        brokenViewMediator = null;
        calloutAnnotationMediator = null;
        externalThreadPropertiesMediator = null;

        viewVersion = null;
        assemblyExplodedView = null;
        viewDesignMap = null;
        drawingTablesMap = null;
        
        base.onClose();
    }
    
    private void resetDependencies(object argument) 
    {
        // clear selection and rollover, since rendering tools, etc.
        // need to regenerate the viewport
        this.startSelectingCurrent();
        
        this.getRolloverSelection().startSelecting();
        this.rollover(null);
        
        // process dependency changes for currentSelection
        // Note: this does *not* notify selection listeners
        this.noteChanges(argument);
        
        this.getRolloverSelection().stopSelecting(false);
        this.stopSelectingCurrent(false);
    }
    
    /**
     * Handle edit delete types
     */
	private void initializeSpecialDeleteTypes()
	{
		StandardEditAlerter deleteAlerter = this.getEditAlerter();
        deleteAlerter.registerSketchFilterSponsor(new PassThroughSponsor(java.lang.Class.FromType(typeof(IViewDimension))));
		deleteAlerter.registerSketchFilterSponsor(new PassThroughSponsor(java.lang.Class.FromType(typeof(IBlockComponent))));
        deleteAlerter.registerSketchFilterSponsor(new PassThroughSponsor(java.lang.Class.FromType(typeof(ITaggedFieldDefinition))));
        
        deleteAlerter.registerLockFilterSponsor(new LockFilterSponsor(this, java.lang.Class.FromType(typeof(IHeaderPropertiesOwner))));
        deleteAlerter.registerLockFilterSponsor(new PassThroughSponsor(java.lang.Class.FromType(typeof(object))));
	}

    /**
     * Set the editing options.
     *
     */
    private void initializeOptions()
    {
        setShowConstraints( false );
    }

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#isMarkupModeEditable(java.lang.Object)
	 */
	public virtual bool isMarkupModeEditable(object inputObject)
	{
		Annotation annotation = null;
        
		// allow editing on tag fields
        if (inputObject is ITaggedFieldDefinition
            || inputObject is TaggedFieldInstance) 
        {
            return true;
        } 
        // allow editing on Redlines, IRedlineHolders
		else if (inputObject is IRedlineHolder)
        {
            return true;
        }
		else if (inputObject is Redline)
        {
            return true;
        }
		// allow editing only on markup objects here
		else if (inputObject is IAnnotationHolder)
		{
			annotation = ((IAnnotationHolder)inputObject).getAnnotation();
		}
		else if (inputObject is Annotation)
		{
			annotation = (Annotation)inputObject;
		}
		
        // an annotation means it's a markup feature
        if (annotation != null)
		{
			if (annotation is HoleAnnotation 
					|| annotation is PartialViewAnnotation
					|| annotation is SectionAnnotation
					|| annotation is BrokenViewAnnotation
					|| annotation is DimensionAnnotation
					|| annotation is CalloutAnnotation 
					|| annotation is DetailViewAnnotation
					)
			{
				return false;
			}
			else return true;
		}
        else
        {
            return false;
        }
	}

	/*
	 * (non-Javadoc)
	 * @see com.renvonix.drawing.client.IDrawingContext#isMarkupModeDeletable(java.lang.Object)
	 */
	public virtual bool isMarkupModeDeletable(object @object)
	{
		if (@object is ISheetInhabitant)
		{
			return true;
		}
		
		return false;
	}

    private void setMembersForPartInstances(ViewDesignInstance design, Sequence partInstances)
    {
        if (design.isAssembly())
        {
            ViewAssemblyInstance assemblyInstance = 
                (ViewAssemblyInstance)design;
            java.lang.Integer activeConfigurationID =
                new java.lang.Integer( assemblyInstance.getView().getActiveConfigurationID() );
            
            Sequence allMembers = 
                assemblyInstance.getAssembly().getAllMembersForDrawings(false, false, activeConfigurationID);
            
            if(allMembers.size() != partInstances.size())
            {
                //NOTE: we have to recheck the list of Parts because they may 
                // not all be loaded, only the viewport ones loaded!
                ((IDrawingSessionReplicated)this.session).loadBodiesForView(
					assemblyInstance.getView(), null, false, false);
                    
                Sequence loadedMembers = new Array();
                
                for (ForwardIterator en = allMembers.start(); !(en.atEnd());)
                {
                    IDesignMember part = (IDesignMember)en.nextElement();   
                    if(part.getSolidBody() != null)//loaded
                        loadedMembers.add(part);
                }
                
                allMembers = loadedMembers;
            }
            
            if(allMembers.size() == partInstances.size())
            {
                for (int i = 0; i < allMembers.size(); i++)
                {  
                    ViewPartInstance partInstance = 
                            (ViewPartInstance)partInstances.at(i);
                    IDesignMember member = (IDesignMember)allMembers.at(i);
                    partInstance.setMember(member);
                }
    			assemblyInstance.populateMemberToPartMap(partInstances);
            }
        }
    }

	/**
	 * This helper is defined here so the drawing client won't have a dependency on the automation
	 * Just the context will...
	 */
	private class HintHelper : Notable
	{
		/**
		 * @param hint
		 */
		public virtual void setHint(string hint)
		{
			setChanged();
			notifyObservers(hint);
		}
	}

    /**
     * Class used to craete SketchFilter that check for Lock state
     * 
     */
    private class PassThroughSponsor : FactorySponsor
    {
        public PassThroughSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass)
        {
        }
        
        public override object newInstance(object argument) 
        {
            return argument;
        }
    }

    /**
     * Lock filter that passes objects through the unlocked layer filter
     */
    private class LockFilterSponsor : FactorySponsor
    {
        private DrawingContext context;

        public LockFilterSponsor(DrawingContext context, java.lang.Class sponsoredClass) : base(sponsoredClass)
        {
            this.context = context;
        }

        public override object newInstance(object argument) 
        {
            return context.passThroughUnlockedLayerFilter(argument);
        }
    }

    /**
     * Selection connector for drawing views, only routing selection
     * when not collaborating or holding the baton
     */
    private class DrawingViewSelectionConnector : SelectionConnector
    {
        private DrawingContext context;

        public DrawingViewSelectionConnector(DrawingContext context, Selection selection, bool flag) : base(selection, flag)
        {
            this.context = context;
        }

        public override void routeSelect ( Selection selection, 
                                           object instance, 
                                           bool clearFirst ) 
        {
            if ( ( context.isCollaborating() && context.isBatonHolder() ) ||
                  !context.isCollaborating() ) 
            {
                base.routeSelect( selection, instance, clearFirst );
            }
        }
    }

    /**
     * Selection connector for BOM views, only routing selection
     * when not collaborating or holding the baton
     */
    private class BOMViewSelectionConnector : SelectionConnector
    {
        private DrawingContext context;

        public BOMViewSelectionConnector(DrawingContext context, Selection selection, bool flag) : base(selection, flag)
        {
            this.context = context;
        }

        public override void routeSelect ( Selection selection, 
                                           object instance, 
                                           bool clearFirst ) 
        {
            if ( ( context.isCollaborating() && context.isBatonHolder() ) ||
                  !context.isCollaborating() ) 
            {
                base.routeSelect( selection, instance, clearFirst );
            }
        }
    }

    /**
     * Selection connector for drawing sheets, only routing selection
     * when not collaborating or holding the baton
     */
    private class DrawingSheetSelectionConnector : SelectionConnector
    {
        private DrawingContext context;

        public DrawingSheetSelectionConnector(DrawingContext context, Selection selection, bool flag) : base(selection, flag)
        {
            this.context = context;
        }

        public override void routeSelect ( Selection selection, 
                                           object instance, 
                                           bool clearFirst ) 
        {
            if ( ( context.isCollaborating() && context.isBatonHolder() ) ||
                  !context.isCollaborating() ) 
            {
                base.routeSelect( selection, instance, clearFirst );
            }
        }
    }

    /**
     * Selection connector that selects the included design of a view inclusion
     */
    private class ViewInclusionSelectionConnector : SelectionConnector
    {
        public ViewInclusionSelectionConnector(Selection selection, bool flag) : base(selection, flag)
        {
        }

        public override void routeSelect ( Selection selection, 
                                           object instance, 
                                           bool clearFirst ) 
        {
            ViewDesignInstance inclusion = 
                ((ViewInclusionInstance)instance).getIncludedDesign();

            base.routeSelect( selection, inclusion, clearFirst );
        }
    }

    /**
     * Selection connector for view assemblies, only routing selection
     * when not collaborating or holding the baton
     */
    private class ViewAssemblySelectionConnector : SelectionConnector
    {
        private DrawingContext context;

        public ViewAssemblySelectionConnector(DrawingContext context, Selection selection, bool flag) : base(selection, flag)
        {
            this.context = context;
        }

        public override void routeSelect ( Selection selection, 
                                           object instance, 
                                           bool clearFirst ) 
        {
            if ( ( context.isCollaborating() && context.isBatonHolder() ) ||
                  !context.isCollaborating() ) 
            {
                base.routeSelect( selection, instance, clearFirst );
            }
        }
    }

    /**
     * Selection connector for view parts, only routing selection
     * when not collaborating or holding the baton
     */
    private class ViewPartSelectionConnector : SelectionConnector
    {
        private DrawingContext context;

        public ViewPartSelectionConnector(DrawingContext context, Selection selection, bool flag) : base(selection, flag)
        {
            this.context = context;
        }

        public override void routeSelect ( Selection selection, 
                                           object instance, 
                                           bool clearFirst ) 
        {
            if ( ( context.isCollaborating() && context.isBatonHolder() ) ||
                  !context.isCollaborating() ) 
            {
                base.routeSelect( selection, instance, clearFirst );
            }
        }
    }
    
    /**
     * Implementation of IStandardEditHandler
     */
	private class CustomEditHandler : IStandardEditHandler 
	{
        private DrawingContext context;

        public CustomEditHandler(DrawingContext context)
        {
            this.context = context;
        }

        /*
         * @see com.renvonix.utils.IStandardEditHandler#copyObjects(java.lang.String, com.fenvovio.jgl.Container)
         */
        public virtual object copyObjects(string format, Container collection) 
        {
		    return context.session.copyObjects(format, collection);
        }

        /*
         * @see com.renvonix.utils.IStandardEditHandler#cutObjects(java.lang.String, com.fenvovio.jgl.Container)
         */
        public virtual object cutObjects(string format, Container collection) 
        {
            return context.session.cutObjects(format, collection);
        }
        
        /*
         * @see com.renvonix.utils.IStandardEditHandler#getCutCopyTypes()
         */
        public virtual java.lang.Class[] getCutCopyTypes()  
        {
            return context.session.getCutCopyTypes();
        }

        /*
         * @see com.renvonix.utils.IStandardEditHandler#getDeleteTypes()
         */
        public virtual java.lang.Class[] getDeleteTypes()  
        {
            return context.session.getDeleteTypes();
        }

        /*
         * @see com.renvonix.utils.IStandardEditHandler#getPasteFormats()
         */
        public virtual string[] getPasteFormats()  
        {
            return context.session.getPasteFormats();
        }

        
        /*
         * @see com.renvonix.utils.IStandardEditHandler#deleteObjects(com.fenvovio.jgl.Container)
         */
        public virtual void deleteObjects(Container collection) 
        {
            deleteObjects(collection, null);
        }
        /*
         * @see com.renvonix.utils.IStandardEditHandler#deleteObjects(com.fenvovio.jgl.Container, com.renvonix.utils.IBusyBodyContextObject)
         */
        public virtual void deleteObjects(Container collection, IBusyBodyContextObject busyBodyContextObj) 
        {
            context.session.deleteObjects(collection, busyBodyContextObj);
        }

        /*
         * @see com.renvonix.utils.IStandardEditHandler#pasteObject(java.lang.Object)
         */
        public virtual void pasteObject(object @object) 
        {
            context.session.pasteObject(@object);
        }
        
        /*
         * @see com.renvonix.utils.IStandardEditHandler#isDeletionValid(java.lang.Object)
         */
        public virtual bool isDeletionValid(object @object)
        {
            return context.session.isDeletionValid( @object );
        }
    }
}
}
