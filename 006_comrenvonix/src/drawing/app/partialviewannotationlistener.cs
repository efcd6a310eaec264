/*
 * A drafting listener mode in which the user edits a partial view's defining figure through the
 * context's PartialViewAnnotationMediator. onActivate takes the mediator, builds an observer on
 * it, activates it, and arms a one-shot flag. When notified, the observer either returns to the
 * default mode, if the mediator is no longer active, or calls updateFigure. On its first run after
 * activation, updateFigure adds the mediator's figure to the session as a primitive. Drags and
 * updates send the union of all display primitive figures back to the mediator. onDeactivate
 * removes the observer, cancels the mediator and clears the display primitives.
 */
using System.ComponentModel;

using java.lang;
using java.util;

using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.constraint;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.ms.win32;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.executive;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	public class PartialViewAnnotationListener : com.renvonix.drawing.app.DraftingListener
	{
		/// <summary>
		/// Set in onActivate; onDeactivate, stopDragging and update read it and so depend on an
		/// activation having happened first.
		/// </summary>
		private PartialViewAnnotationMediator mediator;

		private MediatorObserver mediatorObserver;
		/// <summary>
		/// One-shot flag: true until updateFigure has added the mediator's figure once for this
		/// activation.
		/// </summary>
		private bool initialize;

		public PartialViewAnnotationListener(DrawingBrowser editor, com.renvonix.drawing.client.DraftingContext context) : base(editor, context, false)
		{
			//CONSTRUCTOR
			initialize = true;
		}

		public override bool isPluginAvailable(java.lang.Class pluginClass)
		{
			bool bretVal = false;
			// Only DefaultPlugin, QuickDimensionPlugin, OrdinateDimensionPlugin and classes whose
			// direct superclass is Constraints2DPlugin are allowed; a class two levels below
			// Constraints2DPlugin is refused, since only the immediate superclass is compared.
			if ((pluginClass != Class.FromType(typeof(com.renvonix.engineering.app.DefaultPlugin))) && ((pluginClass.getSuperclass() != Class.FromType(typeof(com.renvonix.engineering.app.Constraints2DPlugin)))) && ((pluginClass != Class.FromType(typeof(QuickDimensionPlugin)))) && ((pluginClass != Class.FromType(typeof(OrdinateDimensionPlugin)))))
			{
				bretVal = false;
			}
			else
			{
				bretVal = true;
			}
			return bretVal;
		}

		public virtual void switchToViewOrSheet(IDraftingComponent viewOrSheet)
		{
			IDraftingSession session = ((com.renvonix.drawing.client.DraftingContext)getContext()).getDraftingSession();
			setSession(session, false, false);
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate(false);
			mediator = ((DrawingBrowser)getEditor()).getContext().getPartialViewAnnotationMediator();
			// The mediator is handed to the observer's base; onDeactivate deletes this observer
			// from the mediator.
			mediatorObserver = new AnonymousMediatorObserver(this, mediator);
			mediator.activate();
			// Re-armed so the next observer notification adds the figure again.
			initialize = true;
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			base.onDeactivate();
			mediator.deleteObserver(mediatorObserver);
			mediator.cancel();
			// Every display primitive is removed from the session before the final redraw.
			getSession().removePrimitives(getSession().getDefinition().getDisplayPrimitives(), true, true);
			updateAll();
		}

		[JavaFlags(4)]
		public override void stopDragging(int currentX, int currentY)
		{
			PartialViewAnnotationListener this1 = this;
			((IDrawingSession)mediator.getEngineeringSession()).modifyViewDefiningFigure();
			mediator.setFigure(this1.getAllFiguresInSession());
			base.stopDragging(currentX, currentY);
		}

		public override void update(object @event)
		{
			PartialViewAnnotationListener this1 = this;
			// The mediator receives the current combined figure before the base update redraws.
			mediator.setFigure(this1.getAllFiguresInSession());
			base.update(true, @event, false, false);
		}

		public override void updateAll()
		{
			updateAll(true, null, false, false);
		}

		private CompositeFigureUV getAllFiguresInSession()
		{
			// Combines the figure of every display primitive into one composite; it is empty when
			// there are none, and the cast throws if a display primitive is not a block primitive.
			CompositeFigureUV fig = new CompositeFigureUV();
			ForwardIterator iter = getSession().getDefinition().getDisplayPrimitives().start();
			while (iter.hasMoreElements())
			{
				fig.addFigure(((IBlockPrimitive)iter.nextElement()).getFigure());
			}
			return fig;
		}

		private void updateFigure()
		{
			if (initialize)
			{
				initialize = false;
				// The cast assumes the mediator holds a composite figure.
				CompositeFigureUV figure = (CompositeFigureUV)mediator.getFigure();
				IReferencePointUV tempVar = getSession().newReferencePoint(figure.getCentroid());
				EntityHeaderProperties tempVar2 = new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null);
				// The figure is added as a session primitive on the context's current entity
				// layer.
				getSession().newPrimitive(figure, true, false, true, tempVar2);
				mediator.setFigure(figure);
			}
			updateAll(true, null, false, false);
			getActiveCanvas().invalidate();
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public class AnonymousMediatorObserver : MediatorObserver
		{
			private PartialViewAnnotationListener partialViewAnnotationListener;

			public override void updateMediatorObserver(Mediator source, object argument)
			{
				// An inactive mediator means the annotation has ended, so the listener switches
				// back to its default mode.
				if (!partialViewAnnotationListener.mediator.isActive())
				{
					partialViewAnnotationListener.activateDefault();
				}
				else
				{
					partialViewAnnotationListener.updateFigure();
					partialViewAnnotationListener.invalidateAllCanvases();
				}
			}
			public AnonymousMediatorObserver(PartialViewAnnotationListener paramThis, Mediator dumm) : base(dumm)
			{
                //CONSTRUCTOR
                partialViewAnnotationListener = paramThis;
                if (paramThis == null)
                {
                    ObjectImpl.getClass(paramThis);
                }
            }

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
