/*
 * Shows a small modal editor near the geometry canvas for changing a dimension value, or the value
 * of an annotated property. The constructor lays out a label, the measurement edit, an equation
 * decorator and accept and cancel buttons, and picks the parameter being edited. show() places the
 * form and blocks in showDialog(). Keys and button clicks set the dialog result and flags.
 * onClosing then commits the value, restores it or deletes the dimension, and records editStatus.
 * onDeactivate closes the form and reports editStatus. The nested decorator writes editStatus and
 * parameterValue straight into the window, so the value path runs through both classes.
 */
namespace com.renvonix.engineering.app
{
	public class DimensionWindow : com.renvonix.ui.StandardForm
	{
		private const int CS_SAVEBITS = 0x0800;
		private const int MB_ICONWARNING = 0x0030;
		/// <summary>
		/// Left edge chosen by show(); resizeEditor re-anchors to it whenever the text width
		/// changes.
		/// </summary>
		private int positionX = 0;
		private com.renvonix.engineering.ui.MeasurementEdit edit;
		private com.renvonix.engineering.ui.EquationDecorator decorator;
		private com.renvonix.ui.FlatLabel label = new com.renvonix.ui.FlatLabel();
		/// <summary>
		/// Value read from the decorator at the end of construction; a cancelled edit of a block
		/// dimension writes it back.
		/// </summary>
		private System.Object defaultValue = null;
		private com.renvonix.parametrics.IParameter parameter = null;
		/// <summary>
		/// Pending value for the annotation case, stored by the decorator and applied with
		/// setPropertyValue in onClosing.
		/// </summary>
		private System.Object parameterValue = null;
		private readonly PropertyAnnotationListener listener;
		private readonly PropertyAnnotation annotation;
		private readonly IBlockDimension blockDimension;
		/// <summary>
		/// False means the dimension was just created, so a cancel or a nonzero editStatus deletes
		/// it on close.
		/// </summary>
		private bool isEditing;
		private bool cancelDimensioning;
		/// <summary>
		/// Result of the last value change; showError treats 0 as success and shows a message for 1
		/// or 2.
		/// </summary>
		private int editStatus = 0;
		private com.renvonix.ui.ImageButton acceptButton = new com.renvonix.ui.ImageButton();
		private com.renvonix.ui.ImageButton cancelButton = new com.renvonix.ui.ImageButton();
		private com.ms.wfc.ui.KeyEventHandler onEditKeyPreviewHandler = null;
		private com.ms.wfc.ui.KeyEventHandler onEditKeyClosePreviewHandler = null;
		private com.ms.wfc.core.EventHandler onAcceptButtonHandler = null;
		private com.ms.wfc.core.EventHandler onCancelButtonHandler = null;
		
