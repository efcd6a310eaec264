/*
 * Defines drawing-browser menu commands that show or hide annotations on the first selected
 * element or on a whole drawing view: centers, cosmetic threads, hole annotations and external
 * thread callouts. It also has table-column insertion and a visibility test over a selection. The
 * commands keep the browser passed to their constructors and reach the context, session and active
 * sheet viewer through it. The per-entity commands build projected topology info from the first
 * selected element and ask its drawing view for an existing decorator or annotation. They cache
 * that lookup behind a checked flag and derive isAvailable and isRequired from whether the item
 * exists and is visible. execute passes the same source object, member guid and view to a session
 * call, with true to show or false to hide. The view-wide commands check only that the selection
 * is a drawing view, and show a wait cursor while the session works.
 */
using System;

using java.util;

using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.engineering;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.server;
using com.renvonix.ui;
using com.renvonix.utils;

using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	public partial class DrawingCommandFactory
	{
		public partial class HideSelectionCommand : MenuCommand
		{
			/// <summary>
			/// Returns true only when isAvailable() holds and every ViewPartInstance or
			/// ISheetInhabitant in the sequence is visible. For example, with a visible part
			/// followed by a hidden sheet inhabitant, the result becomes false at the second
			/// element. An empty sequence returns isAvailable() unchanged.
			/// </summary>
			private bool isActive(Sequence selectedItems)
			{
				bool selectionActive = isAvailable();
				ForwardIterator enumeration = selectedItems.start();
				Object obj = null;
				// The loop stops as soon as selectionActive turns false, so elements after the
				// first hidden one are never inspected.
				while (enumeration.hasMoreElements() && (selectionActive == true))
				{
					obj = enumeration.nextElement();
					// Objects that are neither a ViewPartInstance nor an ISheetInhabitant are
					// skipped and leave the result unchanged.
					if (obj is ViewPartInstance)
					{
						selectionActive &= ((ViewPartInstance)obj).isVisible();
					}
					else if (obj is ISheetInhabitant)
					{
						selectionActive &= ((ISheetInhabitant)obj).getVisible();
					}
				}
				return selectionActive;
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getEditAlerter();
			}

			/// <summary>
			/// viewMemberMap starts as a new, empty map each time a command is constructed.
			/// </summary>
			public HideSelectionCommand(DrawingBrowser b)
			{
				browser = b;
                viewMemberMap = new com.fenvovio.jgl.HashMap();
            }
        }


        /// <summary>
        /// Inserts a table column relative to the table cell under the mouse in the active sheet
        /// viewer's table listener. It differs from InsertColumnRightCommand only in the literal
        /// passed to insertColumn.
        /// </summary>
        public class InsertColumnLeftCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				// The cast requires the active viewer's current listener to be a
				// DrawingTableListener; any other listener makes the cast throw
				// InvalidCastException.
				DrawingTableListener drawingTableListener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
                // The cell comes from the rolled-over cell adapter, not from the selection. The
                // final argument is 2 here and 3 in the right-insert command.
                browser.getContext().getSession().insertColumn(drawingTableListener.getDrawingTableAdapter().getDrawingTable(), drawingTableListener.getRolledoverCellAdapter().getTableCell(), 2);
				// The listener's selection is cleared only after the session has inserted the
				// column.
				drawingTableListener.clearSelection();
			}

			/// <summary>
			/// Enabled only when the rolled-over cell is a column label cell. This reads the same
			/// listener as execute, so the same cast precondition applies.
			/// </summary>
			public override bool isAvailable()
			{
				DrawingTableListener drawingTableListener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
				return drawingTableListener.getRolledoverCellAdapter().getTableCell().isColumnLabelCell();
			}


            public InsertColumnLeftCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}


        /// <summary>
        /// Mirror of InsertColumnLeftCommand. It passes 3 instead of 2 to insertColumn and is
        /// enabled under the same rule.
        /// </summary>
        public class InsertColumnRightCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				DrawingTableListener drawingTableListener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
                // Same table and rolled-over cell as the left-insert command; only the literal 3
                // differs.
                browser.getContext().getSession().insertColumn(drawingTableListener.getDrawingTableAdapter().getDrawingTable(), drawingTableListener.getRolledoverCellAdapter().getTableCell(), 3);
				drawingTableListener.clearSelection();
			}

			public override bool isAvailable()
			{
				DrawingTableListener drawingTableListener = (DrawingTableListener)browser.getActiveSheetViewer().getCurrentListener();
				return drawingTableListener.getRolledoverCellAdapter().getTableCell().isColumnLabelCell();
			}


            public InsertColumnRightCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}



        /// <summary>
        /// Shows a center decorator for the selected projected edge or face. The existing decorator
        /// is looked up once and cached, and isAvailable and isRequired read that cache.
        /// </summary>
        public class InsertCenterForEntityCommand : MenuCommand
		{
			/// <summary>
			/// Stays null when the lookup finds no decorator or the selection gives no topology
			/// info.
			/// </summary>
			private IDecoratorPrimitive decoratorPrimitive;
			/// <summary>
			/// Set after the first lookup. No code here resets it, so later queries on this
			/// instance reuse the cached decorator.
			/// </summary>
			private bool topologyCheckedForCenter;
			public readonly DrawingBrowser browser;

            public override void execute()
			{
                
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				// A null info means the selection does not resolve to projected topology, and
				// execute then does nothing.
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					// The final true asks the session to show the center;
					// RemoveCenterForEntityCommand passes false.
					browser.getContext().getSession().newShowCenterForEntity(info.sourceObject, info.sourceMemberGuid, info.drawingView, true);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            /// <summary>
            /// The result is false only when a decorator exists and is already visible. A missing
            /// decorator or a hidden one gives true.
            /// </summary>
            public override bool isRequired()
            {
                if (!topologyCheckedForCenter)
                {
                    findCenterDecoratorPrimitiveForEdge();
                }
                return (decoratorPrimitive != null) && (decoratorPrimitive.isVisible()) ? false : true;
            }

            public override bool isAvailable()
            {
                bool canShow = false;
                if (!topologyCheckedForCenter)
                {
                    findCenterDecoratorPrimitiveForEdge();
                }
                // An existing decorator makes the command available only while it is hidden.
                // Without one, the drawing view decides whether a center can be created for the
                // edge, face and member.
                if (decoratorPrimitive != null)
                {
                    canShow = !decoratorPrimitive.isVisible();
                }
                else
                {
                    // This path queries the current selection again rather than using a cached
                    // value, so it reflects the selection at the time of the call.
                    Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
                    ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
                    if (info != null)
                    {
                        IDrawingView drawingView = info.drawingView;
                        canShow = drawingView.canCreateCenterDecorator(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
                    }
                }
                return canShow;
            }

            /// <summary>
            /// This lookup passes an extra true argument to newProjectedTopologyInfoInstance,
            /// unlike execute, isAvailable and the remove command's lookup.
            /// </summary>
            private void findCenterDecoratorPrimitiveForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement, true);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					decoratorPrimitive = drawingView.findCenterDecorativePrimitiveForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
				}
				// The flag is set even when info is null, so a failed lookup is not retried and
				// decoratorPrimitive stays null.
				topologyCheckedForCenter = true;
			}


			public InsertCenterForEntityCommand(DrawingBrowser b)
			{
				browser = b;
				decoratorPrimitive = null;
				topologyCheckedForCenter = false;
			}
		}


        /// <summary>
        /// Hides the center decorator on the selected projected entity. It uses the same cached
        /// lookup as the insert command, but is enabled only when a decorator already exists.
        /// </summary>
        public class RemoveCenterForEntityCommand : MenuCommand
		{
			private IDecoratorPrimitive decoratorPrimitive;
			private bool topologyCheckedForCenter;
			public readonly DrawingBrowser browser;

            public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					// false asks the session to hide the center rather than show it.
					browser.getContext().getSession().newShowCenterForEntity(info.sourceObject, info.sourceMemberGuid, info.drawingView, false);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            /// <summary>
            /// The exact opposite of the insert command's isRequired: true only when a decorator
            /// exists and is visible.
            /// </summary>
            public override bool isRequired()
            {
                if (!topologyCheckedForCenter)
                {
                    findCenterDecoratorPrimitiveForEdge();
                }
                return (decoratorPrimitive != null) && (decoratorPrimitive.isVisible()) ? true : false;
            }

            /// <summary>
            /// Availability depends only on whether a decorator was found, visible or not.
            /// </summary>
            public override bool isAvailable()
            {
                if (!topologyCheckedForCenter)
                {
                    findCenterDecoratorPrimitiveForEdge();
                }
                return (decoratorPrimitive != null) ? true : false;
            }

            private void findCenterDecoratorPrimitiveForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				// Calls newProjectedTopologyInfoInstance without the extra true argument used by
				// the insert command's lookup.
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					decoratorPrimitive = drawingView.findCenterDecorativePrimitiveForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
				}
				topologyCheckedForCenter = true;
			}


			public RemoveCenterForEntityCommand(DrawingBrowser b)
			{
				browser = b;
				decoratorPrimitive = null;
				topologyCheckedForCenter = false;
			}
		}


        /// <summary>
        /// Adds centers to every applicable entity of the selected drawing view in a single session
        /// call.
        /// </summary>
        public class InsertCentersForViewCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (selectedElement is IDrawingView)
				{
					// The previous cursor is saved so it can be restored after the session call
					// returns.
					com.ms.wfc.ui.Cursor cursor = browser.getCursor();
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					IDrawingView view = (IDrawingView)selectedElement;
                    browser.getContext().getSession().insertCentersForView(view);
					browser.setCursor(cursor);
				}
			}

			/// <summary>
			/// Uses the active sheet viewer's alerter, whereas the per-entity commands use the
			/// context's change alerter.
			/// </summary>
			public override Alerter getAlerter()
			{
				return browser.getActiveSheetViewer().getAlerter();
			}
			public override bool isAvailable()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				return selectedElement is IDrawingView;
			}

			public InsertCentersForViewCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}



        /// <summary>
        /// Shows a cosmetic thread on the selected projected entity. It caches the existing
        /// internal or external thread primitives found for that entity.
        /// </summary>
        public class InsertCosmeticThreadForEntityCommand : MenuCommand
		{
			/// <summary>
			/// Starts as an empty Array. After the lookup it holds internal thread primitives, or
			/// external ones when there are no internal ones.
			/// </summary>
			private Sequence decoratorPrimitives;
			private bool topologyCheckedForThread;
			public readonly DrawingBrowser browser;

            public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					browser.getContext().getSession().newShowCosmeticThreadForEntity(info.sourceObject, info.sourceMemberGuid, info.drawingView, true);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            /// <summary>
            /// Only the first primitive decides the result: true when it is hidden, false when it
            /// is visible. For example, [hidden, visible] gives true. An empty sequence also gives
            /// true.
            /// </summary>
            public override bool isRequired()
            {
                bool flag = true;
                if (!topologyCheckedForThread)
                {
                    findCosmeticThreadForEdge();
                }
                if (!decoratorPrimitives.isEmpty())
                {
                    ForwardIterator enumeration = decoratorPrimitives.start();
                    while (!enumeration.atEnd())
                    {
                        IDecoratorPrimitive drawingPrimitive = (IDecoratorPrimitive)enumeration.nextElement();
                        // The return inside the loop ends it after the first element. flag is
                        // always true here, so this is simply "not visible".
                        return (!drawingPrimitive.isVisible()) ? flag : false;
                    }
                }
                return true;
            }

            public override bool isAvailable()
            {
                bool flag = true;
                bool canShow = false;
                if (!topologyCheckedForThread)
                {
                    findCosmeticThreadForEdge();
                }
                if (!decoratorPrimitives.isEmpty())
                {
                    // front() reads the same first primitive that isRequired inspects, so both
                    // methods judge visibility by that one element.
                    canShow = (!((IDecoratorPrimitive)decoratorPrimitives.front()).isVisible()) ? flag : false;
                }
                else
                {
                    Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
                    ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
                    if (info != null)
                    {
                        IDrawingView drawingView = info.drawingView;
                        // With no existing thread, the command is available if the view can create
                        // either an internal or an external thread.
                        canShow = drawingView.canCreateInternalThread(info.edgeTarget, info.faceTarget, info.sourceMemberGuid) || drawingView.canCreateExternalThread(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
                    }
                }
                return canShow;
            }

            /// <summary>
            /// Internal threads are searched first, and external threads are consulted only when no
            /// internal thread is found.
            /// </summary>
            private void findCosmeticThreadForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					decoratorPrimitives = drawingView.findInternalThreadForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					if (decoratorPrimitives.isEmpty())
					{
						decoratorPrimitives = drawingView.findExternalThreadForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					}
				}
				topologyCheckedForThread = true;
			}


			public InsertCosmeticThreadForEntityCommand(DrawingBrowser b)
			{
				browser = b;
				// The empty Array lets isEmpty run safely before any lookup and when the selection
				// gives no topology info.
				decoratorPrimitives = new com.fenvovio.jgl.Array();
				topologyCheckedForThread = false;
			}
		}


        /// <summary>
        /// Hides the cosmetic thread on the selected projected entity. It is available whenever the
        /// shared lookup found any thread primitive.
        /// </summary>
        public class RemoveCosmeticThreadForEntityCommand : MenuCommand
		{
			private Sequence decoratorPrimitives;
			private bool topologyCheckedForThread;
			public readonly DrawingBrowser browser;

            public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					browser.getContext().getSession().newShowCosmeticThreadForEntity(info.sourceObject, info.sourceMemberGuid, info.drawingView, false);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            public override bool isRequired()
            {
                if (!topologyCheckedForThread)
                {
                    findCosmeticThreadForEdge();
                }
                if (!decoratorPrimitives.isEmpty())
                {
                    ForwardIterator enumeration = decoratorPrimitives.start();
                    while (!enumeration.atEnd())
                    {
                        IDecoratorPrimitive drawingPrimitive = (IDecoratorPrimitive)enumeration.nextElement();
                        // Returns the visibility of the first primitive, so the command is
                        // required only when that first thread is shown.
                        return drawingPrimitive.isVisible();
                    }
                }
                return false;
            }

            public override bool isAvailable()
            {
                if (!topologyCheckedForThread)
                {
                    findCosmeticThreadForEdge();
                }
                // Available when the lookup found at least one internal or external thread
                // primitive, visible or not.
                return (decoratorPrimitives.isEmpty()) ? false : true;
            }

            private void findCosmeticThreadForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					decoratorPrimitives = drawingView.findInternalThreadForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					if (decoratorPrimitives.isEmpty())
					{
						decoratorPrimitives = drawingView.findExternalThreadForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					}
				}
				topologyCheckedForThread = true;
			}

			public RemoveCosmeticThreadForEntityCommand(DrawingBrowser b)
			{
				browser = b;
				decoratorPrimitives = new com.fenvovio.jgl.Array();
				topologyCheckedForThread = false;
			}
		}

        /// <summary>
        /// Adds cosmetic threads across the selected drawing view, with a wait cursor shown for the
        /// duration of the session call.
        /// </summary>
        public class InsertCosmeticThreadsForViewCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				if (selectedElement is IDrawingView)
				{
					com.ms.wfc.ui.Cursor cursor = browser.getCursor();
                    browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					IDrawingView view = (IDrawingView)selectedElement;
                    browser.getContext().getSession().insertCosmeticThreadsForView(view);
					browser.setCursor(cursor);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getActiveSheetViewer().getAlerter();
			}
			public override bool isAvailable()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				return selectedElement is IDrawingView;
			}

			public InsertCosmeticThreadsForViewCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}


        /// <summary>
        /// Shows a hole annotation for the selected projected entity. It caches the annotation held
        /// by the view's annotation holder, if any.
        /// </summary>
        public class InsertHoleAnnotationForEntityCommand : MenuCommand
		{
			private HoleAnnotation holeAnnotation;
			private bool topologyCheckedForAnnotation;
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					browser.getContext().getSession().newShowHoleAnnotationForEntity(info.sourceObject, info.sourceMemberGuid, info.drawingView, true);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            public override bool isRequired()
            {
                if (!topologyCheckedForAnnotation)
                {
                    findHoleAnnotationForEdge();
                }
                // false only when a hole annotation exists and is visible; otherwise true.
                return (holeAnnotation != null) && (holeAnnotation.isVisible()) ? false : true;
            }

            public override bool isAvailable()
            {
                bool canShow = false;
                if (!topologyCheckedForAnnotation)
                {
                    findHoleAnnotationForEdge();
                }
                if (holeAnnotation != null)
                {
                    canShow = !holeAnnotation.isVisible();
                }
                else
                {
                    Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
                    ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
                    if (info != null)
                    {
                        IDrawingView drawingView = info.drawingView;
                        // With no existing annotation, the view decides whether a hole annotation
                        // can be created for this edge, face and member.
                        canShow = drawingView.canCreateHoleAnnotation(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
                    }
                }
                return canShow;
            }

            private void findHoleAnnotationForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					IAnnotationHolder holder = drawingView.findHoleAnnotationForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					// A null holder leaves holeAnnotation null, which the query methods treat as
					// no annotation yet.
					if (holder != null)
					{
						// The holder's annotation is cast to HoleAnnotation, so any other
						// annotation type here would throw.
						holeAnnotation = (HoleAnnotation)holder.getAnnotation();
					}
				}
				topologyCheckedForAnnotation = true;
			}


			public InsertHoleAnnotationForEntityCommand(DrawingBrowser b)
			{
				browser = b;
				holeAnnotation = null;
				topologyCheckedForAnnotation = false;
			}
		}



        /// <summary>
        /// Hides the hole annotation on the selected projected entity. It is enabled only when the
        /// cached lookup found one.
        /// </summary>
        public class RemoveHoleAnnotationForEntityCommand : MenuCommand
		{
			private HoleAnnotation holeAnnotation;
			private bool topologyCheckedForAnnotation;
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					browser.getContext().getSession().newShowHoleAnnotationForEntity(info.sourceObject, info.sourceMemberGuid, info.drawingView, false);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            public override bool isRequired()
            {
                if (!topologyCheckedForAnnotation)
                {
                    findHoleAnnotationForEdge();
                }
                // true only when the annotation exists and is currently visible.
                return (holeAnnotation != null) && (holeAnnotation.isVisible()) ? true : false;
            }

            public override bool isAvailable()
            {
                if (!topologyCheckedForAnnotation)
                {
                    findHoleAnnotationForEdge();
                }
                return (holeAnnotation != null) ? true : false;
            }

            private void findHoleAnnotationForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					IAnnotationHolder holder = drawingView.findHoleAnnotationForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					if (holder != null)
					{
						holeAnnotation = (HoleAnnotation)holder.getAnnotation();
					}
				}
				topologyCheckedForAnnotation = true;
			}


			public RemoveHoleAnnotationForEntityCommand(DrawingBrowser b)
			{
				browser = b;
				holeAnnotation = null;
				topologyCheckedForAnnotation = false;
			}
		}


        /// <summary>
        /// Adds hole annotations across the selected drawing view in one session call.
        /// </summary>
        public class InsertHoleAnnotationsForViewCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                // Unlike the other view commands, execute casts without a type check. It relies on
                // isAvailable having confirmed that the selection is an IDrawingView.
                IDrawingView view = (IDrawingView)browser.getContext().getCurrentFirstSelectedElement();
                browser.getContext().getSession().insertHoleAnnotationsForView(view);
				browser.setCursor(cursor);
			}

			public override Alerter getAlerter()
			{
				return browser.getActiveSheetViewer().getAlerter();
			}
			public override bool isAvailable()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				return selectedElement is IDrawingView;
			}

			public InsertHoleAnnotationsForViewCommand(DrawingBrowser b)
			{
				browser = b;
			}
		}

        /// <summary>
        /// Shows an external thread callout for the selected boss. The lookup takes the first
        /// callout found for the projected edge.
        /// </summary>
        public class InsertExternalThreadCalloutForBossCommand : MenuCommand
		{
			public readonly DrawingBrowser browser;
			/// <summary>
			/// Public and filled by findExternalThreadCalloutForEdge. It stays null when no callout
			/// is found.
			/// </summary>
			public ExternalThreadCallout externalThreadCallout;
			/// <summary>
			/// Public flag that guards the one-time lookup. No code here sets it back to false.
			/// </summary>
			public bool topologyCheckedForCallout;
			public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingSession session = browser.getContext().getSession();
					session.newShowExternalThreadCalloutForBoss(info.sourceObject, info.sourceMemberGuid, info.drawingView, true);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            public override bool isAvailable()
            {
                bool b = false;
                if (!topologyCheckedForCallout)
                {
                    findExternalThreadCalloutForEdge();
                }
                if (externalThreadCallout != null)
                {
                    // An existing callout enables the command only when it is hidden and has
                    // non-empty callout text. For example, a hidden callout with empty text gives
                    // false.
                    b = !externalThreadCallout.isVisible() && ((externalThreadCallout.getThreadCalloutString()).Length > 0);
                }
                else
                {
                    Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
                    ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
                    if (info != null)
                    {
                        IDrawingView drawingView = info.drawingView;
                        // With no existing callout, the view decides whether one can be created
                        // for the edge, face and member.
                        b = drawingView.canCreateExternalThreadCallout(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
                    }
                }
                return b;
            }

            public override bool isRequired()
            {
                if (!topologyCheckedForCallout)
                {
                    findExternalThreadCalloutForEdge();
                }
                // false only when a callout exists and is visible; a missing or hidden callout
                // gives true.
                return (externalThreadCallout != null) && (externalThreadCallout.isVisible()) ? false : true;
            }

            private void findExternalThreadCalloutForEdge()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingView drawingView = info.drawingView;
					Sequence decoratorPrimitives = drawingView.findExternalThreadCalloutsForEdge(info.edgeTarget, info.faceTarget, info.sourceMemberGuid);
					// The sequence is checked for both null and empty before front() is read.
					if (decoratorPrimitives != null && (!decoratorPrimitives.isEmpty()))
					{
						// Only the front holder is used, and its annotation is cast to
						// ExternalThreadCallout.
						IAnnotationHolder externalThreadCalloutHolder = (IAnnotationHolder)decoratorPrimitives.front();
						externalThreadCallout = (ExternalThreadCallout)externalThreadCalloutHolder.getAnnotation();
					}
				}
				topologyCheckedForCallout = true;
			}

			public InsertExternalThreadCalloutForBossCommand(DrawingBrowser b)
			{
				browser = b;
				externalThreadCallout = null;
				topologyCheckedForCallout = false;
			}

		}


        public partial class RemoveExternalThreadCalloutForBossCommand : MenuCommand
		{
			/// <summary>
			/// Cached callout and lookup flag, used in the same way as in the insert command.
			/// </summary>
			private ExternalThreadCallout externalThreadCallout;
			private bool topologyCheckedForCallout;
			public readonly DrawingBrowser browser;

			public override void execute()
			{
				Object selectedElement = browser.getContext().getCurrentFirstSelectedElement();
				ProjectedTopologyInfo info = DrawingCommandFactory.newProjectedTopologyInfoInstance(browser, selectedElement);
				if (info != null)
				{
					IDrawingSession session = browser.getContext().getSession();
					session.newShowExternalThreadCalloutForBoss(info.sourceObject, info.sourceMemberGuid, info.drawingView, false);
				}
			}

			public override Alerter getAlerter()
			{
				return browser.getContext().getChangeAlerter();
			}

            /// <summary>
            /// Available whenever a callout was found for the selection, regardless of its
            /// visibility.
            /// </summary>
            public override bool isAvailable()
            {
                if (!topologyCheckedForCallout)
                {
                    findExternalThreadCalloutForEdge();
                }
                return (externalThreadCallout != null) ? true : false;
            }
        }
	}
}
