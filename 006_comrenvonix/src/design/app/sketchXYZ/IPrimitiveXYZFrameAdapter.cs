/*
 * Keeps a canvas frame in step with one sketch primitive. updateSource clears the frame's children
 * and rebuilds them only for a figure primitive that is not driven, or whose figure is a NodeXYZ.
 * It draws a wire mesh of the figure, then adds constraint symbols through the sketch listener's
 * builder when the context shows constraints, or removes them when it does not. onFrameRemove
 * clears the children and drops the primitive before the base removal; the owner field is only
 * stored and returned.
 */
using com.renvonix.utils;
using com.renvonix.design.sketchXYZ;

namespace com.renvonix.design.app.sketchXYZ
{
	using com.renvonix.ui.directX;

	public class IPrimitiveXYZFrameAdapter : FrameAdapter
	{
		private IPrimitiveXYZ primitive;
		private IRemoteNameProducer owner;

		public IPrimitiveXYZFrameAdapter(GeometryCanvas canvas, IPrimitiveXYZ primitive) : base(canvas, primitive, null)
		{
			this.primitive = primitive;
		}

		public override void onFrameRemove(bool deferComCalls)
		{
			// Children are cleared while the primitive is still set; nulling it afterwards makes a
			// later updateSource find nothing, since a null reference never passes the type check.
			clearRecursive(deferComCalls);
			primitive = null;
			base.onFrameRemove(deferComCalls);
		}

		public override void updateSource()
		{
			var _this = this;
			_this.clearRecursive();
			
			if (primitive is IFigurePrimitiveXYZ)
			{
				IFigurePrimitiveXYZ iFigurePrimitive = (IFigurePrimitiveXYZ)primitive;
				
				// Driven figures other than nodes get no mesh, so their frame stays empty after
				// the clear above.
				if (!iFigurePrimitive.isDriven() || iFigurePrimitive.getFigure() is com.renvonix.geometry.NodeXYZ)
				{
					var fig = primitive.getFigure();
					if (fig != null)
					{
						newWireMesh(fig, true);

						var gListener = getCanvas().getListener();

						if (primitive is IFigurePrimitiveXYZ)
						{
							SketchXYZListener listener = null;
							// With any other listener type nothing is done about constraint
							// symbols.
							if (gListener is SketchXYZListener)
								listener = (SketchXYZListener)gListener;
							
							if (listener != null)
							{
								if (listener.getContext().getShowConstraints())
								{
									var builder = listener.getConstraintSymbolFrameBuilder();
									builder.generateSymbols(this, primitive);
								}
								else
									_this.removeConstraintSymbols();
							}
						}

					}
				}

			}
		}

		public virtual void setOwner(IRemoteNameProducer owner)
		{
			this.owner = owner;
		}

		public virtual IRemoteNameProducer getOwner()
		{
			return owner;
		}

		private void removeConstraintSymbols()
		{
			// With no children there is nothing to remove; otherwise the first child and its
			// descendants are cleared and detached.
			var child = (countChildren() <= 0) ? null : getChild(0);

			if (child != null)
			{
				child.clearRecursive();
				child.remove();
			}
		}
	}
}
