using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;


namespace com.renvonix.ui
{
	/// <summary>
	///      Explorer View component encapsulates two controls into 
	///      a single implementation of the view paradigm.  In detail 
	///      this class provides the functionality which allows the 
	///      panels of the view paradigm to be resized by the user.
	///      Normally this function should be pruned since it mixes 
	///      functionality.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
	public class SplitViewer : UserControl,INonLocalizable{
		public static int MIN_SIZE = 25;
		public static int CONTROL_INDEX_NONE;
		public static int CONTROL_INDEX_EXPLORER = 1;
		public static int CONTROL_INDEX_CONTENTS;
		/// <summary>
		///      This option is retained until the component has been normalized
		///      relative to some metric of size.
		/// </summary>
		int orientation;
		int split;
		int followedControlIndex;
		int followedControlHeight;
		bool usingHeightProportion = true;
		private Control overLay = null;
		[JavaFlags(0)]
		public Container components = new Container();
		UserControl explorer = new UserControl();
		Splitter splitter = new Splitter();
		UserControl contents = new UserControl();
		/// <summary>
		/// construct and initialize a new <b>SplitViewer</b>.
		/// </summary>
		public SplitViewer(){
			// Required for Visual J# Windows Forms Designer support
			//
			initForm();
			splitter.addOnSplitterMoved(new SplitterEventHandler(this, "onSplitterMoved"));
			Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
		}// SplitViewer

		/// <summary>
		/// construct and initialize a new <b>SplitViewer</b>.
		/// </summary>
		public SplitViewer(Control explorer, Control contents, int split, int orientation)
			: this(explorer, contents, split){
			this.orientation = orientation;
		}// SplitViewer

		/// <summary>
		/// construct and initialize a new <b>SplitViewer</b>.
		/// </summary>
		public SplitViewer(Control explorer, Control contents, int split)
			: this(){
			this.split = split;
			this.contents.add(contents);
			this.explorer.add(explorer);
			contents.setDock(DockStyle.FILL);
			explorer.setDock(DockStyle.FILL);
		}// SplitViewer

		//================ PUBLIC METHODS ================

		/// <summary>
		/// ACCESSOR:  getContents 
		/// return  object which is the single child
		///      control of the contents holder.
		/// 
		/// NOTE: delivers the first control found in the
		/// contents holder that is not an overlay.
		/// </summary>
		public virtual Control getContents(){
			Control[] controls = (contents == null) ? null : contents.getControls();
			if (controls != null && controls.Length > 0){
				for (int i = 0; i < controls.Length; i++){
					// The overlay shares the contents holder with the real child, so it is
					// skipped; if only the overlay is present this returns null.
					if (controls[i] != overLay){
						return controls[i];
					}// if
				}// for
			}// if ...
			return null;
		}// getContents

		/// <summary>
		///  ACCESSOR: getContentsSize
		/// 
		///  return the size of the contents control
		/// </summary>
		public virtual Point getContentsSize(){
			return contents.getSize();
		}// getContentsSize

		/// <summary>
		/// ACCESSOR:  getExplorer 
		/// return  object which is the single child 
		///      control of the explorer holder.
		/// </summary>
		public virtual Control getExplorer(){
			Control[] controls = (explorer == null) ? null : explorer.getControls();
			if (controls != null && controls.Length > 0){
				return controls[0];
			} else{
				return null;
			}// if ... else
		}// getExplorer

		/// <summary>
		/// ACCESSOR: getOrientation
		/// return the integral flag identifying the current orientation 
		/// of the split.
		/// </summary>
		public virtual int getOrientation(){
			//returns the int representing the current orientation of 
			//the split
			return orientation;
		}// getOrientation

		/// <summary>
		/// MUTATOR: setOrientation
		/// assign a new orientation.
		/// </summary>
		public virtual void setOrientation(int orientation){
			//assign new orientation to the focus
			this.orientation = orientation;
			orient();
		}// setOrientation

		/// <summary>
		/// MUTATOR: setContents
		/// assign the single child control of the contents holder.
		/// </summary>
		public virtual void setContents(Control newControl){
			// Passing null clears every child of the holder, an overlay included.
			if (newControl == null)
				contents.setControls(new Control[0]);
			else if (contents.getControlCount() == 0 || newControl != contents.getControl(0)){
				newControl.setDock(DockStyle.FILL);
				contents.setControls(new Control[] {newControl});
			}// if ... else
		}// setContents

