/*
 * Collects a single target surface for a trim-model operation, together with a reversed flag.
 * Selections made in the design context pass through a nested rebroadcaster. It turns each
 * selected surface or face into a surface instance, or drops it when that surface's design state
 * is suppressed, not applied or pending. getTopologyObjects reads the rebroadcast selection and
 * falls back to a surface set with setSurface. getSurfaceInstance takes the first entry of that
 * result, and canCommit and newOperation rely on it.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;


namespace com.renvonix.design.client
{
	public class TrimModelMediator : TopologyMediator
	{
		/// <summary>
		/// Fallback surface, read by getTopologyObjects only while the rebroadcast selection is
		/// empty; setSurface assigns it without calling noteChanges.
		/// </summary>
		private SurfaceInstance surface;

		private bool reversed;

		private SelectionRebroadcaster rebroadcaster;

		[JavaFlags(0)]
		public TrimModelMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(ITrimModelOperation)))
		{
			surface = null;
			// The mediator is passed twice: once as the owner whose context the rebroadcaster
			// reads, and once as the Notable handed to the base rebroadcaster.
			rebroadcaster = new TrimModelMediator.SurfaceSelectionRebroadcaster(this, this);
		}

		public override bool canCommit()
		{
			bool result;
			if (!base.canCommit())
			{
				result = false;
			}
			else if (getSurfaceInstance() != null)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual SurfaceInstance getSurfaceInstance()
		{
			// Only the first topology object counts; anything other than a SurfaceInstance in that
			// position gives null.
			Sequence topologyObjects = getTopologyObjects();
			SurfaceInstance result = null;
			if (topologyObjects.size() > 0)
			{
				object firstObject = topologyObjects.front();
				if (firstObject is SurfaceInstance)
				{
					result = (SurfaceInstance)topologyObjects.front();
				}
			}
			return result;
		}

		public override Sequence getTopologyObjects()
		{
			Sequence result;
			// A non-empty rebroadcast selection takes priority over the stored surface; when it
			// holds more than one entry, the context selection is cleared.
			if (getRebroadcaster().getRebroadcastSelection().getSelectedElements().size() != 0)
			{
				if (getRebroadcaster().getRebroadcastSelection().getSelectedElements().size() > 1)
				{
					getContext().clearSelection();
				}
				result = getRebroadcaster().getRebroadcastSelection().getSelectedElements();
			}
			else if (surface != null)
			{
				Sequence sequence = new Array();
                sequence.add(surface);
				// The stored surface is written into the rebroadcast selection, so later calls
				// take the first branch and return it from there.
				getRebroadcaster().getRebroadcastSelection().setSelectedElements(sequence);
				result = getRebroadcaster().getRebroadcastSelection().getSelectedElements();
			}
			else
			{
				if (getRebroadcaster().getRebroadcastSelection().getSelectedElements().size() > 1)
				{
					getContext().clearSelection();
				}
				result = getRebroadcaster().getRebroadcastSelection().getSelectedElements();
			}
			return result;
		}

		public override void removeAll()
		{
			getContext().clearSelection();
			surface = null;
			getRebroadcaster().getRebroadcastSelection().clear();
			noteChanges();
		}

		public virtual void setSurface(SurfaceInstance surface)
		{
			this.surface = surface;
		}

		public virtual bool isReversed()
		{
			return reversed;
		}

		public virtual void setReversed(bool isReversed)
		{
			reversed = isReversed;
			// Unlike setSurface, changing this flag calls noteChanges.
			noteChanges();
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			getContext().addCurrentSelectionObserver(rebroadcaster);
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			// The observer is removed first, which stops rebroadcasting before the selection and
			// the stored surface are reset.
			getContext().removeCurrentSelectionObserver(rebroadcaster);
			rebroadcaster.getRebroadcastSelection().clear();
			surface = null;
			base.onDeactivate();
		}

		[JavaFlags(4)]
		public override SelectionRebroadcaster getRebroadcaster()
		{
			return rebroadcaster;
		}

		[JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			SurfaceInstance surfaceInstance = getSurfaceInstance();
			IDesignSurface designSurface = null;
			if (surfaceInstance != null)
			{
				designSurface = surfaceInstance.getDesignSurface();
			}
			// A missing surface is passed on as a null design surface, together with the reversed
			// flag.
			return getFactory().newTrimModelOperation(designSurface, reversed);
		}

		[JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			ITrimModelOperation iTrimModelOperation = (ITrimModelOperation)getCurrentOperation();
			reversed = iTrimModelOperation.isReversed();
			// The reversed flag is restored from the operation, and its targets are put back into
			// the selection through selectTargetTopology.
			selectTargetTopology(iTrimModelOperation.getTargets());
		}

		[JavaFlags(4)]
		public override Container getTopologyInstances(Container topology)
		{
			Sequence sequence = new Array();
			DesignInstance currentDesign = getContext().getCurrentDesign();
			if (currentDesign.isPart())
			{
				PartInstance partInstance = (PartInstance)currentDesign;
				ForwardIterator forwardIterator = topology.start();
				while (!forwardIterator.atEnd())
				{
                    sequence.add(partInstance.findSurfaceInstance((IDesignSurface)forwardIterator.get()));
					((InputIterator)forwardIterator).advance();
				}
			}
			return sequence;
		}

		private SurfaceInstance getSurfaceForFace(FaceInstance face)
		{
			return face.getSurface();
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class SurfaceSelectionRebroadcaster : SelectionRebroadcaster
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private TrimModelMediator mediator;

			public override object rebroadcastObject(object candidate)
			{
				object result;
				// A surface passes through unchanged and a face is replaced by its surface. Either
				// happens only when that surface's state is not suppressed, is applied and is not
				// pending. Any other object maps to null.
				if (candidate is SurfaceInstance)
				{
					if (!mediator.getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)candidate).getStateID()).isSuppressed() && mediator.getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)candidate).getStateID()).isApplied() && !mediator.getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)candidate).getStateID()).isPending())
					{
						result = candidate;
					}
					else
					{
						result = null;
					}
					return result;
				}
				if (candidate is FaceInstance)
				{
					SurfaceInstance surfaceForFace = mediator.getSurfaceForFace((FaceInstance)candidate);
					if (!mediator.getContext().getCurrentDesign().getDesign().getStateForID(surfaceForFace.getStateID()).isSuppressed() && mediator.getContext().getCurrentDesign().getDesign().getStateForID(surfaceForFace.getStateID()).isApplied() && !mediator.getContext().getCurrentDesign().getDesign().getStateForID(surfaceForFace.getStateID()).isPending())
					{
						result = surfaceForFace;
					}
					else
					{
						result = null;
					}
					return result;
				}
				result = null;
				return result;
			}

			public SurfaceSelectionRebroadcaster(TrimModelMediator u, Notable dummy0) : base(dummy0)
			{
				mediator = u;
				if (u == null)
				{
					ObjectImpl.getClass(u);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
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
