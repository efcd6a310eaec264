/*
 * Drives interactive placement of a sketch text figure by turning mouse moves and clicks into
 * reference points and pushing their location into a shared SketchTextMediator. A preview symbol
 * is redrawn from the mediator's text figure. initialize fetches the mediator from the context and
 * may seed the location from the primitive being edited. It then activates the mediator and
 * creates an observer bound to it, which redraws on notification and falls back to the default
 * plugin once the mediator is inactive. terminate removes that observer and cancels the mediator
 * before the base teardown.
 */
using System;
using com.renvonix;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.executive.locale;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Plugin for Sketch text
	/// </summary>
	public class SketchTextPlugin : BlockPrimitivePlugin
	{
		/// <summary>
		/// Null until initialize; most methods here dereference it without a check, so they rely on
		/// initialize having run first.
		/// </summary>
		public SketchTextMediator sketchTextMediator = null;
		private MediatorObserver helper;
		private TextFigureDisplaySymbol textFigureDisplaySymbol =null;

		public override bool reInitialize()
		{
			base.reInitialize();
			// Outside editing mode the interaction restarts at picking the location point; in
			// editing mode the mediator's current area is left as it is.
			if(sketchTextMediator!=null && !sketchTextMediator.isInEditingMode())
				setCurrentInterestArea(SketchTextMediator.PICK_LOCATION_POINT);
			getListener().updateHint(getCurrentInterestArea());
			return true;
		}
		public override void previewSelectedPoint(PointUV selectedPoint)
		{
			IReferencePointUV refPoint = getSession().newReferencePoint(selectedPoint);
			getListener().setRefRelativePoint(refPoint);
			sketchTextMediator.setTextLocationPoint(refPoint.getPoint());
		}
		public override String getDefaultCursorID()
		{
			if(getCurrentInterestArea()==PICK_RELATIVE_POINT)
			{
				return getRelativePointPickCursorID();
			}
			return "POINT_CURSOR";
		}
		public override void doubleClick(int currentX,int currentY)
		{			
			// The clicked point is recorded before committing, so the commit sees the final
			// location.
			processPoint(getReferencePoint(currentX,currentY),false);
			if(sketchTextMediator.isInEditingMode())
				sketchTextMediator.commit();
			else
				sketchTextMediator.commitPendingChanges();
		}
		public override void click(int currentX,int currentY)
		{
			// In editing mode single clicks are ignored, so only a double click moves the text.
			if(!sketchTextMediator.isInEditingMode())
				processPoint(getReferencePoint(currentX,currentY),false);
		}

		public override InterestArea getCurrentInterestArea()
		{
			// The interest area is read back from the mediator, which setCurrentInterestArea keeps
			// in step with the base plugin.
			return sketchTextMediator.getCurrentInterestArea();
		}
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener,"ACTION_NodePlugin");
			sketchTextMediator=getContext().getSketchTextMediator();
			if(sketchTextMediator!=null && !sketchTextMediator.isInEditingMode())
			{
				setCurrentInterestArea(SketchTextMediator.PICK_LOCATION_POINT);
				// When an existing primitive is edited, its stored location is previewed so the
				// text starts where it already is.
				if(sketchTextMediator.getEditingPrimitive() is IMultipleRefPointUser)
				{
					IMultipleRefPointUser user=(IMultipleRefPointUser)sketchTextMediator.getEditingPrimitive();
					PointUV point=user.getLocationPointHolder().getPoint();
					this.previewSelectedPoint(point);
				}
			}
			initMediator();
		}
		public override void terminate()
		{
			sketchTextMediator.deleteObserver(helper);
			sketchTextMediator.cancel();
			base.terminate();
		}
		public override void initHints()
		{
			base.initHints();
			BlockListener ls=getListener();
			ls.addHintString(SketchTextMediator.PICK_LOCATION_POINT,LString.getLocalizedString("DLG_NodePlugin_1096"));
			if(sketchTextMediator!=null && !sketchTextMediator.isInEditingMode())
				setCurrentInterestArea(SketchTextMediator.PICK_LOCATION_POINT);
		}
		public virtual void updateLocationPoint(IReferencePointUV refPoint)
		{
			sketchTextMediator.setTextLocationPoint(refPoint.getPoint());
		}
		public override void processPoint(IReferencePointUV refPoint,bool isFigureAtPoint)
		{
			getListener().setRefRelativePoint(refPoint);
			// Switching to RELATIVE_LOCATION_POINT stops updateMoveLocation from making the text
			// follow the cursor.
			setCurrentInterestArea(SketchTextMediator.RELATIVE_LOCATION_POINT);
			updateLocationPoint(refPoint);	
		}
		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			m_vpss_canSelectRelativePoint=true;
			base.setCurrentInterestArea(currentInterestArea);
			sketchTextMediator.setCurrentInterestArea(currentInterestArea);
		}

		public override void updateMoveLocation(int currentX,int currentY)
		{
			base.updateMoveLocation(currentX,currentY);
			// Before a point is picked, the text location tracks the cursor; after processPoint it
			// stays fixed.
			if(getCurrentInterestArea()!=SketchTextMediator.RELATIVE_LOCATION_POINT)
			{
				IReferencePointUV refPoint=getListener().getReferencePoint(currentX,currentY);
				updateLocationPoint(refPoint);
			}
			getListener().updateHint(getCurrentInterestArea());
		}
		public virtual void updatePreview()
		{
			if(sketchTextMediator!=null)
			{
				TextFigureUV textFigure=sketchTextMediator.getTextFigure();
				// The symbol is reused while the mediator returns an equal figure. When the figure
				// changes, the old frame adapter is removed from the canvas before a new symbol is
				// built.
				if(textFigureDisplaySymbol==null)
				{
					textFigureDisplaySymbol=new TextFigureDisplaySymbol(textFigure,new TextFigureFrameAdapter(getListener().getActiveCanvas(),textFigure,null));
				}
				else if(!textFigureDisplaySymbol.getFigure().Equals(textFigure))
				{
					TextFigureFrameAdapter adapter=textFigureDisplaySymbol.getFigureFrameAdapter();
					adapter.remove();
					textFigureDisplaySymbol=new TextFigureDisplaySymbol(textFigure,new TextFigureFrameAdapter(getListener().getActiveCanvas(),textFigure,null));
				}
				PointUV textPoint=sketchTextMediator.getTextLocationPoint();
				// The figure is placed by translating it to the mediator's location point.
				textFigureDisplaySymbol.getFigureFrameAdapter().setPlacementTransform(TransformUV.newTranslation(textPoint));
				getListener().updatePreview(getPreviewDisplaySymbols(textFigure,textFigureDisplaySymbol));
			}
		}
		private void initMediator()
		{
			sketchTextMediator.activate();
			// Kept so terminate can pass the same observer to deleteObserver.
			helper=new SketchTextObserver(this,sketchTextMediator);
			this.updatePreview();
		}

		public class SketchTextObserver : MediatorObserver
		{
			private SketchTextPlugin plugin;
			public override void updateMediatorObserver(Mediator target,Object argument)
			{
				// Once the mediator is inactive, the preview is cleared and control returns to the
				// default plugin without redrawing.
				if(!plugin.sketchTextMediator.isActive())
				{
					plugin.getListener().clearPreview();
					plugin.getListener().setDefaultPlugin();
					return;
				}
				plugin.updatePreview();
				plugin.getListener().updateHint(plugin.sketchTextMediator.getCurrentInterestArea());
			}
			public SketchTextObserver(SketchTextPlugin plugin,Mediator mediator) : base(mediator)
			{this.plugin=plugin;}
		}
	}
}