		/// <summary>
		/// METHOD: addOverlayToContents
		/// add an overlay control to the contents.
		/// </summary>
		public virtual void addOverlayToContents(Control newOverlay){
			overLay = newOverlay;
			// The overlay is added beside the contents child and brought to the front so it draws
			// on top; only one overlay is tracked at a time.
			contents.add(newOverlay);
			newOverlay.bringToFront();
		}// addOverlayToContents

		/// <summary>
		/// METHOD: removeOverlayFromContents
		/// remove an overlay from the contents.
		/// </summary>
		public virtual void removeOverlayFromContents(Control Overlay){
			contents.remove(Overlay);
			// The field is cleared whatever control was passed, even one that is not the tracked
			// overlay.
			overLay = null;
		}// removeOverlayFromContents

		/// <summary>
		/// MUTATOR: setFollowControl
		/// specify the follow control.
		/// </summary>
		public virtual void setFollowControl(int followedControlIndex){
			this.followedControlIndex = followedControlIndex;
		}// setFollowControl

		/// <summary>
		/// MUTATOR: setFollowedHeight
		/// specify the Followed Height.
		/// </summary>
		public virtual void setFollowedHeight(int followedControlHeight){
			this.followedControlHeight = followedControlHeight;
		}// setFollowedHeight

		/// <summary>
		///  MUTATOR:  setExplorer
		/// 
		///  assign the single child control of the explorer holder
		/// </summary>
		public virtual void setExplorer(Control newControl){
			if (newControl == null){
				explorer.setControls(new Control[0]);
			} else if (explorer.getControlCount() == 0 || newControl != explorer.getControl(0)){
				newControl.setDock(DockStyle.FILL);
				explorer.setControls(new Control[] {newControl});
			}// if ... else
		}// setExplorer

		/// <summary>
		/// ACCESSOR: getSplit()
		/// 
		/// return the integral split value of this split.
		/// </summary>
		public virtual int getSplit(){
			return split;
		}// getSplit

		/// <summary>
		/// MUTATOR: setSplit
		/// assign a new integral split value to the view.
		/// </summary>
		public virtual void setSplit(int split){

			//attempt to assign a new split value to the view.
			if (this.split != split){
				this.split = split;
				orient();
			}// if
		}// setSplit

		/// <summary>
		/// Sets the heights of the supplementary controls that go inside of the
		/// viewer. This is needed if the hard-coded heights are to be replaced
		/// with proportions. These proportions will be relative to the total 
		/// height of the viewer.
		/// </summary>
		public virtual void setUseHeightProportion(bool usingHeightProportion){
			this.usingHeightProportion = usingHeightProportion;
		}// setUseHeightProportion

		/// <summary>
		/// MUTATOR: showExplorer
		/// 
		/// Sets the visible property on the Explorer panel of the SplitViewer.
		/// </summary>
		public virtual void showExplorer(bool show){

			//change only the explorer visibility and the splitter visibility
			//remember ContentsControl is already visible.
			explorer.setVisible(show);
			// The child is hidden too, not just its holder.
			if (explorer.getControlCount() > 0){
				explorer.getControl(0).setVisible(show);
			}// if
			splitter.setVisible(show);

			// re-orient to update the view
			orient();
		}// showExplorer

		/// <summary>
		/// MUTATOR: showContents
		/// 
		/// Sets the visible property on the Contents panel of the SplitViewer.
		/// </summary>
		public virtual void showContents(bool show){

			//change only the contents visibility and the splitter visibility
			//remember ExplorerControl is still visible.
			contents.setVisible(show);
			// Hiding the contents also hides the splitter, which orient reads as the signal to
			// fill with the explorer.
			splitter.setVisible(show);

			// re-orient to update the view
			orient();
		}// showContents

		//================ PROTECTED METHODS ================

		//
		// EVENTS
		//

		/// <summary>
		/// EVENT SINK: onCreateHandle
		/// 
		/// listen for a request to create the window handle for
		/// this control.  Once this status change has been assured,
		/// simply make sure that the orientation of the split is 
		/// rendered correctly. 
		/// </summary>
		[JavaFlags(0x4)]
		public override void onCreateHandle(Event e){
			//assure correct orientation
			orient();
			
			//call the base class implementation
			base.onCreateHandle(e);
		}// onCreateHandle

