namespace com.renvonix.engineering.ui
{
	using com.renvonix;
	using com.renvonix.engineering.app;
	using com.renvonix.engineering.client;

	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;

	using com.ms.vjsharp.cor;
	
	/// <summary>
	/// A Front-side hook for Components and their view.  This class parallels
	/// Component's WFC-object.  From this class it is possible to establish a pointer
	/// to other wfc-software objects.  Never the less, having access to many of these
	/// wfc-software objects is useful.  Accessability is determined by parentChain or
	/// unique key features which can be asccessed through Component's interface.
	/// </summary>
	public class ComponentFrameAdapter : FrameAdapter
	{
		[JavaFlags(4)]
		public IBlockComponent component;
		private IRemoteNameProducer owner;
		/// <summary>
		/// A component frame always has no parent frame and uses the component as its source.
		/// </summary>
		public ComponentFrameAdapter(GeometryCanvas canvas, IBlockComponent component) : base(canvas, component, null)
		{
			this.component = component;
		}
		public virtual FrameAdapter getHighlightFrame()
		{
			return this;
		}
		[JavaFlags(4)]
		public override void onFrameRemove(bool deferComCalls)
		{
			// Children are cleared and the component is released before the base removal runs.
			clearRecursive(deferComCalls);
			this.component = null;
			base.onFrameRemove (deferComCalls);
		}
		public override void updateSource()
		{
			// Old meshes are released first, so a component with no figure ends up drawing
			// nothing.
			releaseAllMeshes();
			FigureUV tempFigure = component.getFigure();
			if (tempFigure != null)
			{
				// Constraint symbols are refreshed only when a figure exists.
				updateConstraintSymbols();
				// The copy keeps the segment change below off the component's own figure.
				FigureUV copiedFigure = tempFigure.copy();

				// Some tweakage for silk-screen, to make these take larger numbers
				if (component is IBlockPrimitive && getCanvas().getListener() is BlockListener)
				{
					int numSegments = ((BlockListener) getCanvas().getListener()).getSceneBuilder().getFigureSegmentCount();
					// Primitives under a BlockListener get twice the scene builder's segment count
					// for smoother curves.
					copiedFigure.setSegmentCount(2 * numSegments);
				}
				newWireMesh(copiedFigure, true);
			}
		}
		[JavaFlags(4)]
		public virtual void updateConstraintSymbols()
		{
			ComponentFrameAdapter cfa = this;
			if (component is IBlockPrimitive)
			{
				// Symbols are removed unless every condition below holds: a primitive, a
				// BlockListener not in silent mode, and a context showing constraints.
				bool destroySymbols = true;
				GeometryListener gl = getCanvas().getListener();
				if (gl is BlockListener)
				{
					BlockListener blockListener = (BlockListener) gl;
					if (blockListener.isInSilentMode() == false)
					{
						// The listener's context is cast to EngineeringContext with no type check,
						// so another context type throws here.
						if (blockListener.getContext().getShowConstraints())
						{
						ConstraintSymbolFrameBuilder constraintBuilder = blockListener.getConstraintSymbolFrameBuilder();
						constraintBuilder.generateSymbols(cfa, (IBlockPrimitive) component);
                            destroySymbols = false;
						}
					}
				}
				if (destroySymbols)
				{
					cfa.removeConstraintSymbols();
				}
			}
		}
		private void removeConstraintSymbols()
		{
			FrameAdapter constraintSymbolFrame = getConstraintSymbolFrame();
			if (constraintSymbolFrame != null)
			{
				constraintSymbolFrame.clearRecursive();
				constraintSymbolFrame.remove();
			}
		}
		[JavaFlags(4)]
		public virtual FrameAdapter getConstraintSymbolFrame()
		{
			// The constraint symbol frame is the first child with no source; other children must
			// all have one.
			int count = countChildren();
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					FrameAdapter explodedFrame = getChild(i);
					if (explodedFrame.getSource() == null)
					{
						return explodedFrame;
					}
				}
			}
			return null;
		}

        public virtual void setOwner(IRemoteNameProducer owner)
        {
		this.owner = owner;
        }

        public virtual IRemoteNameProducer getOwner()
        {
            return owner;
        }
	}
}
