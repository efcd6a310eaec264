/*
 * Menu command that sets or clears colour overrides for design features. The selection is filtered
 * down to colourable design states: topology operations other than sketch definitions, and
 * surfaces of the current design instance mapped to their surface states. execute opens a colour
 * picker seeded from the last colourable state, using the part's colours overlaid by any
 * configuration override. It then writes the changed values for every colourable selected state
 * through the session inside a change bracket. isAvailable and isRequired use the same filter to
 * decide whether the command is offered.
 */
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.utils;

using com.fenvovio.jgl;

using com.ms.wfc.ui;

namespace com.renvonix.design.ui
{
	public class FeatureColorMenuCommand : MenuCommand
	{
		/// <summary>
		/// The editor supplies the context, session, colour scheme and dialog owner.
		/// </summary>
		private DesignEditor editorIn;
		/// <summary>
		/// When true, isRequired reports true without looking at the selection.
		/// </summary>
		private bool isRequiredForInvalidSelection = false;
		/// <summary>
		/// Chooses how isAvailable checks the selection: true accepts any colourable item, false
		/// checks only the last selected element.
		/// </summary>
		private bool isAvailableForInvalidLastSelected = false;

		public FeatureColorMenuCommand( DesignEditor targetDesignEditor, bool targetIsRequiredForInvalidSelection, bool targetIsAvailableForInvalidLastSelected ) 
		{
			editorIn = targetDesignEditor;
			isRequiredForInvalidSelection = targetIsRequiredForInvalidSelection;
			isAvailableForInvalidLastSelected = targetIsAvailableForInvalidLastSelected;
		}

