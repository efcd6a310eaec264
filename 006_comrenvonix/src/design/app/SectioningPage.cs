/*
 * Drives a section view: the user picks parts and a slicing plane, flips the plane with a check
 * box and types an offset, and each change goes to a SectioningMediator taken from the editor's
 * context. The constructor builds the controls, then binds the mediator, offset decorator and
 * helper, then wires the captions. When the helper's updatePageHelper runs, it either cancels the
 * dialog (mediator inactive) or copies mediator state back into the controls through
 * populateDialog. List handlers push UI selections into the mediator with
 * internalSelectionInProgress raised, so any populateDialog call made during that push returns
 * without rebuilding the list. OK applies the changes under a wait cursor.
 */
using System;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;

using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	public class SectioningPage : StandardPage
	{
		private DesignEditor owner;
		private SectioningMediator mediator;
		private PageHelper helper;
		private com.renvonix.engineering.ui.EquationDecorator offsetDecorator;
		private bool internalSelectionInProgress = false;
		private IconListBox selectedPartsList = new IconListBox( );
		private IconListBox slicingPlaneEdit = new IconListBox( );
		private FlatLabel partsLabel = new FlatLabel( );
		private FlatLabel slicingPlaneLabel = new FlatLabel( );
		private FlatCheckBox reverseCheckBox = new FlatCheckBox();
		private DistanceEdit offsetEdit = new DistanceEdit( );
		private FlatLabel offsetLabel = new FlatLabel();

		/// <summary>
		/// The order matters: owner must be set before initMediator reads its context, and initForm
		/// must lay out the parts list and label before initMediator may disable them.
		/// </summary>
		public SectioningPage( DesignEditor owner )
		{
			setLocalizationMode( 2 );
			this.owner = owner;
			offsetEdit.setContext( owner.getContext() );
			initForm( );
			initMediator( );
			initResources( );
			this.setHelpID( "Section_View_3D" );
			setLayout( 0 );
		}

		public override void showPage()
		{
			PageHelper.showPageInDialog(owner, this, helper, 12 );
		}

		/// <summary>
		/// Maps the focused control to the mediator's interest area. Only the plane edit selects
		/// face-based planes; focus on any other child, such as the offset edit or check box, falls
		/// back to part selection.
		/// </summary>
		public override void childGotFocus( Control child ) {
			base.childGotFocus( child );
			InterestArea area = SectioningMediator.SELECT_PART_OR_SUBASSEMBLY;
			if( slicingPlaneEdit.getFocused( ) ) {
				area = SectioningMediator.FACE_BASED_SECTIONING_PLANE;
			}
			if( selectedPartsList.getFocused( ) ) {
				area = SectioningMediator.SELECT_PART_OR_SUBASSEMBLY;
			}
			mediator.setCurrentInterestArea( area );
		}

		/// <summary>
		/// The interest area starts as UNSPECIFIED until a child gets focus. When the current
		/// design is a single PartInstance, there is nothing to choose, so the parts list and its
		/// label are disabled.
		/// </summary>
		private void initMediator( )
		{
			mediator = owner.getContext( ).getSectioningMediator();
            mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
			if( mediator.getContext().getCurrentDesign() is PartInstance ) {
				selectedPartsList.setEnabled( false );
				partsLabel.setEnabled( false );
			}
			offsetDecorator = new OffsetDecorator(this, owner, offsetEdit);
			offsetDecorator.setControlID( "offsetDecorator" );
			helper = new SectioningHelper(this, this, mediator);
		}

		/// <summary>
		/// Binds offsetEdit to the mediator's offset parameter, reading it through getParameter and
		/// writing it through setParameterValue. Every write re-checks whether OK may be enabled.
		/// </summary>
		public class OffsetDecorator : EquationDecorator {
			private SectioningPage owner;

			public OffsetDecorator(SectioningPage owner, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1) : base(dummy0, dummy1) {
                this.owner = owner;
			}
			public override IParameter getParameter( ) {
				return owner.mediator.getOffset( );
			}

			public override void setParameterValue( Object value ) {
				owner.mediator.setOffset( value );
				owner.helper.checkDialogOk( );
			}
		}

		/// <summary>
		/// Connects the dialog buttons to the mediator and refreshes the page when the helper is
		/// told to update.
		/// </summary>
		public class SectioningHelper : PageHelper {
			private SectioningPage owner;

			public SectioningHelper( SectioningPage owner, com.ms.wfc.ui.UserControl dummy0, Mediator dummy1 ) : base(dummy0, dummy1) {
                this.owner = owner;
			}

			public override void updatePageHelper( Object argument ) {
				// An inactive mediator means the section operation has ended, so the dialog is
				// cancelled instead of repopulated.
				if( !owner.mediator.isActive( ) ) {
					processCancel( getDialog() );
				} else {
					owner.populateDialog();
					checkDialogOk( );
				}
			}

			/// <summary>
			/// Returns true whether or not canApply allowed the changes. The finally block restores
			/// the previous cursor even if applyChanges throws.
			/// </summary>
			public override Boolean processOk( StandardDialog dialog ) {
				SectioningMediator editor = (SectioningMediator)getMediator( );
				if( editor.canApply( ) ) {
					Cursor currentCursor = dialog.getCursor();
					try {
						dialog.setCursor( Cursor.WAIT );
						editor.applyChanges();
					} finally {
						dialog.setCursor( currentCursor );
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Scans every part in the context in sequence order. It returns the adapter text of the
		/// first PartInstance whose member equals the given member, or null when none matches.
		/// </summary>
		string getName( IDesignMember member )
		{
			DesignContext ctx = owner.getContext( );
			com.fenvovio.jgl.Sequence list = ctx.getAllParts();
			com.fenvovio.jgl.ForwardIterator iter = list.start( );
			while( !iter.atEnd() ) {
				PartInstance pi = (PartInstance)iter.nextElement();
				if( member.Equals( pi.getMember() ) ) {
					return owner.getAdapterSelector().findAdapter(pi).getText();
				}
			}
			return null;
		}

		private void initResources()
		{
			selectedPartsList.setImageList( LImageList.getLocalizedImageList( "FEATURE_VIEWER_ICONS" ) );
			slicingPlaneEdit.setImageList( LImageList.getLocalizedImageList( "FEATURE_VIEWER_ICONS" ) );
			selectedPartsList.setCaptionLabel( partsLabel );
			slicingPlaneEdit.setCaptionLabel( slicingPlaneLabel );			
			offsetEdit.setCaptionLabel( offsetLabel );
		}

		private void onClickReverseForPlane(object source, Event e)
		{
			// Forwards the check state directly to the mediator; unlike the list handlers, it does
			// not re-check the OK state.
			mediator.setReversed(reverseCheckBox.getChecked());
		}

		//
		// every time someone removes items from list, reset mediator select
		// finally clean up any items carried over in ui
		//
		private void onRemoveAllItems(Object source, Event e)
		{
			// The empty index sequence has the same shape onRemoveItems uses for the indices to
			// keep; the mediator's own collection is then emptied.
			Sequence actionResult = new com.fenvovio.jgl.Array();
			mediator.resetComponentSelection(actionResult);
			mediator.removeAll();
			helper.checkDialogOk();
		}
		
		//
		// every time someone removes items from list, reset mediator select
		// finally clean up any items carried over in ui
		//
		private void onRemoveItems(Object source, Event e)
		{
			// Collects the selected indices into a set, then gathers every index not in it. For
			// example, with 5 items and 1 and 3 selected, actionresult becomes [0, 2, 4]. The
			// indices are boxed as java.lang.Integer because the jgl HashSet counts objects by
			// equality.
			int[] selectedindices = selectedPartsList.getSelectedIndices( );
			com.fenvovio.jgl.HashSet selectedsinlist = new com.fenvovio.jgl.HashSet( );
			for( int i = 0; i < selectedindices.Length; i++ ) {
				selectedsinlist.add( new java.lang.Integer( selectedindices[i] ) );
			}

			Sequence actionresult = new com.fenvovio.jgl.Array( );
			int len = selectedPartsList.getItemCount( );
			for( int i = 0; i < len; i++ ) {
				java.lang.Integer ic = new java.lang.Integer( i );
				if( selectedsinlist.count( ic ) == 0 ) {
					actionresult.add( ic );
				}
			}
			mediator.resetComponentSelection(actionresult);
			//
			// don't tell mediator that we just added items 
			// we cut the caller's ability to change the mediator selection
			// we also we would get caught in an update loop.
			//
			try {
				internalSelectionInProgress = true;
				// Clears the mediator's selection while the flag is raised, so the items about to
				// be removed are no longer selected there.
				mediator.selectAll( new com.fenvovio.jgl.Array( ) );
			} finally {
				internalSelectionInProgress = false;
			}

			//
			// foreach selected item -- remove from list 
			//
			Object[] ritems = selectedPartsList.getSelectedItems();
			for( int i = 0; i < ritems.Length; i++ ) {
				selectedPartsList.removeItem( ritems[i] );
			}
			helper.checkDialogOk();
		}

		private void onSelectedIndexChanged(Object source, Event e)
		{
			// Items may come back wrapped in IconListBox.ItemWrapper; they are unwrapped first,
			// and then getAllSources maps the adapters to their source objects before they are
			// selected.
			Object[] all = selectedPartsList.getSelectedItems( );
			com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array( all );
			Sequence chosen = new com.fenvovio.jgl.Array( );
			ForwardIterator iter = list.start( );
			while( iter.hasMoreElements() ) {
				Object item = iter.nextElement ();
				if( item is IconListBox.ItemWrapper ) {
					chosen.add( ((IconListBox.ItemWrapper)item).getItem() );
				} else {
					chosen.add( item );
				}
			}
			//
			// dont tell mediator that we just changed the selection in the ui
			// we cut the user's ability to perform other selections in the modeler
			//
			try {
				internalSelectionInProgress = true;
				mediator.selectAll(com.renvonix.utils.AdapterSelector.getAllSources( chosen ) );
			} finally {
				internalSelectionInProgress = false;
			}
		}

		private void populateDialog()
		{
			// Skips the refresh while a page handler is pushing its own selection into the
			// mediator.
			if( internalSelectionInProgress ) return;

			setSelectedComponents( mediator.getComponents() );
			Object slicingPlane = mediator.getPlaneSelection();
			// A null plane means the earlier plane no longer exists. The user is warned, and the
			// mediator's default plane takes its place before it is displayed.
			if( slicingPlane == null ) {
				//
				// slicing criteria no longer valid.. display warning
				//
				FlatMessageBox.show( this, LString.getLocalizedString( "RENVONIX_SECTION_PLANE_LOST" ), LString.getLocalizedString( "ERROR" ), MessageBox.ICONERROR );
				mediator.setDefaultPlaneSelection();
				slicingPlane = mediator.getPlaneSelection();
			}
			setSlicingPlane( slicingPlane );
			// Every control is overwritten from the mediator, so any unapplied UI state is lost on
			// each refresh.
			offsetEdit.setValue( mediator.getOffset().getDoubleValue() );
			reverseCheckBox.setChecked( mediator.getReversed() );
			helper.checkDialogApply( );
		}

		private void setSelectedComponents( com.fenvovio.jgl.Sequence components )
		{
			// The list is always cleared first; null components leave it empty.
			selectedPartsList.removeAll();
			if( components != null ) {
				java.util.Enumeration e = components.elements();
				while( e.hasMoreElements() ) {
					// In a boolean design context, only PartInstance elements, and
					// TopologyInstance elements through their owning part, are listed, and parts
					// whose inclusion is a blank part are skipped. Other element types are
					// dropped. Each branch calls nextElement exactly once per pass.
					if( owner.getContext().getIsDesignBooleanContext() ) {
						Object element = e.nextElement();
						IDesignMember member = null;
						if( element is PartInstance ) {
							member = ((PartInstance)element).getMember();
						} else if( element is TopologyInstance ) {
							member = ((TopologyInstance)element).getPart().getMember();
						}
						if( member != null ) {
							IDesignInclusion inc = member.getInclusion();
							if( !inc.isBlankPart() ) {
								selectedPartsList.addItem( owner.getAdapterSelector().getAdapter( element ) );
							}
						}
					} else {
						selectedPartsList.addItem( owner.getAdapterSelector().getAdapter( e.nextElement() ) );
					}
				}
			}
		}

		private void setSlicingPlane( Object slicingPlane )
		{
			// The argument only decides whether anything is shown; the item added is read from the
			// mediator again.
			slicingPlaneEdit.removeAll();
			if( slicingPlane != null ) {
				slicingPlaneEdit.addItem( owner.getAdapterSelector().getAdapter( mediator.getPlaneSelection() ) );
			}
		}

		/// <summary>
		/// Tab order runs parts list 1, plane edit 3, offset edit 4, check box 6, so the check box
		/// is reached after the offset even though it sits above it.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(298, 128));
			this.setText(LString.getLocalizedString("Section_View_3D"));

			partsLabel.setControlID("partsLabel");
			partsLabel.setLocation(new Point(8, 8));
			partsLabel.setSize(new Point(128, 16));
			partsLabel.setTabIndex(0);
			partsLabel.setTabStop(false);
			partsLabel.setText(LString.getLocalizedString("DLG_SECTIONING_VIEW_PARTS"));
			partsLabel.setTextAlign(17);

			selectedPartsList.setControlID("selectedPartsList");
			selectedPartsList.setLocation(new Point(8, 24));
			selectedPartsList.setSize(new Point(128, 96));
			selectedPartsList.setTabIndex(1);
			selectedPartsList.setText("");
			selectedPartsList.setSelectionMode( SelectionMode.MULTIEXTENDED );
			selectedPartsList.setUseTabStops( true );
			selectedPartsList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemoveItems));
			selectedPartsList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onRemoveAllItems));
			selectedPartsList.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onSelectedIndexChanged));

			slicingPlaneLabel.setControlID("slicingPlaneLabel");
			slicingPlaneLabel.setLocation(new Point(152, 8));
			slicingPlaneLabel.setSize(new Point(128, 16));
			slicingPlaneLabel.setTabIndex(2);
			slicingPlaneLabel.setTabStop(false);
			slicingPlaneLabel.setText(LString.getLocalizedString("DLG_SECTIONING_VIEW_PLANE"));
			slicingPlaneLabel.setTextAlign(17);

			slicingPlaneEdit.setControlID("slicingPlaneEdit");     
			slicingPlaneEdit.setLocation(new Point(152, 24));
			slicingPlaneEdit.setSize(new Point(138, 20));
			slicingPlaneEdit.setTabIndex(3);
			slicingPlaneEdit.setText("");

			reverseCheckBox.setControlID("reverseCheckBox");
			reverseCheckBox.setLocation(new Point(152, 48));
			reverseCheckBox.setSize(new Point(128, 24));
			reverseCheckBox.setTabIndex(6);
			reverseCheckBox.setText(LString.getLocalizedString("DLG_SECTIONING_VIEW_REVERSE"));
			reverseCheckBox.setChecked(false);
			reverseCheckBox.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			reverseCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickReverseForPlane));			

			offsetEdit.setControlID("offsetEdit");
			offsetEdit.setLocation(new Point(152, 96));
			offsetEdit.setSize(new Point(138, 20));
			offsetEdit.setTabIndex(4);
			offsetEdit.setText("");
            // The offset edit takes only plain distances, not equations.
            offsetEdit.setAcceptEquations(false);

			offsetLabel.setControlID("offsetLabel");
			offsetLabel.setLocation(new Point(152, 80));
			offsetLabel.setSize(new Point(128, 16));
			offsetLabel.setTabIndex(5);
			offsetLabel.setTabStop(false);
			offsetLabel.setText(LString.getLocalizedString("DLG_SECTIONING_VIEW_OFFSET"));
			offsetLabel.setTextAlign(17);

			Control[] newControls = new Control[7]{
				partsLabel,
				selectedPartsList,
				slicingPlaneLabel,
				slicingPlaneEdit,
				reverseCheckBox,
				offsetLabel,
				offsetEdit
			};
			// Registers all seven controls at once; a control built above but left out of this
			// array would not be added to the page.
			setNewControls(newControls);
		}
	}
}
