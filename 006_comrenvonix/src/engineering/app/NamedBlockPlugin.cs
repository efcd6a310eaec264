/*
 * Canvas-side tool for defining a custom symbol. It works on the NamedBlockMediator from the
 * BlockListener and activates it in initialize. Its behavior depends on the mediator's interest
 * area. In SET_ANCHOR_POINT a click sets the anchor from the listener's reference point; otherwise
 * selection clicks fall through to SelectionPlugin with multi-select on. NamedBlockObserver keeps
 * the hint in step with the interest area and restores the default plugin once the mediator is
 * inactive. terminate removes the observer and cancels the mediator.
 */
using System.ComponentModel;
using java.util;
using com.renvonix.constraint;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;


namespace com.renvonix.engineering.app {
	public sealed class NamedBlockPlugin : SelectionPlugin {
		
		private NamedBlockMediator mediator;
		
		private com.renvonix.utils.MediatorObserver helper;
		
		public override bool getMultiSelect() {
			return true;
		}
		
		public override void  click(int currentX, int currentY) {
			// In anchor mode the click is taken as the anchor position and is not passed on as a
			// selection click.
			if (this.mediator.getCurrentInterestArea() == NamedBlockMediator.SET_ANCHOR_POINT) {
				this.mediator.setAnchor(this.getListener().getReferencePoint(currentX, 
						currentY, true, false).getPoint());
			}
			else {
				base.click(currentX, currentY);
			}
		}
		
		public override void  initialize(BlockListener listener) {
			base.initialize(listener, "ACTION_NamedBlockPlugin");
			this.initMediator();
		}
		
		public override void  initHints() {
			BlockListener listener = this.getListener();
			listener.addHintString(BlockDefinitionMediator.SELECT_PRIMITIVE, com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_NamedBlockPlugin_1094"));
			listener.addHintString(NamedBlockMediator.SET_ANCHOR_POINT, 
					com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_NamedBlockPlugin_1095"));
			this.getListener().updateHint(BlockDefinitionMediator.SELECT_PRIMITIVE);
		}
		
		public override void  terminate() {
			// The observer is removed before cancel, so cancelling does not reach this plugin's
			// observer.
			this.mediator.deleteObserver(this.helper);
			this.mediator.cancel();
			base.terminate();
		}
		
		public override void  updateMoveLocation(int currentX, int currentY) {
			base.updateMoveLocation(currentX, currentY);
			// Any interest area other than SELECT_PRIMITIVE shows the anchor-point hint.
			this.getListener().updateHint(this.mediator.getCurrentInterestArea()  != BlockDefinitionMediator.SELECT_PRIMITIVE? 
					NamedBlockMediator.SET_ANCHOR_POINT : BlockDefinitionMediator.SELECT_PRIMITIVE);
			// Pick-start mode is on only while the context has no selected primitives.
			if (this.getListener().getContext().getSelectedPrimitives().size() > 
					0) {
				this.setPickStartMode(false);
			}
			else {
				this.setPickStartMode(true);
			}
		}
		
		private void  initMediator() {
			this.mediator = this.getListener().getNamedBlockMediator();
			this.mediator.activate();
			this.helper = new NamedBlockObserver(this, this.mediator);
		}
		
		public class NamedBlockObserver : com.renvonix.utils.MediatorObserver {
			[
			EditorBrowsable(EditorBrowsableState.Never)]
			private NamedBlockPlugin plugin;

			public override void  updateMediatorObserver(
					com.renvonix.utils.Mediator mediator, object argument) {
				// An inactive mediator hands control back to the default plugin. The hint update
				// below still runs for the current interest area.
				if (!mediator.isActive()) {
					this.plugin.getListener().setDefaultPlugin();
				}
				if (mediator.getCurrentInterestArea() == NamedBlockMediator.SET_ANCHOR_POINT) {
					this.plugin.getListener().updateHint(NamedBlockMediator.SET_ANCHOR_POINT);
				}
				else if (mediator.getCurrentInterestArea() == BlockDefinitionMediator.SELECT_PRIMITIVE) {
					this.plugin.getListener().updateHint(BlockDefinitionMediator.SELECT_PRIMITIVE);
				}
			}
			
			public NamedBlockObserver(NamedBlockPlugin outerInstance, 
					com.renvonix.utils.Mediator dummy) : base(dummy) {
				this.plugin = outerInstance;
			}
		}
	}
}