		public override void execute()
		{
			FeatureColorMenuCommand self = this;
			DesignContext context = editorIn.getContext();
			Sequence selectedItems = context.getCurrentSelectedElements();
			
			// With a null or empty selection the command does nothing.
			if ( selectedItems != null && selectedItems.size() > 0)
			{
				Sequence colorableDesignStates = self.getColorableDesignStatesFromSelection(selectedItems);
				
				if ( !colorableDesignStates.isEmpty() )
				{
					// popBack removes the last colourable state; this runs only when the
					// selection has colourable items.
					IDesignPartState designState = (IDesignPartState) colorableDesignStates.popBack();
					int pageType = 2;
					IDesign design = designState.getOwner().getOwnedDesign();
					IDesignConfiguration configuration = design.getActiveConfiguration();
					int partColor = design.getColor();
					// The part colour int also carries the opacity, so getPercentOpacity reads it
					// from the same value.
					int abgrOpacity = partColor;
					int abgrEdgeColor = design.getEdgeColor();
					int abgrReflectivity = design.getReflectivity();
					
					Color partFaceColor = ColorScheme.convertABGRColorIntToWFCColor( partColor );
					Color partEdgeColor = ColorScheme.convertABGRColorIntToWFCColor( abgrEdgeColor );
					int partReflectivity = abgrReflectivity;
					int partPercentOpacity = ColorScheme.getPercentOpacity( abgrOpacity );
					
					java.lang.Integer overrideAbgrOpacity = null;
					java.lang.Integer overrideAbgrEdgeColor = null;
					java.lang.Integer overrideReflectivity = null;
					
					// When present, the override array holds face colour, edge colour and
					// reflectivity at indexes 0, 1 and 2, and each entry is null-checked on its
					// own.
					Array overrideArray = configuration.getFeatureColor( new java.lang.Integer( designState.getStateID() ) );
					if ( overrideArray != null )
					{
						overrideAbgrOpacity = (java.lang.Integer) overrideArray.at( 0 );
						overrideAbgrEdgeColor = (java.lang.Integer) overrideArray.at( 1 );
						overrideReflectivity = (java.lang.Integer) overrideArray.at( 2 );
					}
					
					java.lang.Integer underlyingStateAbgrOpacity =  new java.lang.Integer( partColor );
					java.lang.Integer underlyingStateAbgrEdgeColor = new java.lang.Integer( abgrEdgeColor );
					java.lang.Integer underlyingStateReflectivity = new java.lang.Integer( abgrReflectivity );
					
					
					// Each override replaces only its own part value. A state with only an edge
					// override still shows the part's face colour and reflectivity.
					if ( overrideAbgrOpacity != null )
						underlyingStateAbgrOpacity = overrideAbgrOpacity;
					
					if ( overrideAbgrEdgeColor != null )
						underlyingStateAbgrEdgeColor = overrideAbgrEdgeColor;
					
					if ( overrideReflectivity != null )
						underlyingStateReflectivity = overrideReflectivity;
					
					Color underlyingFaceColor = ColorScheme.convertABGRColorIntToWFCColor( underlyingStateAbgrOpacity.intValue () );
					Color underlyingEdgeColor = ColorScheme.convertABGRColorIntToWFCColor( underlyingStateAbgrEdgeColor.intValue () );
					int underlyingReflectivity = underlyingStateReflectivity.intValue();
					int underlyingPercentOpacity = ColorScheme.getPercentOpacity( underlyingStateAbgrOpacity.intValue () );
					
					// noOverride stays 1 only when all three overrides are null, and usesPartColor
					// carries that result into the picker and the change check.
					int noOverride = 1;
					
					if ( overrideAbgrOpacity != null || overrideAbgrEdgeColor != null || overrideReflectivity != null ) 
						noOverride = 0;
					
					bool usesPartColor = noOverride != 0;
					ColorScheme cs = editorIn.getColorScheme();
					// The underlying values seed the picker's controls and the part values are
					// passed alongside them. The fourth argument is true when any override exists.
					ColorPickerPage pickerPage = new ColorPickerPage( cs ,pageType , null , usesPartColor == false , true , underlyingFaceColor , underlyingEdgeColor , underlyingPercentOpacity , underlyingReflectivity , partFaceColor , partEdgeColor  , partPercentOpacity , partReflectivity );
					ColorDialogHelper.setCustomColors( pickerPage.getColorDialog());
					StandardDialog dialog = new StandardDialog(editorIn, pickerPage , pickerPage );
					
					int buttonID = dialog.showDialog();
					
					// Any button other than 1 cancels without touching the design.
					if ( buttonID != 1 ) 
						return;
					
					// The negation of getUseOverrideColor is sent to setDesignFeatureColors. It is
					// also compared with usesPartColor to detect a switch between part and
					// override colours.
					bool overrideColor = !pickerPage.getUseOverrideColor();
					
					Color overrideFaceColor = pickerPage.getOverrideFaceColor();
					Color overrideEdgeColor = pickerPage.getOverrideEdgeColor();
					
					int overrideOpacity = pickerPage.getOverrideOpacity();
					int overrideReflectivityLevel = pickerPage.getOverrideReflectivity();
					
					bool setFaceColor = false;
					bool setEdgeColor = false;
					bool setReflectivityLevel = false;
					
					// True when the part-or-override choice differs from the one shown when the
					// dialog opened.
					bool changed = overrideColor != usesPartColor;
					
					// An opacity change marks both colours, because the opacity is packed into
					// both ints sent below. For example, lowering 100% to 50% with the colours
					// untouched still sends both colours.
					if ( underlyingPercentOpacity != overrideOpacity )
					{
						setFaceColor = true;
						setEdgeColor = true;
					}
					
					if ( !underlyingFaceColor.Equals( overrideFaceColor ) )
						setFaceColor = true;
					
					if ( !underlyingEdgeColor.Equals( overrideEdgeColor ) )
						setEdgeColor = true;
					
					if ( underlyingReflectivity != overrideReflectivityLevel )
						setReflectivityLevel = true;
					
					// If nothing changed, the dialog closes without calling the session.
					if ( setFaceColor || setEdgeColor || setReflectivityLevel || changed )
					{
						// The selection is read again after the modal dialog, and every colourable
						// state in it receives the values, not only the state shown in the picker.
						Sequence statesToOperate = context.getCurrentSelectedElements();
						Sequence colorableDesignStatesToOperate = self.getColorableDesignStatesFromSelection( statesToOperate );
						
						if ( !colorableDesignStatesToOperate.isEmpty() )
						{
							Array stateIDs = new Array();
							java.util.Enumeration statesToOperateEnumeration = colorableDesignStatesToOperate.elements();
							while ( statesToOperateEnumeration.hasMoreElements() )
							{
								IDesignState ds = (IDesignState) statesToOperateEnumeration.nextElement();
								int dsStateID = ds.getStateID();
								stateIDs.pushBack( new java.lang.Integer( dsStateID ) );
							}
							
							// Each value stays null when it was not changed, so only the changed
							// values carry a number into the session call.
							java.lang.Integer faceColorToSet = null;
							
							if ( setFaceColor == true ) 
							{
								faceColorToSet = new java.lang.Integer( ColorScheme.convertWFCColorToABGRInt( overrideFaceColor , overrideOpacity ) );
							}
							
							java.lang.Integer edgeColorToSet = null;
							
							if ( setEdgeColor == true )
							{
								// The edge colour is packed with the same opacity as the face
								// colour.
								edgeColorToSet = new java.lang.Integer( ColorScheme.convertWFCColorToABGRInt( overrideEdgeColor , overrideOpacity ) );
							}
							
							java.lang.Integer reflectivityLevelToSet = null;
							
							if ( setReflectivityLevel == true ) 
							{
								reflectivityLevelToSet = new java.lang.Integer( overrideReflectivityLevel );
							}
							
							IDesignSession session = editorIn.getCurrentSession();
							// noteStopChange runs only when noteStartChange returned true, and the
							// finally block makes it run even if the session call throws.
							bool wasChange = context.noteStartChange();
							try
							{
								session.setDesignFeatureColors( stateIDs , new java.lang.Boolean(overrideColor) , faceColorToSet , edgeColorToSet , reflectivityLevelToSet );
							}
							finally
							{
								if ( wasChange ) context.noteStopChange(); 
							}
						}
					}
				}
			}
		}

