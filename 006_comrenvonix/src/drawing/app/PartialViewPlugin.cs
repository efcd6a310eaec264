/*
 * Lets the user pick a block primitive in the active drawing view and turns the primitives
 * attached to it into a partial view. The constructor builds a selection predicate. postInitialize
 * registers it with the listener's context and terminate removes it, so only block primitives with
 * a closed figure, or with a figure matching part of a closed outline of the view, can be
 * selected. A click first runs the base selection. If anything is then selected, commit asks the
 * drawing session to create the partial view while a wait cursor and a one-step progress display
 * are shown. The listener's default tool is then activated.
 */
using System;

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
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.constraint;
using com.ms.win32;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.executive;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Responsible for enabling the creation of new partial views for the engineering drawing.
	/// </summary>
	public sealed class PartialViewPlugin : SelectionPlugin
	{
		/// <summary>
		/// Interest area set while the tool waits for a pick; initHints pairs it with its localized
		/// hint text.
		/// </summary>
		public static readonly InterestArea PICK_VIEW_DEFINITON_FIGURE = new InterestArea("Pick VDF figure", "boundary__hs");
		/// <summary>
		/// Held in a field so the same instance added in postInitialize is the one removed in
		/// terminate.
		/// </summary>
		private UnaryPredicate selectionFilter;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PartialViewPlugin() : this(null)
		{
			//CONSTRUCTOR			
		}

		/// <summary>
		/// Specialized constructor.
		/// </summary>
		public PartialViewPlugin(IBusyBodyContextObject busyBodyContext) : base()
		{
			//CONSTRUCTOR
			selectionFilter = new AnonymousUnaryPredicate(this);
			// The default constructor passes null here.
			setBusyBodyContext(busyBodyContext);
			// Both drag modes are switched off, leaving selection to clicks.
			enableDragging(false);
			enableLassoDragging(false);
		}

		/// <summary>
		/// Returns true without resetting anything; the plugin keeps no pick state of its own
		/// beyond the context's selection.
		/// </summary>
		public override bool reInitialize()
		{
			return true;
		}

		[JavaFlags(4)]
		public override void click(int currentX, int currentY)
		{
			// The base click runs first, and canCommit then reads the selection as it stands after
			// it.
			base.click(currentX, currentY);
			if (canCommit())
			{
				commit();
				// After a commit, control returns to the listener's default plugin, so each
				// partial view takes one pick.
				getListener().activateDefault();
			}
		}

		[JavaFlags(4)]
		public bool canCommit()
		{
			// A null selection and an empty one both mean there is nothing to commit.
			Sequence selected = getContext().getSelectedPrimitives();
			return selected != null && !selected.isEmpty();
		}
		
		[JavaFlags(4)]
		public void commit()
		{
			Sequence selected = getContext().getSelectedPrimitives();
			// Checked again here, so a direct call with no selection does nothing.
			if (canCommit())
			{
				IDrawingView parent = getDraftingContext().getActiveView();
				// Only the first selected primitive is used, and the cast throws if it is not a
				// block primitive; the selection filter admits only block primitives.
				IBlockPrimitive blockPrimitive = (IBlockPrimitive)selected.front();
				// The primitives attached to that block in the active view's block definition
				// become the content of the partial view.
				Sequence partialVPrimitives = parent.getBlockDefinition().getAttachedPrimitives(blockPrimitive, 0);
				
				IDrawingSession session = getDrawingContext().getSession();
				StandardBrowser browser = getDraftingListener().getEditor().getStandardBrowser();

				// Saved so the cursor can be restored after the wait cursor.
				Cursor oldCursor = browser.getCursor();
				browser.setCursor(Cursor.WAIT);
				
				// Progress update
				IBusyBodyContextObject bbco = browser.getBusyBodyContextObject();
				// Progress has one step, which is consumed once the view has been created.
				BusyBodyManager.start(bbco, 1);
                BusyBodyManager.setProgressText(bbco, LString.getLocalizedString("LOADING_BODIES")); //loading bodies...

				// The creation call sits between the start and stop of a changing session on the
				// drawing session.
				session.startChangingSession();
				session.createPartialView(parent, partialVPrimitives);
				session.stopChangingSession();
				
				BusyBodyManager.consume(bbco);
				BusyBodyManager.stop(bbco);

				browser.setCursor(oldCursor);			
			}
		}

		[JavaFlags(4)]
		public DraftingContext getDraftingContext()
		{
			// The cast throws if the plugin's context is not a DraftingContext.
			return (DraftingContext)getContext();
		}

		[JavaFlags(4)]
		public DrawingContext getDrawingContext()
		{
			// This context comes from the drafting listener's scene builder, not from the
			// selection context that getContext returns.
			return (DrawingContext)getDraftingListener().getSceneBuilder().getContext();
		}

		[JavaFlags(4)]
		public DraftingListener getDraftingListener()
		{
			return (DraftingListener)getListener();
		}

		[JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			// The interest area is set before its hint is registered, so updateHint below shows
			// this text.
			setCurrentInterestArea( PICK_VIEW_DEFINITON_FIGURE );
            BlockListener listener = getListener();
            listener.addHintString(PICK_VIEW_DEFINITON_FIGURE, LString.getLocalizedString("DLG_DetailViewPlugin_793"));
            listener.updateHint(getCurrentInterestArea());
		}

		[JavaFlags(4)]
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_PartialViewPlugin");
		}

		[JavaFlags(4)]
		public override void postInitialize()
		{
			base.postInitialize();
            // Added after base initialization, when the listener and its context exist; terminate
            // removes it before base teardown.
            getListener().getContext().addSelectionFilterCallback(selectionFilter);
		}

		[JavaFlags(4)]
		public override void terminate()
		{
            getListener().getContext().removeSelectionFilterCallback(selectionFilter);
			base.terminate();
		}

		[InnerAttribute]
		[JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		public class AnonymousUnaryPredicate : UnaryPredicate
		{
			private PartialViewPlugin outer;

			public virtual bool execute(object rolloverObject)
			{
				IDrawingView element = outer.getDraftingContext().getActiveView();
				// Rejects the object when there is no active view (a null view fails the is test),
				// when that view is a detail view, or when the object is not a block primitive.
				if (!(element is IDrawingView) || element is IDetailView || rolloverObject == null || !(rolloverObject is IBlockPrimitive))
				{
					return false;
				}

				FigureUV rolloverFigure = ((IBlockPrimitive)rolloverObject).getFigure();
				// A closed figure is accepted at once.
				if (rolloverFigure.isClosed())
				{
					return true;
				}

				// An open figure is accepted only when the view figure is composite and one of its
				// closed composite subfigures contains an equivalent figure, such as an open
				// segment that belongs to a closed outline of the view.
				FigureUV viewFigure = element.getBlockDefinition().getFigure();
				if (viewFigure is CompositeFigureUV)
				{
					Sequence closedFigures = ((CompositeFigureUV)viewFigure).getClosedFigures();
					ForwardIterator it = closedFigures.start();
					while (it.hasMoreElements())
					{
						FigureUV closedFigure = (FigureUV)it.nextElement();
						if (closedFigure is CompositeFigureUV && ((CompositeFigureUV)closedFigure).containsEquivalent(rolloverFigure, false))
						{
							return true;
						}
					}
					return false;
				}
				// Reached when the view figure is not composite; the same closedness test already
				// failed above.
				return rolloverFigure.isClosed();
			}

			/// <summary>
			/// Keeps the enclosing plugin so execute can reach its active view.
			/// </summary>
			public AnonymousUnaryPredicate(PartialViewPlugin paramThis)
			{
				//CONSTRUCTOR
				outer = paramThis;
				if (paramThis == null)
				{
					ObjectImpl.getClass(paramThis);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
