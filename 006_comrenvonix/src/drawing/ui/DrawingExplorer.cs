/*
 * Shows the drawing as a tree in a context explorer, with the context's drawing as the root and
 * node icons taken from the shared drawing viewer image list. updateContextViewer refreshes the
 * tree at most once per drawing event, and not at all for events that carry only transform or
 * visibility notes. Selection follows the active sheet: adjustSelection adds it, preSelectNode
 * switches sheets when a node from another sheet is picked, and selectNode alerts the active sheet
 * viewer after each selection. Dragging tree nodes is turned off, and custom node painting is
 * never used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.ui
{
	public class DrawingExplorer : ContextExplorer
	{
		// The nodes' icon indexes (the DRAWING_ IDs that DrawingAdapterSponsorFactory picks) point into the drawing
		// viewer's icons.
		static com.ms.wfc.ui.ImageList images = LImageList.getLocalizedImageList("DRAWING_VIEWER_ICONS");
		
		public DrawingExplorer()
		{
			getControl().setText(LString.getLocalizedString("DLG_DrawingExplorer_856"));
		}  //  end of 'DrawingExplorer' constructor.
		
		/// <summary>
		/// A null argument always refreshes the tree, and any other argument that is not an
		/// IDrawingEvent is ignored. For an event, the notes are scanned in order, and the first
		/// note that reaches the base call refreshes the tree and ends the method, so later notes
		/// are not examined.
		/// </summary>
		public override void updateContextViewer(object argument)
		{
			
			DrawingExplorer  self = this;
			if (argument is IDrawingEvent)
			{
				com.fenvovio.jgl.ForwardIterator notes = ((IDrawingEvent)argument).getObservations().getAllNotes().start();
				while (notes.hasMoreElements())
				{
					ObservationNote observationNote = (ObservationNote)notes.nextElement();
					bool treeAffected = false;
					// Notes whose adjective is TRANSFORM or VISIBILITY are skipped. For example,
					// an event holding only a transform note and a visibility note causes no
					// refresh.
					if (!(IDrawingSession.TRANSFORM.Equals(observationNote.adjective) == true || IDrawingSession.VISIBILITY.Equals(observationNote.adjective) == true))
					{
						treeAffected = true;
					}
					if (treeAffected == false)
					{
						continue;
					}
					switch (observationNote.type)
					{
						
						case  0 :
						case  3 :
						case  2 : 
						{
							Object source = observationNote.getObject();
							if (self.isTreeInhabitant(source) == true)
							{
								treeAffected = true;
							}
							
							break;
						}
						
						case  1 : 
						{
							if (observationNote.getObject() is IDrawingSheet)
							{
								treeAffected = true;
							}
							
							break;
						}
						
					}
					
					if (treeAffected == false)
					{
						continue;
					}
					
					base.updateContextViewer(argument);
					return ;
				}
			}
			else if (argument == null)
			{
				base.updateContextViewer(argument);
			}
			
		}  //  end of override 'updateContextViewer'.
		
		public override void  adjustSelection(com.fenvovio.jgl.Sequence currentSelection)
		{
			
			// With no active sheet the selection is left as the base class built it.
			Object activeSheet = getContext().getActiveDrawingSheet();
			if (activeSheet != null)
			{
				currentSelection.add(activeSheet);
			}
			
		}  //  end of override 'adjustSelection'.
		
		public override bool  canRollover(Object candidate)
		{
			
			// Category grouping nodes never roll over; every other object does.
			return !(candidate is DrawingAdapterSponsorFactory.Category);
			
		}  //  end of override 'canRollover'.
		
		virtual public com.renvonix.drawing.client.DrawingContext  getContext()
		{
			
			return (com.renvonix.drawing.client.DrawingContext)getEngineeringContext();
			
		}  //  end of 'getContext'method.
		
		public override com.ms.wfc.ui.Image  getImage(AdaptedTreeNode node)
		{
			// The node chooses the index, and it is looked up in the static image list that all
			// explorers share.
			return images.getBitmap(node.getImageIndex());
			
		}  //  end of override 'getImage'.
		
		public override object  getRootObject()
		{
			
			return getContext().getDrawing();
			
		}  //  end of override 'getRootObject'.
		
		public override object  getSelectedObject(Object candidate)
		{
			return candidate;
			
		}  //  end of override 'getSelectedObject'.
		
		public override void  implementTreeDragDrop(com.ms.wfc.ui.DragEvent @event, ITreeAdapter targetAdapter)
		{
		}  //  end of override 'implementTreeDragDrop'.
		
		public override void  implementTreeDragLeave()
		{
		}  //  end of override 'implementTreeDragLeave'.
		
		public override void  implementTreeDragOver(com.ms.wfc.ui.DragEvent @event, ITreeAdapter targetAdapter)
		{
		}  //  end of override 'implementTreeDragOver'.
		
		/// <summary>
		/// Returning false reports the item drag as not handled, and the drop, leave and over
		/// handlers above are empty, so nodes cannot be dragged in this tree.
		/// </summary>
		public override bool  implementTreeItemDrag(com.ms.wfc.ui.MouseEvent @event, ITreeAdapter targetAdapter)
		{
			return false;
		}  //  end of override 'implementTreeItemDrag'.
		
		public override bool  overridePaint(AdaptedTreeNode node, com.ms.wfc.ui.Graphics graphics, bool lastPeer)
		{
			// False leaves the painting of every node to the default drawing.
			return false;
		}  //  end of override 'overridePaint'.
		
		public override void  selectNode(AdaptedTreeNode node, bool clearFirst)
		{
			
			// Clicks on a sheet node are ignored while the browser has no design loaded. Other
			// nodes, and sheets once a design is loaded, go through normal selection.
			if (node != null && node.getAdapter() != null && node.getAdapter().getSource() is IDrawingSheet && !((com.renvonix.drawing.app.DrawingBrowser)getBrowser()).hasDesignLoaded())
			{
				return ;
			}
			
			// After the base selection, the active sheet viewer's alerter is told of changes, on
			// every selection that gets this far.
			base.selectNode(node, clearFirst);
			((com.renvonix.drawing.app.DrawingBrowser)getBrowser()).getActiveSheetViewer().getAlerter().noteChanges();
			
		}  //  end of override 'selectNode'.
		
		public override bool  preSelectNode(AdaptedTreeNode node)
		{
			
			IDrawing drawing = getContext().getSession().getWorkspace().getOwnedDrawing();
			System.Int32 currentIndex = drawing.getIndexOfSheet(getContext().getActiveDrawingSheet());
			// The node's source is mapped to the sheet that holds it. A switch is tried only when
			// that sheet's index differs from the active sheet's and the context allows switching.
			IDrawingSheet sheet = getContext().getSheetForObject(node.getAdapter().getSource());
			if (sheet != null && drawing.getIndexOfSheet(sheet) != currentIndex && getContext().canSwitchSheets())
			{
				((com.renvonix.drawing.app.DrawingBrowser)getBrowser()).getActiveSheetViewer().activateDefaultListener();
				// The viewer's default listener is activated before the switch. True is returned
				// only when the context reports that the switch succeeded; false is returned
				// otherwise.
				bool switched = getContext().setActiveDrawingSheet(sheet);
				if (switched)
				{
					((com.renvonix.drawing.app.DrawingBrowser)getBrowser()).getActiveSheetViewer().getAlerter().noteChanges();
					return true;
				}
				
			}
			
			return false;
			
		}  //  end of override 'preSelectNode'.
		
		/// <summary>
		/// A ViewDesignInstance is never drawn as selected. A ViewInclusionInstance is drawn
		/// selected when the design it includes is in the selection, and any other source when it
		/// is itself in the selection.
		/// </summary>
		public override bool  shouldDrawSelected(com.fenvovio.jgl.Sequence selectedItems, ITreeAdapter candidateAdapter)
		{
			
			Object member = candidateAdapter.getSource();
			if (member is com.renvonix.drawing.client.ViewDesignInstance)
			{
				return false;
			}
			
			if (member is com.renvonix.drawing.client.ViewInclusionInstance)
			{
				member = ((com.renvonix.drawing.client.ViewInclusionInstance)member).getIncludedDesign();
			}
			
			return selectedItems.contains(member);
		}  //  end of override 'shouldDrawSelected'.
		
		private bool  isTreeInhabitant(Object @object)
		{
			// Sheets, sheet inhabitants and the two view instance kinds count as tree objects.
			return (@object is IDrawingSheet || @object is ISheetInhabitant || @object is com.renvonix.drawing.client.ViewDesignInstance || @object is com.renvonix.drawing.client.ViewInclusionInstance);
		}  //  end of 'isTreeInhabitant' method.
		
	}
}