		public DimensionWindow(PropertyAnnotationListener listener, PropertyAnnotation annotation, IBlockDimension blockDimension, com.renvonix.engineering.ui.MeasurementEdit edit, System.String text, bool isEditing)
		{
			onEditKeyPreviewHandler = new com.ms.wfc.ui.KeyEventHandler(this, "onEditKeyPreview");
			onEditKeyClosePreviewHandler = new com.ms.wfc.ui.KeyEventHandler(this, "onEditKeyPreview");
			onAcceptButtonHandler = new com.ms.wfc.core.EventHandler(this, "onAcceptButtonClicked");
			onCancelButtonHandler = new com.ms.wfc.core.EventHandler(this, "onCancelButtonClicked");
			this.listener = listener;
			this.annotation = annotation;
			this.blockDimension = blockDimension;
			this.edit = edit;
			this.isEditing = isEditing;
			this.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.FIXED_DIALOG);
			this.setControlBox(false);
			this.setShowInTaskbar(false);
			this.setStartPosition(com.ms.wfc.ui.FormStartPosition.MANUAL);
			this.setSize(108, 23);
			this.setAcceptButton(acceptButton);
			this.setCancelButton(cancelButton);
			// An empty caption hides the label and gives it zero width, so the edit starts at x =
			// 0 and takes the full form width.
			bool hasText = text.Length != 0;
			this.label.setVisible(hasText);
			this.label.setLocation(0, 2);
			// Reserves the widest glyph per character, e.g. a maxWidth of 8 and a two-character
			// caption give 16 pixels.
			this.label.setSize(!hasText?0:this.label.getFont().getFontMetrics().maxWidth * text.Length, this.getHeight());
			this.label.setText(com.renvonix.utils.CharacterEncoder.getWesternMBCSString(text));
			this.label.setTextAlign(2);
			this.edit.setLocation(this.label.getRight(), 0);
			this.edit.setKeyPreview(true);
			this.edit.setSize(!hasText?this.getWidth():this.getWidth() - this.label.getWidth(), this.getHeight());
			this.edit.addOnKeyUp(onEditKeyClosePreviewHandler);
			this.edit.addOnKeyDown(onEditKeyPreviewHandler);
			this.edit.setAcceptEquations(true);
			this.edit.setNotifyOnLeave(false);
			this.acceptButton.addOnClick(onAcceptButtonHandler);
			this.acceptButton.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("DESIGN_ICONS"));
			this.acceptButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("CMD_BOOLEAN_OPERATION_COMMIT_ICON"));
			this.cancelButton.addOnClick(onCancelButtonHandler);
			this.cancelButton.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("DESIGN_ICONS"));
			this.cancelButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("CMD_BOOLEAN_OPERATION_DISCARD_ICON"));
			this.setNewControls(new com.ms.wfc.ui.Control[]{label, edit, acceptButton, cancelButton});
			// A block dimension supplies its own parameter; otherwise an annotation gets a new
			// distance parameter seeded from the edit's current value.
			if (blockDimension != null)
			{
				this.parameter = blockDimension.getParameter();
			}
			else if (annotation != null)
			{
				com.renvonix.engineering.client.BlockDefinitionContext context = listener.getBlockDefinitionContext();
				IEngineeringSession session = context.getSession().getParameterSession();
                // This transaction is cancelled again in onClosing when an annotation is present.
                session.openParameterTransaction();
				this.parameter = session.newDistanceParameter(null, (java.lang.Double) edit.getValue());
			}
			// Built after the parameter is set, because the decorator's getParameter reads
			// window.parameter.
			this.decorator = new DimensionWindow.DimensionEquationDecorator(this, listener.getEditor(), edit, blockDimension, listener, annotation);
			this.decorator.resetValue();
			this.decorator.setSize(edit.getEditorHeight(), edit.getEditorHeight());
			this.edit.setWidth(this.getSize().x - this.decorator.getWidth());
			this.resizeEditor(edit.returnText());
			// Captured after resetValue so it holds the starting value that a cancel restores.
			this.defaultValue = this.decorator.getNewParameterValue();
		}

		public override com.ms.wfc.ui.CreateParams getCreateParams()
		{
			com.ms.wfc.ui.CreateParams parameters = base.getCreateParams();
			// Replaces the class style with CS_SAVEBITS alone rather than combining it with the
			// inherited bits.
			parameters.classStyle = CS_SAVEBITS;
			return parameters;
		}

		public virtual void  resetValue()
		{
			decorator.resetValue();
		}

		/// <summary>
		/// Returns false when the user cancelled and true otherwise; the form is disposed before
		/// returning.
		/// </summary>
		public virtual bool show(com.ms.wfc.ui.Point location, bool showCentered)
		{
			com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject = listener.getBlockDefinitionContext().getEngineeringSession().getBusyBodyContext();
			// Busy-body processing stays off while the dialog is up; onDeactivate turns it back
			// on.
			com.renvonix.utils.BusyBodyManager.disable(busyBodyContextObject);
			// Centering subtracts half the size, e.g. a point of (500,300) with a 108x23 form
			// gives (446,289).
			int posX = !showCentered?location.x:location.x - this.getWidth() / 2;
			int posY = !showCentered?location.y:location.y - this.getHeight() / 2;
			com.renvonix.ui.directX.GeometryCanvas geometryCanvas = listener.getActiveCanvas();
			com.ms.wfc.ui.Point location1 = geometryCanvas.pointToScreen(geometryCanvas.getLocation());
			com.ms.wfc.ui.Point size = geometryCanvas.pointToScreen(geometryCanvas.getSize());
			// x and y are the canvas's top-left in screen coordinates, clamped to zero; Width and
			// Height act as its right and bottom limits, capped to the virtual screen size.
			int x = location1.x > 0?location1.x:0;
			int y = location1.y > 0?location1.y:0;
			int VirtScreenWidth = com.ms.wfc.app.SystemInformation.getVirtualScreen().width;
			int Width = size.x < VirtScreenWidth?size.x:VirtScreenWidth;
			int VirtScreenheight = com.ms.wfc.app.SystemInformation.getVirtualScreen().height;
			int Height = size.y < VirtScreenheight?size.y:VirtScreenheight;
			// If any edge of the form would touch or cross those limits, the form moves to the
			// mouse and is pulled back to fit, e.g. mouse x 1900, width 108 and limit 1920 give
			// posX 1812.
			if (posX <= x || posX + this.getWidth() >= Width || (posY <= y || posY + this.getHeight() >= Height))
			{
				posX = com.ms.wfc.ui.Control.getMousePosition().x + this.getWidth() < Width?com.ms.wfc.ui.Control.getMousePosition().x:Width - this.getWidth();
				posY = com.ms.wfc.ui.Control.getMousePosition().y + this.getHeight() < Height?com.ms.wfc.ui.Control.getMousePosition().y:Height - this.getHeight();
			}
			positionX = posX;
			this.setLocation(posX, posY);
			// showDialog blocks until the form closes, so onClosing has already run before dispose
			// and the return.
			showDialog();
			dispose();
			return cancelDimensioning?false:true;
		}

		public override void  onActivate(com.ms.wfc.core.Event eventObject)
		{
			base.onActivate(eventObject);
			// Sends keystrokes to the edit as soon as the form becomes active.
			edit.focus();
		}

		public override void  onCreateHandle(com.ms.wfc.core.Event eventObject)
		{
			base.onCreateHandle(eventObject);
		}

		/// <summary>
		/// Losing focus ends the edit: close() runs onClosing, which sets editStatus, and only
		/// after that can showError report it.
		/// </summary>
		public override void  onDeactivate(com.ms.wfc.core.Event eventObject)
		{
			base.onDeactivate(eventObject);
			com.ms.wfc.ui.Form owner = getOwner();
			if (owner != null)
			{
				owner.focus();
			}
			close();
			showError();
			com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject = listener.getBlockDefinitionContext().getEngineeringSession().getBusyBodyContext();
			com.renvonix.utils.BusyBodyManager.enable(busyBodyContextObject);
		}

		public override void  onDestroyHandle(com.ms.wfc.core.Event eventObject)
		{
			base.onDestroyHandle(eventObject);
		}

		public override void  onClosing(com.ms.wfc.core.CancelEvent eventObject)
		{
			// Closing proceeds only when this form or the decorator's editor dialog reports OK;
			// any other close is cancelled and the form stays open.
			if (getDialogResult() == com.ms.wfc.ui.DialogResult.OK || decorator.getEditorDialogResult() == com.ms.wfc.ui.DialogResult.OK)
			{
				if (getOwner() != null)
				{
					// Detaches the handlers first, so no key or click during teardown can set the
					// dialog result again.
					edit.removeOnKeyUp(onEditKeyClosePreviewHandler);
					edit.removeOnKeyDown(onEditKeyPreviewHandler);
					acceptButton.removeOnClick(onAcceptButtonHandler);
					cancelButton.removeOnClick(onCancelButtonHandler);
					IBlockDefinitionSession session = listener.getBlockDefinitionContext().getSession();
					if (annotation != null)
					{
                        // Drops the temporary distance parameter; the annotation's value is
                        // applied through the listener instead.
                        session.getParameterSession().cancelParameterTransaction();
					}
					if (!cancelDimensioning)
					{
						edit.commitCurrentValue();
						// Projected design dimensions are written only here, at close; other block
						// dimensions were already written by the decorator's setParameterValue.
						if (this.blockDimension != null && blockDimension.isProjectedDesignDimension())
						{
							this.editStatus = session.modifyDimensionValue(this.blockDimension, this.decorator.getNewParameterValue());
						}
						else if (annotation != null)
						{
							this.editStatus = listener.setPropertyValue(annotation, parameterValue);
						}
						// A newly created dimension whose change failed (nonzero status) is
						// removed again.
						if (!this.isEditing && this.editStatus != 0)
						{
                            session.deleteObjects(new com.fenvovio.jgl.Array(1, blockDimension));
						}
					}
					else if (this.blockDimension != null)
					{
						this.editStatus = session.modifyDimensionValue(this.blockDimension, defaultValue);
						if (!this.isEditing)
						{
                            session.deleteObjects(new com.fenvovio.jgl.Array(1, blockDimension));
						}
					}
					listener.resetEditingDimension();
					((BlockListener) listener).clearPreview();
					decorator.setBuddy(null);
				}
				// Runs for every close that is allowed to proceed, whether or not there is an
				// owner.
				decorator.dispose();
			}
			else
			{
				eventObject.cancel = true;
			}
			base.onClosing(eventObject);
		}

		private void  onAcceptButtonClicked(System.Object sender, com.ms.wfc.core.Event eventObject)
		{
			setDialogResult(com.ms.wfc.ui.DialogResult.OK);
		}

		private void  onCancelButtonClicked(System.Object sender, com.ms.wfc.core.Event eventObject)
		{
			// Cancel also sets OK, because onClosing blocks any other result; cancelDimensioning
			// is what tells the two buttons apart.
			cancelDimensioning = true;
			setDialogResult(com.ms.wfc.ui.DialogResult.OK);
		}

		/// <summary>
		/// Bound to both KeyDown and KeyUp. Escape and Return end the edit, and Escape also cancels
		/// it; any other key refits the form to the current text.
		/// </summary>
		private void  onEditKeyPreview(System.Object sender, com.ms.wfc.ui.KeyEvent eventObject)
		{
			if (eventObject.keyData == com.ms.wfc.ui.Keys.ESCAPE || eventObject.keyData == com.ms.wfc.ui.Keys.RETURN)
			{
				eventObject.handled = true;
				if (eventObject.keyData == com.ms.wfc.ui.Keys.ESCAPE)
				{
					listener.resetEditingDimension();
					cancelDimensioning = true;
				}
				setDialogResult(com.ms.wfc.ui.DialogResult.OK);
			}
			else
			{
				resizeEditor(edit.returnText());
			}
		}

		/// <summary>
		/// Sizes the form to fit the text, then lays the controls out left to right: label, edit,
		/// decorator, accept and cancel, with the last three being squares of the editor's height.
		/// </summary>
		private void  resizeEditor(System.String text)
		{
			com.ms.wfc.ui.Control[] controls = this.getControls();
			com.ms.wfc.ui.Graphics gg = controls[0].createGraphics();
			com.renvonix.ui.directX.GeometryCanvas geometryCanvas = listener.getActiveCanvas();
			com.ms.wfc.ui.Point location = geometryCanvas.pointToScreen(geometryCanvas.getLocation());
			com.ms.wfc.ui.Point size = geometryCanvas.pointToScreen(geometryCanvas.getSize());
			bool labelVisible = this.label.getVisible();
			// E.g. text 40 px, spinner 16 px and average glyph 6 px give 68; a 30 px label brings
			// this to 98, and a 20 px decorator makes formWidth 118.
			int labelWidth = gg.getTextSize(text).x + this.edit.getSpinnerWidth() + gg.getFont().getFontMetrics().averageWidth * 2;
			if (labelVisible)
			{
				labelWidth += this.label.getWidth();
			}
			int formWidth = this.decorator.getWidth() + labelWidth;
			int oldY = this.getLocation().y;
			int borderSize = com.ms.wfc.app.SystemInformation.getFixedFrameBorderSize().x;
			gg.dispose();
			int width;
			// Too wide for the canvas: the form is pinned to the canvas's left edge and spans the
			// available width.
			if (formWidth >= size.x - location.x)
			{
				this.setLocation(location.x, oldY);
				this.setSize(size.x - location.x, 28);
			}
			else
			{
				if (this.getLocation().x + formWidth >= size.x)
				{
					this.setLocation(size.x - formWidth, oldY);
				}
				// Anchors at the x chosen by show(), unless the right edge would pass the canvas
				// limit; then the form is shifted left by the overflow.
				if (positionX + formWidth >= size.x)
				{
					this.setLocation(size.x - formWidth, oldY);
				}
				else
				{
					this.setLocation(positionX, oldY);
				}
				// Adds both borders and two editor-height squares for the buttons, e.g. 118 + 2*3
				// + 2*20 = 164.
				width = formWidth + 2 * borderSize + 2 * edit.getEditorHeight();
				this.setSize(new com.ms.wfc.ui.Point(width, edit.getEditorHeight()));
			}
			suspendLayout();
			edit.setLocation(label.getRight(), 0);
			// Leaves three editor-height squares for the decorator and the two buttons.
			int editWidth = this.getClientSize().x - 3 * edit.getEditorHeight();
			edit.setWidth(editWidth - (!labelVisible?0:label.getWidth()));
			edit.setHeight(edit.getEditorHeight());
			decorator.setLeft(edit.getRight());
			decorator.setHeight(edit.getEditorHeight());
			decorator.setWidth(edit.getEditorHeight());
			// Starts one edit height past the edit, leaving that square for the decorator.
			acceptButton.setLocation(new com.ms.wfc.ui.Point(edit.getRight() + edit.getHeight(), 0));
			acceptButton.setSize(new com.ms.wfc.ui.Point(edit.getHeight(), edit.getHeight()));
			cancelButton.setLocation(new com.ms.wfc.ui.Point(acceptButton.getRight(), 0));
			cancelButton.setSize(new com.ms.wfc.ui.Point(edit.getHeight(), edit.getHeight()));
			resumeLayout();
		}

		private void  showError()
		{
			if (editStatus == 0)
			{
				return ;
			}
			else if (editStatus == 1)
			{
				com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("ERR_SKETCH_EVALUATION"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimensionEdit"), MB_ICONWARNING);
			}
			else if (editStatus == 2)
			{
				com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("ERR_DESIGN_OPERATION_EVALUATION"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimensionEdit_1"), MB_ICONWARNING);
			}
		}

		/// <summary>
		/// Connects the equation decorator to the window's parameter and routes each new value by
		/// target: a block dimension or an annotated property.
		/// </summary>
		public class DimensionEquationDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			private readonly DimensionWindow window;
			
			public readonly PropertyAnnotation annotation;
			
			public readonly IBlockDimension blockDimension;
			
			public readonly PropertyAnnotationListener listener;
			
			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return window.parameter;
			}

			public override void  setParameterValue(System.Object value)
			{
				// A non-projected block dimension is changed immediately and sets the window's
				// status; an annotation only stores the value for onClosing; a projected design
				// dimension is left to onClosing.
				if (blockDimension != null && !blockDimension.isProjectedDesignDimension())
				{
					com.renvonix.engineering.client.BlockDefinitionContext blockDefinitionContext = listener.getBlockDefinitionContext();
					window.editStatus = blockDefinitionContext.getSession().modifyDimensionValue(blockDimension, value);
				}
				else if (annotation != null)
				{
					window.parameterValue = value;
				}
			}

			public DimensionEquationDecorator(DimensionWindow enclosingInstance, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit, IBlockDimension blockDimension, PropertyAnnotationListener outerListener, PropertyAnnotation annotation):base(editor, edit)
			{
				window = enclosingInstance;
				// The field is assigned before the check, but a null enclosing window still makes
				// construction fail.
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
				this.blockDimension = blockDimension;
				this.listener = outerListener;
				this.annotation = annotation;
			}
		}
	}
}
