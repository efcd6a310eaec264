/*
 * Builds a page that edits a hatch's properties: a shared properties box plus an optional row with
 * an auto-offset checkbox and an offset-angle editor, all kept in step with a mediator. The
 * constructor lays out the controls first, then initializes the box from the mediator's hatch and
 * sizes the page. It then creates the helper and runs one update that copies every mediator value
 * into the controls. Edits flow back to the mediator, from the checkbox through a handler guarded
 * by insideChange and from the angle edit directly. Shown modally in a standard dialog, the page
 * adds no checks of its own: OK is always enabled and accepted, and Cancel does nothing.
 */
using System;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using Point = com.ms.wfc.ui.Point;
using Event = com.ms.wfc.core.Event;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Page that edits the hatch properties of a drawing.
	/// </summary>
	public class HatchPropertiesPage : StandardPage, IDialogObserver
	{
		HatchPropertiesMediator hatchPropertiesMediator;
		PageHelper helper;
		/// <summary>
		/// Set while the page writes a control value itself or while a checkbox change is being
		/// passed to the mediator; the checkbox handler returns early while it is set, so a
		/// programmatic setChecked does not get sent back to the mediator.
		/// </summary>
		private bool insideChange = false;
		private HatchPropertiesBox hatchPropertiesBox = new HatchPropertiesBox();
		private FlatCheckBox autoOffsetHatchAnglesCheckBox = new FlatCheckBox();
		private FlatLabel hatchOffsetAngleLabel = new FlatLabel();
		private AngleEdit hatchOffsetAngleEdit = new AngleEdit();

		public HatchPropertiesPage(DrawingBrowser parent, HatchPropertiesMediator hatchPropertiesMediator, bool displayAutoOffsetInfo)
		{
			setLocalizationMode(2);
			this.hatchPropertiesMediator = hatchPropertiesMediator;
			hatchPropertiesBox.setParserProvider(parent.getContext());
			hatchOffsetAngleEdit.setContext(parent.getContext());

			initForm();
			// The box is initialized only after initForm has placed it, and before initUIScheme,
			// which reads the box's bottom edge to size the page.
			initHatchPropertiesBox(hatchPropertiesMediator.getHatch());
			initUIScheme(displayAutoOffsetInfo);
			initMediator();
			setHelpID("Hatch_Properties");
			// The helper is created in initMediator, so this call must come after it. Passing null
			// is harmless because updatePageHelper ignores its argument and reads every value from
			// the mediator.
			helper.updatePageHelper(null);
			setLayout(0);
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

		public virtual void processCancel(StandardDialog dialog)
		{
		}

		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}

		public virtual int showPageModal(DrawingBrowser parent)
		{
			StandardDialog dialog = new StandardDialog(parent, this);
			return dialog.showDialog();
		}

		private void initHatchPropertiesBox(Hatch hatch)
		{
			hatchPropertiesBox.initialize(hatchPropertiesMediator, hatch);
		}

		private void initUIScheme(bool displayAutoOffsetInfo)
		{
			hatchOffsetAngleEdit.setCaptionLabel(hatchOffsetAngleLabel);

			autoOffsetHatchAnglesCheckBox.setVisible(displayAutoOffsetInfo);
			hatchOffsetAngleLabel.setVisible(displayAutoOffsetInfo);
			hatchOffsetAngleEdit.setVisible(displayAutoOffsetInfo);

			// With the auto-offset row shown, the page keeps the 148-pixel height set in initForm,
			// which fits controls placed at y 126 and 129. Without the row, the height becomes the
			// box's bottom edge, so the hidden row leaves no empty band.
			if (displayAutoOffsetInfo)
			{
				setSize(new Point(249, 148));
			}
			else
			{
				// The box sits at (0, 0), so its bottom edge equals its own height.
				int height = hatchPropertiesBox.getBottom();
				setSize(new Point(249, height));
			}
		}

		private void initMediator()
		{
			// The page is passed twice: once as the enclosing instance, so the helper can reach
			// the private setters, and once as the control for the PageHelper base.
			helper = new AnonymousClassHelper(this,this, hatchPropertiesMediator);
		}

		private void setHatchPattern(HatchPattern hatchPattern)
		{
			hatchPropertiesBox.setHatchPattern(hatchPattern);
		}

		private void setHatchingAngle(double hatchingAngle)
		{
			hatchPropertiesBox.setHatchingAngle(hatchingAngle);
		}

		private void setHatchingScale(double hatchingScale)
		{
			hatchPropertiesBox.setHatchingScale(hatchingScale);
		}

		private void setHatchingColor(int hatchingColor)
		{
			hatchPropertiesBox.setHatchingColor(hatchingColor);
		}

		private void setHatchingWeight(int weight)
		{
			hatchPropertiesBox.setHatchingWeight(weight);
		}

		private void setHatchingStartOffset(double offset)
		{
			hatchPropertiesBox.setHatchingStartOffset(offset);
		}

		private void setAutoOffsetHatchAngles(bool autoOffsetHatchAngles)
		{
			insideChange = true;
			autoOffsetHatchAnglesCheckBox.setChecked(autoOffsetHatchAngles);
			insideChange = false;
		}

		private void setHatchingAngleOffset(AngleUV hatchingAngleOffset)
		{
			insideChange = true;
			hatchOffsetAngleEdit.setAngle(hatchingAngleOffset);
			// The edit and its label are enabled only while the mediator reports auto offset as
			// on, and this is re-evaluated each time the offset angle is pushed in.
			hatchOffsetAngleEdit.setEnabled(hatchPropertiesMediator.getAutoOffsetHatchAngles());
			hatchOffsetAngleLabel.setEnabled(hatchPropertiesMediator.getAutoOffsetHatchAngles());
			insideChange = false;
		}

		/** Required by autoOffsetHatchAnglesCheckBox.addOnCheckStateChanged */
		private void onAutoOffsetHatchAnglesCheckedChanges(Object source, Event @event)
		{
			// Ignores check changes made by setAutoOffsetHatchAngles or by the mediator call
			// below.
			if (insideChange) return;

			insideChange = true;
			hatchPropertiesMediator.setAutoOffsetHatchAngles(autoOffsetHatchAnglesCheckBox.getChecked());
			insideChange = false;
		}

		/** Required by hatchOffsetAngleEdit.addOnValueChanged */
		private void onOffsetAngleChanged(Object source, Event e)
		{
			// Sends the edit's current angle to the mediator as the hatch's angle offset.
			hatchPropertiesMediator.setHatchingAngleOffset(hatchOffsetAngleEdit.getAngle());
		}

		private void initForm()
		{
			setSize(new Point(249, 148));
			setText(LString.getLocalizedString("Hatch_Properties"));

			hatchPropertiesBox.setLocation(new Point(0, 0));
			hatchPropertiesBox.setTabIndex(0);
			hatchPropertiesBox.setTabStop(true);

			autoOffsetHatchAnglesCheckBox.setControlID("autoOffsetHatchAnglesCheckBox");
			autoOffsetHatchAnglesCheckBox.setLocation(new Point(0, 126));
			autoOffsetHatchAnglesCheckBox.setSize(new Point(109, 20));
			autoOffsetHatchAnglesCheckBox.setText(LString.getLocalizedString("RENVONIX_ROTATE_HATCHES"));
			autoOffsetHatchAnglesCheckBox.setTabStop(true);
			autoOffsetHatchAnglesCheckBox.setTabIndex(1);
			autoOffsetHatchAnglesCheckBox.addOnCheckStateChanged(new com.ms.wfc.core.EventHandler(onAutoOffsetHatchAnglesCheckedChanges));

			hatchOffsetAngleLabel.setControlID("hatchOffsetAngleLabel");
			hatchOffsetAngleLabel.setLocation(new Point(109, 129));
			hatchOffsetAngleLabel.setSize(new Point(75, 21));
			hatchOffsetAngleLabel.setTabStop(false);
			hatchOffsetAngleLabel.setText(LString.getLocalizedString("RENVONIX_OFFSET_ANGLE"));

			hatchOffsetAngleEdit.setControlID("hatchOffsetAngleEdit");
			hatchOffsetAngleEdit.setLocation(new Point(185, 126));
			hatchOffsetAngleEdit.setSize(new Point(65, 20));
			hatchOffsetAngleEdit.setSpinnerWidth(16);
			hatchOffsetAngleEdit.setTabStop(true);
			hatchOffsetAngleEdit.setTabIndex(2);
			hatchOffsetAngleEdit.setAcceptEquations(false);
			hatchOffsetAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(onOffsetAngleChanged));

			// The tab order runs box, checkbox, angle edit; the label is not a tab stop.
			setNewControls(new com.ms.wfc.ui.Control[] {
				hatchPropertiesBox,
				autoOffsetHatchAnglesCheckBox,
				hatchOffsetAngleLabel,
				hatchOffsetAngleEdit});
		}

		/// <summary>
		/// Refreshes the page controls from the mediator.
		/// </summary>
		public class AnonymousClassHelper : PageHelper
		{
			private HatchPropertiesPage enclosingInstance;

			public AnonymousClassHelper(HatchPropertiesPage enclosingInstance, com.ms.wfc.ui.UserControl control, Mediator mediator) : base(control, mediator)
			{
				this.enclosingInstance = enclosingInstance;
			}

			/// <summary>
			/// Pulls each value from the mediator and writes it into its control, ending with the
			/// pattern. The enable state of the offset-angle controls is read from the mediator,
			/// not from the checkbox, so it does not depend on the checkbox being set first.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				enclosingInstance.setHatchingScale(enclosingInstance.hatchPropertiesMediator.getHatchingScale());
				enclosingInstance.setHatchingAngle(enclosingInstance.hatchPropertiesMediator.getHatchingAngle());
				enclosingInstance.setHatchingColor(enclosingInstance.hatchPropertiesMediator.getHatchingColor());
				enclosingInstance.setHatchingWeight(enclosingInstance.hatchPropertiesMediator.getHatchingWeight());
				enclosingInstance.setHatchingStartOffset(enclosingInstance.hatchPropertiesMediator.getHatchingStartOffset());
				enclosingInstance.setAutoOffsetHatchAngles(enclosingInstance.hatchPropertiesMediator.getAutoOffsetHatchAngles());
				enclosingInstance.setHatchingAngleOffset(enclosingInstance.hatchPropertiesMediator.getHatchingAngleOffset());
				enclosingInstance.setHatchPattern(enclosingInstance.hatchPropertiesMediator.getHatchPattern());
			}
		}
	}
}