		/// <summary>
		/// EVENT SINK: onResize
		/// 
		/// override the base class implementation to be aware of 
		/// a potential resize event.
		/// </summary>
		[JavaFlags(0x4)]
		public override void onResize(Event e){
			// Layout runs before the base resize handler so listeners of the resize already see
			// the repositioned panes.
			orient();
			base.onResize(e);
		}// onResize

		/// <summary>
		///	EVENT SINK: onContentsResize
		///
		///	Internal use only. If the resize affects any overlays, they should be 
		///	resized. 
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void onContentsResize(object sender, Event e){
			// If an overlay exists, its layout should be refreshed as well.
			if (overLay != null){
				((StandardOverlay)overLay).refreshLayout();
			}// if
		}// onContentsResize

		/// <summary>
		/// MUTATOR: onSplitterMoved
		/// 
		/// internal use only, respond to resizing of the panels..
		/// </summary>
		void onSplitterMoved(object sender, SplitterEvent e){
			bool verticalSplit = (orientation == Orientation.VERTICAL) ? true : false;
			double Height = getHeight();
			double Width = getWidth();

			//in the case of auto-orienting handle the split delta in the 
			//proper direction.
			if (orientation == Orientation.AUTO){
				verticalSplit = (Height > Width) ? true : false;
			}

			if (verticalSplit){
				int value = this.getLocation().y;
				// The sign of split picks its meaning: zero or less is a percentage of the height
				// taken by its absolute value, positive is a pixel size. A drag keeps the mode it
				// found, so a split of -25 on a 400-pixel-high viewer dragged to 150 pixels below
				// the top stores the negative percentage, not 150.
				split = (split <= 0) ? Utilities.doubleToInt((value - e.splitY) * 100d / Height) : e.splitY - value;
			} else{
				int i = this.getLocation().x;
				// Same rule as the vertical case, measured along the width; a negative split stays
				// a percentage and a positive one becomes the pixel distance from the left edge.
				split = (split <= 0) ? Utilities.doubleToInt((i - e.splitX) * 100d / Width) : e.splitX - i;
			}
			
			if (!usingHeightProportion){
				// Compute the proper height either of the followed control or of the 
				// other control.
				int newHeight = (split <= 0) ? Utilities.doubleToInt((java.lang.Math.abs(split) / 100d) * getHeight()) : split;
				// Only recorded when proportions are off; with the explorer followed the new
				// height is the explorer's, otherwise it is the remainder, so 400 high with a
				// 100-pixel explorer stores 300.
				followedControlHeight = (followedControlIndex == CONTROL_INDEX_EXPLORER) ? newHeight : getHeight() - newHeight;
			}// if
		}// onSplitterMoved

		//
		// PRIVATE METHODS
		//

		/// <summary>
		/// draw the split using the specified percentage of visual real estate
		/// for the upper panel.
		/// </summary>
		private void orient(){
			//check to see that the window has been created.
			if (getHandleCreated()){

				//check to see whether the split is visible, if yes 
				//we orient based on the previously specified orientation.
				if (splitter.getVisible()){
					bool verticalSplit = (orientation == Orientation.VERTICAL) ? true : false;
					if (orientation == Orientation.AUTO){
						// AUTO follows the window's shape: taller than wide stacks the panes,
						// otherwise they sit side by side; orient and onSplitterMoved must agree
						// on this test.
						verticalSplit = (getHeight() > getWidth()) ? true : false;
					}// if

					// Despite the VERTICAL name this branch stacks the panes top and bottom, with
					// a horizontal splitter bar between them.
					if (verticalSplit){//bottom 

						//position the explorer
						explorer.setLocation(new Point(0, 0));

						//size the explorer accordingly.
						// Determining the size of the explorer depends on if a height property
						// has been specified. Otherwise the split is used. Also which control 
						// is followed makes a difference to the calculation.
						if (!usingHeightProportion){
							// When proportions are off the followed height overrides split
							// entirely, so setSplit has no visible effect in this mode until
							// followedControlHeight changes.
							explorer.setHeight((followedControlIndex == CONTROL_INDEX_EXPLORER) ? followedControlHeight : getHeight() - followedControlHeight);
						} else{
							// Zero or negative split is a percentage of the current height, so -30
							// on a 500-pixel viewer gives 150; a positive split is taken as pixels
							// directly.
							explorer.setHeight((split <= 0) ? Utilities.doubleToInt((java.lang.Math.abs(split) / 100d) * getHeight()) : split);
						}// if

						//dock the panel to the top of its parent
						explorer.setDock(DockStyle.TOP);

						//position the splitter
						splitter.setHeight(3);
						// The splitter sits directly below the explorer and the contents start 3
						// pixels further down, matching the splitter height set above.
						splitter.setLocation(new Point(0, explorer.getHeight()));
						splitter.setDock(DockStyle.TOP);
						splitter.setCursor(Cursor.HSPLIT);//assure correct cursor

						//position the contents window
						contents.setLocation(new Point(0, explorer.getHeight() + 3));
					} else{//vertical split
						//position and size the explorer
						explorer.setDock(DockStyle.LEFT);
						// In side-by-side layout the percentage form uses the width, so -25 on an
						// 800-pixel-wide viewer gives 200.
						explorer.setWidth((split <= 0) ? Utilities.doubleToInt((java.lang.Math.abs(split) / 100d) * getWidth()) : split);

						//position and size the splitter
						splitter.setDock(DockStyle.LEFT);
						splitter.setCursor(Cursor.VSPLIT);//assure correct cursor
						splitter.setLocation(new Point(explorer.getWidth(), 0));
						splitter.setWidth(3);

						//position the contents
						contents.setLocation(new Point(explorer.getWidth() + 3, 0));
					}// if ... else
				} else{ // explorer is not visible, fill the whole thing.
					// A hidden splitter is taken to mean one pane is hidden, so the explorer fills
					// and the contents also fill below; visibility alone decides which one shows.
					explorer.setDock(DockStyle.FILL);
				}// if ... else

				//finally position the contents control
				contents.setDock(DockStyle.FILL);
			}// if
		}// orient

