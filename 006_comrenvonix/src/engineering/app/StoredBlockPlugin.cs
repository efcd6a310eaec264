/*
 * Places a stored block by feeding cursor points to a StoredBlockMediator taken from the context
 * and previewing that mediator's block. While pick start mode is on, mouse moves set the
 * mediator's position point. A click sets the position one last time and turns the mode off, which
 * fixes the block in place. A nested observer built on the mediator responds by redrawing the
 * preview, or by clearing it and restoring the default plugin once the mediator is inactive. The
 * mediator and observer are set up in initialize and released in terminate.
 */
namespace com.renvonix.engineering.app
{
	using System;
	using System.ComponentModel;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;

/// <summary> Title: StoredBlockPlugin
/// Description: This plugin positions a stored block at the picked location
/// and previews it while the mouse moves.
/// </summary>
	
	public sealed class StoredBlockPlugin : SelectionPlugin
	{
		public override void  onEscape()
		{
			cancelChangeTransaction();
			mediator.cancel();
		}
		public override void  setSelectedPoint(com.renvonix.geometry.PointUV selectedPoint)
		{
		    mediator.setPositionPoint(selectedPoint);
		}

		/// <summary> Called on Mouse Click.  Sets the position of the block at the clicked point</summary>
		/// <param name="currentX"> x location of user's click
		/// </param>
		/// <param name="currentY"> y location of user's click
		/// </param>
		public override void  click(int currentX, int currentY)
		{
	        // Leaving pick start mode first makes later updateMoveLocation calls return early, so
	        // the block stays at the clicked point.
	        setPickStartMode(false);
	        base.updateMoveLocation(currentX, currentY);
	        
            var refPoint = getListener().getReferencePoint(currentX, currentY, true, false).getPoint();
            mediator.setPositionPoint(refPoint);
        }

		/// <summary> initializes plugin for selecting</summary>
		/// <param name="listener">Block Listener being used.
		/// </param>
		public override void  initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_StoredBlockPlugin");
			// mediator and helper are only assigned here, so initialize must run before any other
			// method that uses them.
			initMediator();
		}
		/// <summary> Terminate this plugin object</summary>
		public override void  terminate()
		{
	        // Removes the observer created in initMediator before the mediator is cancelled and
	        // the preview cleared.
	        mediator.deleteObserver(helper);
	        mediator.cancel();
			getListener().clearPreview();
			base.terminate();
		}
		/// <summary> Moves the block with the cursor while in pick start mode.
		/// </summary>
		/// <param name="currentX"> x location of cursor
		/// </param>
		/// <param name="currentY"> y location of cursor
		/// </param>
		public override void updateMoveLocation(int currentX, int currentY)
		{
		    // Once a click has fixed the position, moves are ignored entirely, including the base
		    // handling.
		    if (!isInPickStartMode())
                return;

			base.updateMoveLocation(currentX, currentY);
	        
            var refPoint = getListener().getReferencePoint(currentX, currentY, true, false).getPoint();
            mediator.setPositionPoint(refPoint);
		}
        private void initMediator()
        {
            mediator = getContext().getStoredBlockMediator();
            // mediator observer to be informed of changes to update the preview
            helper = new StoredBlockPluginMediatorObserverHelper(this, mediator);
        }
		/// <summary> Makes a copy of the mediator figure which is actually in the Block Definition
		/// and sends it to the BlockListener that in this case then only preview it.
		/// </summary>
		private void updatePreview()
		{
		    FigureUV copyFigure;
			FigureUV definitionFigure = mediator.getBlockDefinition().getFigure();
			// A block definition without a figure produces no preview update. The instance
			// transform is applied to the copy, leaving the definition's own figure as it is.
			if (definitionFigure != null)
			{
				copyFigure = definitionFigure.copy();
				copyFigure.applyTransform(mediator.getInstanceTransform());
			    getListener().updatePreview(copyFigure);
			}
		}
		private StoredBlockMediator mediator;
		private MediatorObserver helper;

		public class StoredBlockPluginMediatorObserverHelper : MediatorObserver
		{
			private StoredBlockPlugin plugin;
			
			public override void  updateMediatorObserver(Mediator mediator, System.Object argument)
			{
	            // Returns early when the plugin has no listener.
	            if (plugin.getListener() == null) // It should have not been!
				    return;
                // An inactive mediator ends placement; the preview is cleared and the default
                // plugin restored only while the context is still active.
                if (!mediator.isActive())
                {
                    if (plugin.getContext().isActive())
                    {
                        plugin.getListener().clearPreview();
                        plugin.getListener().setDefaultPlugin();
                    }
                    return;
                }
                plugin.updatePreview();
		    }

			/// <summary>
			/// Keeps the enclosing plugin so notifications can reach its listener and its private
			/// updatePreview; the mediator is passed to the base observer.
			/// </summary>
			public StoredBlockPluginMediatorObserverHelper(StoredBlockPlugin enclosingInstance, Mediator mediator) : base(mediator)
			{
				plugin = enclosingInstance;
			}
		}
	}
}
