/*
 * Builds and drives the Move Face page of the design editor. The page has a face list, a move-type
 * combo, and four overlapping control sets: push/pull depth, axis and offset, planar from/to
 * points, and X/Y/Z coordinates with a reference entity. All state lives in the MoveFaceMediator
 * taken from the owner's design context. populate copies that state into the controls, while event
 * handlers and the nested EquationDecorator classes write user edits back into it. The nested
 * MoveFacePageHelper repopulates the page on updates and cancels the dialog once the mediator is
 * inactive. The insideChange flag stops populate from overwriting controls while the page itself
 * is writing to the mediator.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	/// <summary>
	/// @component
	/// </summary>
	public class MoveFacePage: StandardPage
	{
		/// <summary>
		/// Created in initMediator and null until then. It shows the page in a dialog, rechecks
		/// whether OK may be enabled, and refreshes the page through
		/// MoveFacePageHelper.updatePageHelper.
		/// </summary>
		private PageHelper helper = null;
		/// <summary>
		/// True only while the page itself is pushing a change into the mediator (the name edit, or
		/// the move-option reset). populate returns at once while it is set, so a refresh triggered
		/// by that change cannot overwrite the controls mid-edit.
		/// </summary>
		private bool insideChange = false;

		internal com.renvonix.ui.FlatLabel selectFacesLabel;
		internal com.renvonix.ui.IconListBox faceList;
		internal com.renvonix.ui.FlatGroupBox groupBoxMove;
		internal com.renvonix.ui.FlatLabel moveTypeLabel;
		internal com.renvonix.ui.FlatComboBox moveTypeCombo;
		internal com.renvonix.ui.FlatLabel depthLabel;
		internal com.renvonix.engineering.ui.DistanceEdit depthEdit;
		internal com.renvonix.ui.FlatLabel axisEntityLabel;
		internal com.renvonix.ui.IconListBox axisEntityList;
		internal com.renvonix.ui.FlatLabel axisOffsetLabel;
		internal com.renvonix.engineering.ui.DistanceEdit axisOffset;
		internal com.renvonix.ui.FlatLabel planarEntityLabel;
		internal com.renvonix.ui.IconListBox planarEntityList;
		internal com.renvonix.ui.FlatLabel fromPointLabel;
		internal com.renvonix.ui.IconListBox fromPointList;
		internal com.renvonix.ui.FlatLabel toPointLabel;
		internal com.renvonix.ui.IconListBox toPointList;
		internal com.renvonix.ui.FlatLabel moveLabelX;
		internal com.renvonix.engineering.ui.DistanceEdit moveEditX;
		internal com.renvonix.ui.FlatLabel moveLabelY;
		internal com.renvonix.engineering.ui.DistanceEdit moveEditY;
		internal com.renvonix.ui.FlatLabel moveLabelZ;
		internal com.renvonix.engineering.ui.DistanceEdit moveEditZ;
		internal com.renvonix.ui.FlatLabel referenceEntityLabel;
		internal com.renvonix.ui.IconListBox referenceEntityList;
		internal com.renvonix.ui.FlatLabel operationLabel;
		internal com.renvonix.ui.FlatEdit operationNameEdit;
		
		/// <summary>
		/// Editor that owns the page. It supplies the DesignContext, the mediator, and the
		/// AdapterSelector that wraps model instances for the list boxes.
		/// </summary>
		private DesignEditor owner = null;
		/// <summary>
		/// Each decorator binds one distance edit to a mediator parameter. They are created in
		/// initMediator, and their visibility is toggled together with the edit they wrap.
		/// </summary>
		private EquationDecorator moveDecoratorX = null;
		private EquationDecorator moveDecoratorY = null;
		private EquationDecorator moveDecoratorZ = null;
		private EquationDecorator axisOffsetDecorator = null;
		private EquationDecorator depthDecorator = null;
		/// <summary>
		/// Holds all move-face state; the page keeps no model data of its own and always reads back
		/// from here.
		/// </summary>
		private MoveFaceMediator mediator = null;

		public MoveFacePage(DesignEditor owner)
		{
			this.selectFacesLabel = new com.renvonix.ui.FlatLabel();
			this.faceList = new com.renvonix.ui.IconListBox();
			this.groupBoxMove = new com.renvonix.ui.FlatGroupBox();
			this.moveTypeLabel = new com.renvonix.ui.FlatLabel();
			this.moveTypeCombo = new com.renvonix.ui.FlatComboBox();
			this.depthLabel = new com.renvonix.ui.FlatLabel();
			this.depthEdit = new com.renvonix.engineering.ui.DistanceEdit();
			this.axisEntityLabel = new com.renvonix.ui.FlatLabel();
			this.axisEntityList = new com.renvonix.ui.IconListBox();
			this.axisOffsetLabel = new com.renvonix.ui.FlatLabel();
			this.axisOffset = new com.renvonix.engineering.ui.DistanceEdit();
			this.planarEntityLabel = new com.renvonix.ui.FlatLabel();
			this.planarEntityList = new com.renvonix.ui.IconListBox();
			this.fromPointLabel = new com.renvonix.ui.FlatLabel();
			this.fromPointList = new com.renvonix.ui.IconListBox();
			this.toPointLabel = new com.renvonix.ui.FlatLabel();
			this.toPointList = new com.renvonix.ui.IconListBox();
			this.moveLabelX = new com.renvonix.ui.FlatLabel();
			this.moveEditX = new com.renvonix.engineering.ui.DistanceEdit();
			this.moveLabelY = new com.renvonix.ui.FlatLabel();
			this.moveEditY = new com.renvonix.engineering.ui.DistanceEdit();
			this.moveLabelZ = new com.renvonix.ui.FlatLabel();
			this.moveEditZ = new com.renvonix.engineering.ui.DistanceEdit();
			this.referenceEntityLabel = new com.renvonix.ui.FlatLabel();
			this.referenceEntityList = new com.renvonix.ui.IconListBox();
			this.operationLabel = new com.renvonix.ui.FlatLabel();
			this.operationNameEdit = new com.renvonix.ui.FlatEdit();
			this.setLocalizationMode(2);

			// Each distance edit gets the design context before layout and before a decorator is
			// attached to it.
			this.owner = owner;
			DesignContext dc = owner.getContext();
			this.moveEditX.setContext(dc);
			this.moveEditY.setContext(dc);
			this.moveEditZ.setContext(dc);
			this.axisOffset.setContext(dc);
			this.depthEdit.setContext(dc);

			// The order matters. initMediator needs the edits created above, and initResources
			// reads and may set the mediator's name, so it must follow initMediator. populate, run
			// later from showPage, relies on the decorators and helper that initMediator creates.
			this.initForm();
			this.setLayout(0);
			this.initMediator();
			this.initResources();
			this.setHelpID("Move_Face");
		}

		///
		// <throws>  ComponentException  </throws>
		public override void showPage()
		{
			// The dialog is shown first and then filled from the mediator, so the controls reflect
			// the mediator's current state each time the page opens.
			PageHelper.showPageInDialog(owner, this, this.helper);
			this.populate();
		}

		/// <summary>
		/// Copies the mediator's state into the controls in order: the face list, the visible
		/// control set for the move type, the combo index, the type-specific entity lists, the
		/// decorator values and the operation name. It then lets the helper recheck the OK button.
		/// For example, a move type of 2 selects combo index 2, shows the planar controls and fills
		/// the plane, from-point and to-point lists.
		/// </summary>
		public virtual void populate()
		{
			// Skip the refresh while the page is writing to the mediator itself.
			if (insideChange)
			{
				return;
			}
			
			setMoveFaceList(mediator.getMoveFaces());
			int moveType = mediator.getMoveType();
			setMoveTypeControls(moveType);
			// Combo index and move-type code differ only for push/pull: code 4 sits at index 0,
			// and codes 1 to 3 equal their index. Any other code leaves the combo and entity lists
			// untouched, although setMoveTypeControls has already shown the axis-and-offset set
			// for it.
			switch(moveType)
			{
				case 4:
					moveTypeCombo.setSelectedIndex(0);
					break;
				case 1:
					moveTypeCombo.setSelectedIndex(1);
					setAxisOffsetAxisEntity();
					break;
				case 2:
					moveTypeCombo.setSelectedIndex(2);
					setPlanarPlaneEntity();
					setPlanarFromPointEntity();
					setPlanarToPointEntity();
					break;
				case 3:
					moveTypeCombo.setSelectedIndex(3);
					setReferenceEntity();
					break;
				default:
					break;
			}

			// All five decorators are reset, including the hidden ones, so every edit is refreshed
			// whichever move type is showing.
			moveDecoratorX.resetValue();
			moveDecoratorY.resetValue();
			moveDecoratorZ.resetValue();
			axisOffsetDecorator.resetValue();
			depthDecorator.resetValue();

			setOperationNameEdit(mediator.getName());

			helper.checkDialogOk();
		}

		/// <summary>
		/// Rebuilds the face list from the sequence, wrapping each element through the owner's
		/// AdapterSelector. Elements that are not FaceInstance are skipped, and a null sequence
		/// leaves the list empty. beginUpdate and endUpdate bracket both the removal and the
		/// refill.
		/// </summary>
		private void setMoveFaceList(Sequence entitySequence)
		{
			faceList.beginUpdate();
			faceList.removeAll();
			if(entitySequence != null)
			{
				AdapterSelector aSelector = owner.getAdapterSelector();
				java.util.Enumeration enumeration = entitySequence.elements();
				while(enumeration.hasMoreElements())
				{
					Object ins = enumeration.nextElement();
					if(ins is FaceInstance)
					{
						faceList.addItem(aSelector.forceAdapter(ins));
					}
				}
			}
			faceList.endUpdate();

		}
		/// <summary>
		/// The axis list is filled from getReferenceInstance, the same instance that
		/// setReferenceEntity describes for the coordinate type. A null instance leaves the list
		/// empty.
		/// </summary>
		private void setAxisOffsetAxisEntity()
		{
			axisEntityList.beginUpdate();
			axisEntityList.removeAll();
			MatingInstance ins = mediator.getReferenceInstance();
			if(ins != null)
			{
				axisEntityList.addItem((Object)owner.getAdapterSelector().forceAdapter(ins));
			}
			axisEntityList.endUpdate();
		}

		/// <summary>
		/// Shows the mediator's planar geometry instance as the single entry; null leaves the list
		/// empty.
		/// </summary>
		private void setPlanarPlaneEntity()
		{
			planarEntityList.beginUpdate();
			planarEntityList.removeAll();
			MatingInstance ins = mediator.getPlanarGeometryInstance();
			if(ins != null)
			{
				planarEntityList.addItem(owner.getAdapterSelector().forceAdapter(ins));
			}
			planarEntityList.endUpdate();
		}

		/// <summary>
		/// Only a VertexInstance or PointInstance is shown; null or any other instance type leaves
		/// the from-point list empty. setPlanarToPointEntity applies the same rule to the to-point.
		/// </summary>
		private void setPlanarFromPointEntity()
		{
			fromPointList.beginUpdate();
			fromPointList.removeAll();
			MatingInstance ins = mediator.getFromPointEntity();
			if(ins is VertexInstance || ins is PointInstance)
			{
				fromPointList.addItem(owner.getAdapterSelector().forceAdapter(ins));
			}
			fromPointList.endUpdate();
		}
		private void setPlanarToPointEntity()
		{
			toPointList.beginUpdate();
			toPointList.removeAll();
			MatingInstance ins = mediator.getToPointEntity();
			if(ins is VertexInstance || ins is PointInstance)
			{
				toPointList.addItem(owner.getAdapterSelector().forceAdapter(ins));
			}
			toPointList.endUpdate();
		}

		/// <summary>
		/// Instead of an adapter, the reference list shows a fixed text naming the kind of
		/// instance, testing edge first, then face, axis and plane. Null or any other type gets a
		/// single blank entry, so the list always holds exactly one item.
		/// </summary>
		private void setReferenceEntity()
		{
			referenceEntityList.beginUpdate();
			referenceEntityList.removeAll();
			MatingInstance ins = mediator.getReferenceInstance();
			if(ins is EdgeInstance)
			{
				referenceEntityList.addItem("edge selected");
			}
			else if(ins is FaceInstance)
			{
				referenceEntityList.addItem("face selected");
			}
			else if(ins is AxisInstance)
			{
				referenceEntityList.addItem("axis selected");
			}
			else if(ins is PlaneInstance)
			{
				referenceEntityList.addItem("plane selected");
			}
			else
				referenceEntityList.addItem(" ");
			// When the reference is the current interest area, its single item is selected so the
			// list appears active.
			if(mediator.getCurrentInterestArea() == MoveFaceMediator.SELECT_MOVE_REFERENCE)
			{
				referenceEntityList.setSelectedIndex(0);
			}
			referenceEntityList.endUpdate();	
		}

		/// <summary>
		/// Shows one control set and hides the other three: 1 is axis and offset, 2 planar, 3
		/// coordinate, 4 push/pull, and any other code falls back to axis and offset. The sets
		/// share positions inside the group box, so hiding the rest keeps them from drawing over
		/// each other.
		/// </summary>
		public virtual void setMoveTypeControls(int moveType)
		{
			switch(moveType)
			{
			case 1:
				setAxisAndOffsetControls(true);
				setPushPullControls(false);
				setPlanarTypeControls(false);
				setCoordinateControls(false);
				break;
			case 2:
				setPlanarTypeControls(true);
				setPushPullControls(false);
				setAxisAndOffsetControls(false);
				setCoordinateControls(false);
				break;
			case 3:
				setCoordinateControls(true);
				setPushPullControls(false);
				setAxisAndOffsetControls(false);
				setPlanarTypeControls(false);
				break;
			case 4:
				setPushPullControls(true);
				setAxisAndOffsetControls(false);
				setPlanarTypeControls(false);
				setCoordinateControls(false);
				break;
			default:
				setAxisAndOffsetControls(true);
				setPushPullControls(false);
				setPlanarTypeControls(false);
				setCoordinateControls(false);
				break;
			}
		}

		private void setPlanarTypeControls(bool flag)
		{
			planarEntityLabel.setVisible(flag);
			planarEntityList.setVisible(flag);
			fromPointLabel.setVisible(flag);
			fromPointList.setVisible(flag);
			toPointLabel.setVisible(flag);
			toPointList.setVisible(flag);
		}

		/// <summary>
		/// The offset edit is hidden along with its decorator as well as its label, since the
		/// decorator's visibility is set separately.
		/// </summary>
		private void setAxisAndOffsetControls(bool flag)
		{
			axisEntityLabel.setVisible(flag);
			axisEntityList.setVisible(flag);
			axisOffsetLabel.setVisible(flag);
			axisOffset.setVisible(flag);
			axisOffsetDecorator.setVisible(flag);
		}
		/// <summary>
		/// Besides the X, Y and Z edits and their decorators, the coordinate set also includes the
		/// reference entity label and list.
		/// </summary>
		private void setCoordinateControls(bool flag)
		{
			moveLabelX.setVisible(flag);
			moveEditX.setVisible(flag);
			moveDecoratorX.setVisible(flag);
			
			moveLabelY.setVisible(flag);
			moveEditY.setVisible(flag);
			moveDecoratorY.setVisible(flag);
			
			moveLabelZ.setVisible(flag);
			moveEditZ.setVisible(flag);
			moveDecoratorZ.setVisible(flag);
			
			referenceEntityLabel.setVisible(flag);
			referenceEntityList.setVisible(flag);
		}

		/// <summary>
		/// Push/pull uses only the depth edit, its label and its decorator.
		/// </summary>
		private void setPushPullControls(bool flag)
		{		
			depthLabel.setVisible(flag);
			depthEdit.setVisible(flag);
			depthDecorator.setVisible(flag);
		}

		/// <summary>
		/// Once the window handle exists, the helper rechecks the OK state. The helper was created
		/// in the constructor, so it is set by now.
		/// </summary>
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			helper.checkDialogOk();
		}

		/// <summary>
		/// Maps the focused control to the interest area the mediator should use for picks. Each
		/// test overrides the previous one, and at most one can match. A control with no mapping,
		/// such as the page itself, keeps the current interest area, which is then set again
		/// unchanged.
		/// </summary>
		public override void childGotFocus(Control child)
		{
			InterestArea ia = mediator.getCurrentInterestArea();
			if(child == faceList)
			{
				ia = MoveFaceMediator.SELECT_MOVE_FACES;
			}
			if(child == planarEntityList)
			{
				ia = MoveFaceMediator.SELECT_PLANAR_GEOM;
			}
			if(child == fromPointList)
			{
				ia = MoveFaceMediator.SELECT_PLANAR_FROM_POINT;
			}
			if(child == toPointList)
			{
				ia = MoveFaceMediator.SELECT_PLANAR_TO_POINT;
			}
			if(child == axisEntityList)
			{
				ia = MoveFaceMediator.SELECT_AXIS;
			}
			if(child == referenceEntityList)
			{
				ia = MoveFaceMediator.SELECT_MOVE_REFERENCE;
			}
			mediator.setCurrentInterestArea(ia);

		}

		/// <summary>
		/// Passing the page itself matches no list, so leaving the page re-applies the current
		/// interest area rather than changing it.
		/// </summary>
		public override void onLeave(Event @event)
		{
			base.onLeave(@event);
			childGotFocus(this);
		}

		public class MoveFacePageHelper : PageHelper
		{
			private MoveFacePage parent;

			/// <summary>
			/// An inactive mediator closes the dialog as if cancelled; otherwise the page is
			/// repopulated. populate already rechecks OK, so the check after it runs a second time.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				if(!parent.mediator.isActive())
				{
					processCancel(getDialog());
					return;
				}
				parent.populate();
				parent.helper.checkDialogOk();
			}

			/// <summary>
			/// Keeps the page so the helper can reach its private mediator, populate and helper.
			/// </summary>
			public MoveFacePageHelper(MoveFacePage parent, UserControl page,
				Mediator pageMediator):base(page,pageMediator)
				{
					this.parent = parent;
				}
		}
		/// <summary>
		/// Takes the shared mediator from the design context and wraps each distance edit in its
		/// decorator. The page helper is created last, with the page as both parent and user
		/// control. This must run before initResources and before any populate.
		/// </summary>
		private void initMediator()
		{
			mediator = owner.getContext().getMoveFaceMediator();
			moveDecoratorX = new MoveXDecorator(this, owner, moveEditX);
			moveDecoratorX.setControlID("moveDecoratorX");

			moveDecoratorY = new MoveYDecorator(this, owner, moveEditY);
			moveDecoratorY.setControlID("moveDecoratorY");
			
			moveDecoratorZ = new MoveZDecorator(this, owner, moveEditZ);
			moveDecoratorZ.setControlID("moveDecoratorZ");
			
			axisOffsetDecorator = new AxisOffsetEquationDecorator(this, owner, axisOffset);
			axisOffsetDecorator.setControlID("axisOffsetDecorator");
			
			depthDecorator = new DepthEquationDecorator(this, owner, depthEdit);
			depthDecorator.setControlID("depthDecorator");

			helper = new MoveFacePageHelper(this, this, mediator);
		}

		/// <summary>
		/// When the mediator has no name, it gets a default indexed name built from the localized
		/// move-face string. Each control is then linked to its caption label.
		/// </summary>
		private void initResources()
		{
			if(mediator.getName() == null)
			{
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("LopMoveFace")));
			}

			faceList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

			faceList.setCaptionLabel(selectFacesLabel);
			moveTypeCombo.setCaptionLabel(moveTypeLabel);
			moveEditX.setCaptionLabel(moveLabelX);
			moveEditY.setCaptionLabel(moveLabelY);
			moveEditZ.setCaptionLabel(moveLabelZ);
			
			referenceEntityList.setCaptionLabel(referenceEntityLabel);

			planarEntityList.setCaptionLabel(planarEntityLabel);
			fromPointList.setCaptionLabel(fromPointLabel);
			toPointList.setCaptionLabel(toPointLabel);
			axisEntityList.setCaptionLabel(axisEntityLabel);
			axisOffset.setCaptionLabel(axisOffsetLabel);
			depthEdit.setCaptionLabel(depthLabel);

			operationNameEdit.setCaptionLabel(operationLabel);
		}

		/// <summary>
		/// Pushes each edit of the name field into the mediator while holding the mediator's lock.
		/// insideChange is set around the call, so any populate it triggers returns early and does
		/// not reset the text being typed.
		/// </summary>
		private void onTextChangeForName(Object sender, Event @event)
		{
			lock(mediator)
			{
				insideChange = true;
				mediator.setName(operationNameEdit.getText());
				insideChange = false;
			}
		}

		/// <summary>
		/// Clear-all on the face list empties the mediator's selection; the list itself is rebuilt
		/// from the mediator on the next populate.
		/// </summary>
		private void onClearAllMoveFaces(Object sender, Event @event)
		{
			mediator.removeAll();
		}

		/// <summary>
		/// The mediator is given the sources of every face not selected in the list, which leaves
		/// out the selected faces being removed.
		/// </summary>
		private void onRemoveMoveFaces(Object sender, Event @event)
		{
			mediator.selectAll(AdapterSelector.getAllSources(faceList.getUnselectedItems()));
		}

		/// <summary>
		/// The sender must be a FlatCheckBox. Checked makes the reference the pick target, and
		/// unchecked returns picks to the faces.
		/// </summary>
		private void onSelectReferenceCheck(Object sender, Event @event)
		{
			bool state = ((com.renvonix.ui.FlatCheckBox)sender).getChecked();
			if(state)
			{
				mediator.setCurrentInterestArea(MoveFaceMediator.SELECT_MOVE_REFERENCE);
			}
			else
			{
				mediator.setCurrentInterestArea(MoveFaceMediator.SELECT_MOVE_FACES);
			}
		}

		/// <summary>
		/// Writes the name only when the page is not itself the source of the change.
		/// </summary>
		private void setOperationNameEdit(string name)
		{
			if(!insideChange)
			{
				operationNameEdit.setText(name);
			}
		}

		/// <summary>
		/// Links moveEditX to the mediator's X move parameter; the Y and Z decorators below do the
		/// same for their axes.
		/// </summary>
		public class MoveXDecorator : EquationDecorator
		{
			private MoveFacePage parent;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return parent.mediator.getMoveX();
			}

			public override void setParameterValue(Object value)
			{
				parent.mediator.setMoveX(value);
			}

			public MoveXDecorator(MoveFacePage parent,
				IEngineeringWorkspaceEditor editor,MeasurementEdit edit)
				:base(editor,edit)
			{
				this.parent = parent;
			}
		}
		/// <summary>
		/// Turns the combo index into a move-type code: index 0 gives 4 (push/pull), indices 1 to 3
		/// give the same number, and any other index gives 3. For example, selecting index 0 while
		/// the mediator holds 1 stores 4, resets the move options, and repopulates so the push/pull
		/// controls show.
		/// </summary>
		private void OnMoveTypeChanged(Object source, Event e)
		{

			int moveType = 0;
			switch(moveTypeCombo.getSelectedIndex())
			{
			case 0:
				moveType = 4;
				break;
			case 1:
				moveType = 1;
				break;
			case 2:
				moveType = 2;
				break;
			case 3:
				moveType = 3;
				break;
			default:
				moveType = 3;
				break;
			}
			// Nothing happens when the code is unchanged, which covers the setSelectedIndex calls
			// populate makes to match the mediator.
			if(moveType != mediator.getMoveType())
			{
				mediator.setMoveType(moveType);
				// insideChange is raised only around resetMoveOption. A refresh triggered by the
				// reset is skipped, and the explicit populate afterward runs once with the new
				// state.
				insideChange = true;
				mediator.resetMoveOption();
				insideChange = false;
				populate();
			}
		}

		public class MoveYDecorator : EquationDecorator
		{
			private MoveFacePage parent;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return parent.mediator.getMoveY();
			}

			public override void setParameterValue(Object value)
			{
				parent.mediator.setMoveY(value);
			}

			public MoveYDecorator(MoveFacePage parent,
				IEngineeringWorkspaceEditor editor,MeasurementEdit edit)
				:base(editor,edit)
			{
				this.parent = parent;
			}
		}

		public class MoveZDecorator : EquationDecorator
		{
			private MoveFacePage parent;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return parent.mediator.getMoveZ();
			}

			public override void setParameterValue(Object value)
			{
				parent.mediator.setMoveZ(value);
			}

			public MoveZDecorator(MoveFacePage parent,
				IEngineeringWorkspaceEditor editor,MeasurementEdit edit)
				:base(editor,edit)
			{
				this.parent = parent;
			}
		}

		/// <summary>
		/// Links axisOffset to the mediator's offset parameter.
		/// </summary>
		public class AxisOffsetEquationDecorator : EquationDecorator
		{
			private MoveFacePage parent;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return parent.mediator.getOffset();
			}

			public override void setParameterValue(Object value)
			{
				parent.mediator.setOffset(value);
			}

			public AxisOffsetEquationDecorator(MoveFacePage parent,
				IEngineeringWorkspaceEditor editor,MeasurementEdit edit)
				:base(editor,edit)
			{
				this.parent = parent;
			}
		}

		/// <summary>
		/// Links depthEdit to the same offset parameter that AxisOffsetEquationDecorator uses, so
		/// the push/pull depth and the axis offset read and write one mediator value.
		/// </summary>
		public class DepthEquationDecorator : EquationDecorator
		{
			private MoveFacePage parent;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return parent.mediator.getOffset();
			}

			public override void setParameterValue(Object value)
			{
				parent.mediator.setOffset(value);
			}

			public DepthEquationDecorator(MoveFacePage parent,
				IEngineeringWorkspaceEditor editor,MeasurementEdit edit)
				:base(editor,edit)
			{
				this.parent = parent;
			}
		}

		/// <summary>
		/// Lays out the page: the face list on the left, the move-type combo and group box on the
		/// right, and the operation name along the bottom. Controls inside groupBoxMove are placed
		/// relative to the box. Several sets share a spot: the X label, the axis label and the
		/// depth label all sit at 10,50, which is why setMoveTypeControls shows only one set.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point( 350, 210));
			this.setText(LString.getLocalizedString("Move_Face"));

			// selectFacesLabel
			this.selectFacesLabel.setControlID("selectFacesLabel");
			this.selectFacesLabel.setLocation(new Point(8, 2));
			this.selectFacesLabel.setSize(new Point(144, 16));
			this.selectFacesLabel.setTabIndex(0);
			this.selectFacesLabel.setTabStop(false);
			this.selectFacesLabel.setText(LString.getLocalizedString("RENVONIX_SELECT_FACES"));
			this.selectFacesLabel.setTextAlign(17);

			// faceList
			this.faceList.setControlID("faceList");
			this.faceList.setLocation(new Point(8, 20));
			this.faceList.setSize(new Point(144, 160));
			this.faceList.setTabIndex(1);
			this.faceList.setText("");
			this.faceList.setSelectionMode(3);
			this.faceList.setUseTabStops(true);
			// The list's remove and clear-all events go to handlers that change the mediator.
			this.faceList.addOnRemoveItems(new EventHandler(this, "onRemoveMoveFaces"));
			this.faceList.addOnClearAllItems(new EventHandler(this, "onClearAllMoveFaces"));

			// groupBoxMove
			this.groupBoxMove.setControlID("groupBoxMove");
			this.groupBoxMove.setLocation(new Point(170, 5));
			this.groupBoxMove.setSize(new Point(170, 170));
			this.groupBoxMove.setTabIndex(3);
			this.groupBoxMove.setTabStop(false);
			// The box spans the area under the move-type label and combo, so sending it to the
			// back keeps those page-level controls drawn above it.
			this.groupBoxMove.sendToBack();

			// moveTypeLabel
			this.moveTypeLabel.setControlID("moveTypeLabel");
			this.moveTypeLabel.setLocation(new Point(180, 2));
			this.moveTypeLabel.setSize(new Point(75, 17));
			this.moveTypeLabel.setTabIndex(4);
			this.moveTypeLabel.setText(LString.getLocalizedString("RENVONIX_MOVE_TYPE"));
			this.moveTypeLabel.setTextAlign(17);

			// moveTypeCombo
			this.moveTypeCombo.setControlID("moveTypeCombo");
			this.moveTypeCombo.setLocation(new Point(180, 20));
			this.moveTypeCombo.setSize(new Point(140, 20));
			this.moveTypeCombo.setTabIndex(5);
			this.moveTypeCombo.setText("");
			this.moveTypeCombo.setStyle(2);
			// Item order fixes the index mapping used by populate and OnMoveTypeChanged:
			// push/pull, axis and offset, planar, then coordinate.
			this.moveTypeCombo.setItems(new System.Object[] { LString.getLocalizedString("DLG_MOVE_FACE_PLANAR_FACE"), LString.getLocalizedString("RENVONIX_AXIS_AND_OFFSET"), LString.getLocalizedString("RENVONIX_PLANAR"), LString.getLocalizedString("RENVONIX_COORDINATE")		});
			// The default index is set before the handler is attached, so construction does not
			// fire OnMoveTypeChanged.
			this.moveTypeCombo.setSelectedIndex(0);
			this.moveTypeCombo.addOnSelectedIndexChanged(new EventHandler(this, "OnMoveTypeChanged"));

			// moveLabelX
			this.moveLabelX.setControlID("moveLabelX");
			this.moveLabelX.setLocation(new Point(10, 50));
			this.moveLabelX.setSize(new Point(19, 20));
			this.moveLabelX.setTabIndex(6);
			this.moveLabelX.setTabStop(false);
			this.moveLabelX.setText(LString.getLocalizedString("VALREVO"));
			this.moveLabelX.setTextAlign(17);

			this.moveEditX.setControlID("moveEditX");
			this.moveEditX.setLocation(new Point(30, 50));
			this.moveEditX.setSize(new Point(120, 20));
			this.moveEditX.setTabIndex(7);
			this.moveEditX.setText("");

			// moveLabelY
			this.moveLabelY.setControlID("moveLabelY");
			this.moveLabelY.setLocation(new Point(10, 75));
			this.moveLabelY.setSize(new Point(19, 20));
			this.moveLabelY.setTabIndex(8);
			this.moveLabelY.setTabStop(false);
			this.moveLabelY.setText(LString.getLocalizedString("RENVONIX_Y"));
			this.moveLabelY.setTextAlign(17);

			this.moveEditY.setControlID("moveEditY");
			this.moveEditY.setLocation(new Point(30, 75));
			this.moveEditY.setSize(new Point(120, 20));
			this.moveEditY.setTabIndex(9);
			this.moveEditY.setText("");
		
			// moveLabelZ
			this.moveLabelZ.setControlID("moveLabelZ");
			this.moveLabelZ.setLocation(new Point(10, 100));
			this.moveLabelZ.setSize(new Point(19, 20));
			this.moveLabelZ.setTabIndex(10);
			this.moveLabelZ.setTabStop(false);
			this.moveLabelZ.setText(LString.getLocalizedString("RENVONIX_Z"));
			this.moveLabelZ.setTextAlign(17);

			this.moveEditZ.setControlID("moveEditZ");
			this.moveEditZ.setLocation(new Point(30, 100));
			this.moveEditZ.setSize(new Point(120, 20));
			this.moveEditZ.setTabIndex(11);
			this.moveEditZ.setText("");

			// referenceEntityLabel
			this.referenceEntityLabel.setControlID("referenceEntityLabel");
			this.referenceEntityLabel.setLocation(new Point(10, 130));
			this.referenceEntityLabel.setSize(new Point(150, 20));
			this.referenceEntityLabel.setTabIndex(12);
			this.referenceEntityLabel.setTabStop(false);
			this.referenceEntityLabel.setText(LString.getLocalizedString("DLG_MOVE_FACE_DIRECTION"));
			this.referenceEntityLabel.setTextAlign(17);

			// referenceEntityList
			this.referenceEntityList.setControlID("referenceEntityList");
			this.referenceEntityList.setLocation(new Point(10, 150));
			this.referenceEntityList.setSize(new Point(130, 19));
			this.referenceEntityList.setTabIndex(13);
			this.referenceEntityList.setText("");
			this.referenceEntityList.setUseTabStops(true);

			// planarEntityLabel
			this.planarEntityLabel.setControlID("planarEntityLabel");
			this.planarEntityLabel.setLocation(new Point(10, 40));
			this.planarEntityLabel.setSize(new Point(75, 16));
			this.planarEntityLabel.setTabIndex(14);
			// The planar controls start hidden; setMoveTypeControls decides their visibility once
			// populate runs.
			this.planarEntityLabel.setVisible(false);
			this.planarEntityLabel.setText(LString.getLocalizedString("RENVONIX_PLANEFACE"));
			this.planarEntityLabel.setTextAlign(17);

			// planarEntityList
			this.planarEntityList.setControlID("planarEntityList");
			this.planarEntityList.setLocation(new Point(10, 56));
			this.planarEntityList.setSize(new Point(130, 19));
			this.planarEntityList.setTabIndex(15);
			this.planarEntityList.setText("");
			this.planarEntityLabel.setVisible(false);
			this.planarEntityList.setUseTabStops(true);

			// fromPointLabel
			this.fromPointLabel.setControlID("fromPointLabel");
			this.fromPointLabel.setLocation(new Point(10, 81));
			this.fromPointLabel.setSize(new Point(130, 16));
			this.fromPointLabel.setTabIndex(16);
			this.fromPointLabel.setVisible(false);
			this.fromPointLabel.setText(LString.getLocalizedString("RENVONIX_FROM_POINTVERT"));
			this.fromPointLabel.setTextAlign(17);

			// fromPointList
			this.fromPointList.setControlID("fromPointList");
			this.fromPointList.setLocation(new Point(10, 97));
			this.fromPointList.setSize(new Point(130, 19));
			this.fromPointList.setTabIndex(17);
			this.fromPointList.setVisible(false);
			this.fromPointList.setText("");
			this.fromPointList.setUseTabStops(true);

			// toPointLabel
			this.toPointLabel.setControlID("toPointLabel");
			this.toPointLabel.setLocation(new Point(10, 123));
			this.toPointLabel.setSize(new Point(100, 16));
			this.toPointLabel.setTabIndex(18);
			this.toPointLabel.setVisible(false);
			this.toPointLabel.setText(LString.getLocalizedString("RENVONIX_TO_POINTVERT"));
			this.toPointLabel.setTextAlign(17);

			// toPointList
			this.toPointList.setControlID("toPointList");
			this.toPointList.setLocation(new Point(10, 139));
			this.toPointList.setSize(new Point(130, 19));
			this.toPointList.setTabIndex(19);
			this.toPointList.setVisible(false);
			this.toPointList.setText("");
			this.toPointList.setUseTabStops(true);

			// axisEntityLabel
			this.axisEntityLabel.setControlID("axisEntityLabel");
			this.axisEntityLabel.setLocation(new Point(10, 50));
			this.axisEntityLabel.setSize(new Point(75, 16));
			this.axisEntityLabel.setTabIndex(20);
			this.axisEntityLabel.setText(LString.getLocalizedString("RENVONIX_AXISEDGE"));
			this.axisEntityLabel.setTextAlign(17);

			// axisEntityList
			this.axisEntityList.setControlID("axisEntityList");
			this.axisEntityList.setLocation(new Point(10, 66));
			this.axisEntityList.setSize(new Point(130, 19));
			this.axisEntityList.setTabIndex(21);
			this.axisEntityList.setText("");
			this.axisEntityList.setUseTabStops(true);

			// axisOffsetLabel
			this.axisOffsetLabel.setControlID("axisOffsetLabel");
			this.axisOffsetLabel.setLocation(new Point(10, 95));
			this.axisOffsetLabel.setSize(new Point(75, 16));
			this.axisOffsetLabel.setTabIndex(22);
			this.axisOffsetLabel.setText(LString.getLocalizedString("RENVONIX_OFFSET"));
			this.axisOffsetLabel.setTextAlign(17);

			this.axisOffset.setControlID("axisOffset");
			this.axisOffset.setLocation(new Point(10, 111));
			this.axisOffset.setSize(new Point(120, 20));
			this.axisOffset.setTabIndex(23);
			this.axisOffset.setText("");

			// depthLabel
			this.depthLabel.setControlID("depthLabel");
			this.depthLabel.setLocation(new Point(10, 50));
			this.depthLabel.setSize(new Point(75, 16));
			this.depthLabel.setTabIndex(26);
			this.depthLabel.setText(LString.getLocalizedString("DLG_ExtrudeSketchPage_524"));
			this.depthLabel.setTextAlign(17);

			this.depthEdit.setControlID("depthEdit");
			this.depthEdit.setLocation(new Point(10, 66));
			this.depthEdit.setSize(new Point(120, 20));
			this.depthEdit.setTabIndex(27);
			this.depthEdit.setText("");

			// operationLabel
			this.operationLabel.setControlID("operationLabel");
			this.operationLabel.setLocation(new Point(8, 190));
			this.operationLabel.setSize(new Point(40, 20));
			this.operationLabel.setTabIndex(24);
			this.operationLabel.setTabStop(false);
			this.operationLabel.setText(LString.getLocalizedString("RENVONIX_LABEL"));
			this.operationLabel.setTextAlign(17);

			// operationNameEdit
			this.operationNameEdit.setControlID("operationNameEdit");
			this.operationNameEdit.setLocation(new Point(50, 190));
			this.operationNameEdit.setSize(new Point(290, 20));
			this.operationNameEdit.setTabIndex(25);
			this.operationNameEdit.setText("");
			// Every text change updates the mediator's name through onTextChangeForName.
			this.operationNameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));

			// Only the shared controls sit directly on the page; every type-specific control is a
			// child of groupBoxMove.
			this.setNewControls(new Control[] {
				operationLabel, operationNameEdit, selectFacesLabel, faceList, moveTypeLabel, moveTypeCombo, groupBoxMove
			});

			this.groupBoxMove.setNewControls(new Control[] {
				moveLabelZ, moveLabelY, moveLabelX, moveEditZ, moveEditY, moveEditX, referenceEntityLabel, referenceEntityList, planarEntityList, planarEntityLabel, fromPointLabel, fromPointList, toPointLabel, toPointList, axisEntityList, axisEntityLabel, axisOffsetLabel, axisOffset, depthLabel, depthEdit
			});

		}
	}
}