		/// <summary>
		///	
		///	Applies the new style sheet settings to the instance. These settings include fonts,
		///	background colors and other visual attributes.
		/// </summary>
		void refreshStyleSheetSettings(object source, Event e){
			setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
		}// refreshStyleSheetSettings

		/// <summary>
		/// Release the peer for this control and dispose the 
		/// contained sub components.
		/// </summary>
		public override void dispose(){
			base.dispose();
			components.dispose();
			// Removal relies on a new delegate to the same target and method matching the one
			// added in the constructor.
			Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
		}// dispose

		/// <summary>
		/// initialize the user control element with the specified child components.
		/// </summary>
		void initForm(){

			//assign appearance properties to this form
			setBackColor(Color.CONTROL);
			setDock(DockStyle.FILL);
			setSize(new Point(800, 600));
			setText("");

			//configure the explorer tree subordinate control
			explorer.setDock(DockStyle.LEFT);
			explorer.setSize(new Point(200, 600));
			explorer.setTabIndex(0);
			explorer.setText("");

			//configure the splitter subordinate component
			splitter.setBackColor(StyleSheet.getSingleton().getSplitterBackgroundColor());
			splitter.setDock(DockStyle.LEFT);
			splitter.setLocation(new Point(200, 0));
			splitter.setSize(new Point(3, 600));
			splitter.setMinSize(MIN_SIZE);
			splitter.setMinExtra(MIN_SIZE);
			splitter.setTabIndex(1);
			splitter.setTabStop(false);

			//configure the content control
			contents.setDock(DockStyle.FILL);
			contents.setLocation(new Point(203, 0));
			contents.setSize(new Point(597, 600));
			contents.setTabIndex(2);

			contents.setText("");

			//supply listener to the contents that will redraw the overlay
			//when the content control is resized.
			contents.addOnResize(new EventHandler(this, "onContentsResize"));

			//assign child controls to this control.
			setNewControls(new Control[]
                                       {
                                           this.contents,
                                           this.splitter,
                                           this.explorer
                                       });
		}// initForm

		[JavaFlags(41)]
		public class ClassInfo : UserControl.ClassInfo{
			public static readonly PropertyInfo orientation;
            public override void getProperties(IProperties props)
            {
	            base.getProperties(props);
	            props.add(orientation);
            }
			public ClassInfo(){
			}
		}
		[JavaFlags(41)]
		public class Orientation : com.ms.wfc.core.Enum{
			public const int HORIZONTAL = 0;
			public const int VERTICAL = 1;
			public const int AUTO = 2;
            public static bool valid(int value)
            {
	            // Accepts exactly the three constants, 0 through 2.
	            return ((value >= HORIZONTAL) && (value <= AUTO)) ? true : false;
            }
			public Orientation(){
			}
		}
	}// SplitViewer

}// com.renvonix.ui
