/*
 * Lets the user pick measurement subjects in the view, turning each clicked object into something
 * the mediator can measure. Objects that are not already primitives or UV points are mapped to a
 * primitive, and any primitive this plugin has to create is recorded so that terminate can remove
 * it from the session. An observer on the mediator redraws the preview while the mediator is
 * active and hands control back to the listener's default plugin once it becomes inactive.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.dcm;
using com.renvonix.executive;
using com.ms.wfc.ui;
using java.util;

using com.fenvovio.jgl;
using Math=System.Math;
using Array=com.fenvovio.jgl.Array;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Plugin used to pick the subjects of the measurement tool.
	/// </summary>
	public sealed class MeasurementToolPlugin : SelectionPlugin
	{
		//----------
		// Member variables
		//----------
		private MeasurementToolMediator mediator;
		private MediatorObserver observer;
		/// <summary>
		/// Primitives created by click, each stored once; terminate removes them from the session.
		/// </summary>
		private Sequence projectedPrimitives = new Array();

		//----------
		/// <summary>
		/// Constructor
		/// </summary>
		//----------
		public MeasurementToolPlugin(MeasurementToolMediator mediator) 
		{
			this.mediator = mediator;
			observer = new MyMediatorObserver(this, mediator);
		}

		//----------
		/// <summary>
		/// Returns true if the user can select more that one piece at once
		/// </summary>
		/// <returns></returns>
		//----------
		public override bool getMultiSelect()
		{
			return true;
		}

		//----------
		/// <summary>
		/// Called when clicked.
		/// </summary>
		//----------
		public override void click(int currentX, int currentY) 
		{
			BlockListener listener = getListener();
			object unsnappedObject = listener.rolloverLocation(currentX, currentY);
			// Block primitives and UV application or reference points are selected as they are;
			// anything else is replaced by its existing primitive, or by a newly created one if
			// none exists.
			if (!(unsnappedObject is IBlockPrimitive) && !(unsnappedObject is IApplicationPointUV) && !(unsnappedObject is IReferencePointUV))
			{
				object prim = getContext().findPrimitiveForObject(unsnappedObject, false, true, true);
				if (prim == null)
				{
					prim = getContext().newPrimitiveForObject(unsnappedObject, false, true, true);
					if (prim != null && !projectedPrimitives.contains(prim))
					{
						projectedPrimitives.add(prim);
					}
				}
				unsnappedObject = prim;
			}

			// The second argument is true only when neither the multiselect flag nor the Shift key
			// is set.
			listener.select(unsnappedObject, !(listener.getMultiselectFalg() || listener.isShifting()), listener.getUnsnappedPoint(currentX, currentY));
		}

		//----------
		// Erase the symbols.
		//----------
		public void erasePreview() 
		{
			// Clears both the mediator's preview data and the listener's drawn preview.
			mediator.getMeasurementPreviewData().removeAll();
			if (this.getListener() != null) 
			{
				this.getListener().clearPreview();
			}		
		}

		//----------
		/// <summary>
		/// Register this plugin with the listener.
		/// </summary>
		//----------
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_MeasurementToolPlugin");
		}

		//----------
		/// <summary>
		/// Cancel all operations that are in progress.
		/// </summary>
		//----------
		public override void terminate() 
		{
			// Detaches the observer before cancelling, so the cancel does not reach this plugin's
			// observer.
			mediator.deleteObserver(observer);
			mediator.cancel();
			this.erasePreview();
			this.getSession().removePrimitives(projectedPrimitives, true, false);
			base.terminate();
		}

		//----------
		/// <summary>
		/// Draw the measurement preview symbols.
		/// </summary>
		//----------
		public void updatePreview() 
		{
			// Without a listener there is nothing to draw on. Otherwise the old preview is
			// cleared, one symbol is built for each linear and then each angular UV entry, and the
			// symbols are sent only if there is at least one.
			if (this.getListener() == null) return;
			this.getListener().clearPreview();

			MeasurementPreviewData data = mediator.getMeasurementPreviewData();
			Sequence symbols = new com.fenvovio.jgl.Array();
			if (data != null) 
			{
                for (int i = 0; i < data.getNumLinearsUV(); i++)
				{
					symbols.add(this.getPreviewSolidChubbySymbol(data.getLinearUV(i), true));
				}

				for (int i = 0; i < data.getNumAngularsUV(); i++)
				{
					symbols.add(this.getPreviewSolidChubbySymbol(data.getAngularUV(i), true));
				}
	
				if (symbols.size() > 0) 
				{
					this.getListener().updatePreview(symbols);
				}
			}
		}

		//----------
		// Observer
		//----------
		public class MyMediatorObserver : com.renvonix.utils.MediatorObserver
		{
			private com.renvonix.engineering.app.MeasurementToolPlugin plugin;

			public override void updateMediatorObserver(Mediator target, Object argument)
			{
				// An inactive mediator restores the listener's default plugin; an active one
				// triggers a redraw of the preview.
				if (!target.isActive()) 
				{
					if (plugin.getListener() != null) plugin.getListener().setDefaultPlugin();
				} 
				else 
				{
					plugin.updatePreview();
				}
			}

			public MyMediatorObserver(com.renvonix.engineering.app.MeasurementToolPlugin plugin, com.renvonix.utils.Mediator observed) : base(observed)
			{
				this.plugin = plugin;
			}
		}
	}
}	