		public override bool isAvailable()
		{
			FeatureColorMenuCommand self = this;
			
			DesignContext context = editorIn.getContext();
			
			EngineeringContext foundContext = context;
			// The command is unavailable when concurrent feature editing is off or the context is
			// a design boolean context, whatever is selected.
			if ( foundContext.isAllowingConcurrentFeatureEdit() == false )
				return false;
			
			bool isDesignBooleanContext = context.getIsDesignBooleanContext();
			if ( isDesignBooleanContext == true )
				return false;
			
			if ( isAvailableForInvalidLastSelected == true )
			{
				Sequence selectedItems = context.getCurrentSelectedElements();
				Sequence colorableDesignStates = self.getColorableDesignStatesFromSelection( selectedItems );
				
				// if not empty , some thing is anyway available for coloring
				if ( !colorableDesignStates.isEmpty() )
					return true;
			}
			else
			{
				IDesignState colorableDesignState = null;
				
				Sequence selectedItems = context.getCurrentSelectedElements();
				if ( !selectedItems.isEmpty() )
				{
					// Only the last selected element is checked in this branch.
					object selectedObject = selectedItems.popBack();
					colorableDesignState = self.getColorableDesignStateFromSelectedObject( selectedObject );
				}
				if ( colorableDesignState != null )
					return true;
			}
			
			return false;
		}

		public override bool isRequired()
		{
			FeatureColorMenuCommand self = this;
		
			// This flag short-circuits the selection check entirely.
			if ( isRequiredForInvalidSelection )
				return true;
			
			DesignContext context = editorIn.getContext();
	        Sequence selectedItems = context.getCurrentSelectedElements();
	        Sequence colorableItems = self.getColorableDesignStatesFromSelection( selectedItems );
	        if ( !colorableItems.isEmpty() ) 
				return true;
			
			return false;
		}

		private Sequence getColorableDesignStatesFromSelection(Sequence selectedItems)
		{
			// The result is a new Array that may be empty but is never null, and its callers rely
			// on calling isEmpty on it.
			Sequence foundStates = new Array();
			
			ForwardIterator si = selectedItems.start();
			while (si.hasMoreElements())
			{
				object selectedObject = si.get();
				if ( selectedObject is IDesignState )
				{
					IDesignState designState = (IDesignState) selectedObject;
					
					// all these are boilerplate sketchSelections - which are not colorable
					if( (designState.getOperation() is ITopologyOperation ) &&
						!( designState.getOperation() is IDefineSketchOperation ) &&
						!( designState.getOperation() is IDefineSketchXYZOperation ) )
					{
						foundStates.add(selectedObject);
					}
				}
				// check for ability to color SurfaceInstance selections
				else if (selectedObject is SurfaceInstance)
				{
					SurfaceInstance surface = (SurfaceInstance) selectedObject;
					DesignInstance owner = surface.getOwner();
					// A surface counts only when its owner instance is current.
					if ( owner.isCurrent() )
					{
						IDesignState designState = surface.getPart().getDesign().findDesignSurfaceState( surface.getDesignSurface() );
						// findDesignSurfaceState may return null; a null state is skipped.
						if ( designState != null )
							foundStates.add( designState );
					}
				}
				// The iterator advances for every element, so objects of other types are simply
				// skipped.
				si.advance();
			}
			
			return foundStates;
		}
		
		/// <summary>
		/// Single-object form of the filter, used by isAvailable, which returns null when the
		/// object is not colourable. A null result from findDesignSurfaceState passes through and
		/// is treated the same way.
		/// </summary>
		private IDesignState getColorableDesignStateFromSelectedObject(object selectedObject)
		{
			IDesignState foundState = null;
			
			if ( selectedObject is IDesignState )
			{
				IDesignState designState = (IDesignState) selectedObject;
				// all these are boilerplate sketchSelections - which are not colorable
				if( (designState.getOperation() is ITopologyOperation ) &&
				   !( designState.getOperation() is IDefineSketchOperation ) &&
				   !( designState.getOperation() is IDefineSketchXYZOperation ) )
				{
					foundState = (IDesignState)selectedObject;
				}
			}
			// check for ability to color SurfaceInstance selections
			else if (selectedObject is SurfaceInstance)
			{
				SurfaceInstance surface = (SurfaceInstance) selectedObject;
				DesignInstance owner = surface.getOwner();
				if ( owner.isCurrent() )
				{
					IDesignState designState = surface.getPart().getDesign().findDesignSurfaceState( surface.getDesignSurface() );
					foundState = designState;
				}
			}

			return foundState;
		}
	}
}
