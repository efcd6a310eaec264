using System;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.topology;

using com.fenvovio.jgl;
using com.renvonix.design;

namespace com.renvonix.design.client
{
	/// <summary> <p>This sketch mediator deals with a operations that
	/// utilize sketches to perform operations like Thicken Island, 
	/// Thicken Pocket, Boss and Pocket.
	/// </p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IBooleanProducer;com/renvonix/design/IDesignSketchProducer;")]
	public abstract class SketchOperationMediator:DesignStateMediator, IBooleanProducer, IDesignSketchProducer
	{
        virtual public  bool isOverlayControl()
        {
            return overlayControl;
        }
        virtual public  IDesignSketch getPossibleSketch(System.Object candidate)
        {
            if (candidate is IDesignState)
            {
                IDesignState state = (IDesignState)candidate;
                IDesignSketch de_facto_sketch = ((IDesignState)candidate).getDefinedSketch();
                System.Console.Out.WriteLine("\tupdated state in sketchOperationMediator : " + state.getName());
                if (de_facto_sketch != null)
                {
                    System.Console.Out.WriteLine("\t\tdefined sketch name : " + de_facto_sketch.getName());
                }
                else
                {
                    System.Console.Out.WriteLine("\t\tdefined sketch name : " + "no defined sketch");
                }
            }

            // A sketch passes through unchanged, and a state yields its defined sketch, which may
            // be null. Anything else maps to null.
            return (candidate is IDesignSketch) ? ((IDesignSketch)candidate) : ((candidate is IDesignState) ? ((IDesignState)candidate).getDefinedSketch() : null);
        }

		//  interest area to gather sketches:
		public static readonly InterestArea SELECT_SKETCH = new InterestArea("SELECT_SKETCH");
		//	a boolean operator that joins this operation to the rest of the model
		private BooleanOperator operator_Renamed;
		//	the last sketch selected
		private IDesignSketch lastSelectedSketch;
		
		//	This field is used to hook a manual selected to this mediator, otherwise
		//	it is dynamic.  This field is used 
		//	when editing overlays on hold/overlay hold.
		private IDesignSketch hookedSketch;
		//	This field is set to true only when hooked
		//	to an overlay	and also the depth must be nonzero.
		private bool overlayControl = false;
		

        // We will wrap this back end selection watch in a mediator rebroadcaster, since it requires
        // hot fixing prior to being broadcasted to the user interface.
        private SelectionRebroadcaster rebroadcaster;

		/// <summary> <p>This constructs a sketch operation mediator</p>
		///
		/// </summary>
		/// <param name="context">A <code>DesignContext</code> set on this mediator.
		/// </param>
		public SketchOperationMediator(DesignContext context, java.lang.Class validClass):base(context, validClass)
		{
			//	default boolean setting
			operator_Renamed = com.renvonix.topology.BooleanOperator.UNION_OPERATOR;

            // Selection changes are filtered through getPossibleSketch, so the rebroadcast
            // selection holds sketches.
            rebroadcaster = new SketchRebroadcaster(this, this);
		}
		/// <summary> <p>This method gets the operator to use.</p>
		///
		/// </summary>
		/// <returns> <p>The eOperator to use.  See BooleanOperator for details.
		/// </p>
		///
		/// </returns>
		public override BooleanOperator getOperator()
		{
			return operator_Renamed;
		}

		/// <summary> <p>This method gets the last selected sketch.</p>
		///
		/// </summary>
		/// <returns> <p>The sketch last selected, else the hooked sketch if any, otherwise null if no
		/// selection exists.</p>
		///
		/// </returns>
		public virtual IDesignSketch getSketch()
		{
            Selection rebroadcastSelection = rebroadcaster.getRebroadcastSelection();
            // A sketch is only taken up when exactly one element is selected. Zero or several
            // leave lastSelectedSketch unchanged.
            System.Object candidate = (rebroadcastSelection.countSelectedElements() != 1) ? null : rebroadcastSelection.getFirstSelectedElement();
			if (candidate is IDesignSketch && candidate != lastSelectedSketch)
			{
				lastSelectedSketch = (IDesignSketch) candidate;
                // Choosing a new sketch under overlay control, with no hooked sketch, forces the
                // depth back to the shallowest value, 0.0.
                if (overlayControl && hookedSketch == null)
				{
					// set shallowest depth:
					setDepth(new java.lang.Double(0.0));
				}
			}
			IDesignSketch answer;
			// A hooked sketch always wins over the selection. Selecting a different sketch
			// triggers autoCommit, so the preview follows the edit.
			if (hookedSketch != null)
			{
				if (lastSelectedSketch != hookedSketch)
				{
					autoCommit();
				}
				answer = hookedSketch;
			}
			else
			{
				answer = lastSelectedSketch;
			}
			return answer;
		}

		/// <summary> <p>This is a subclass method that indicates whether the
		/// mediator has met all its criteria for commit.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>boolean</code> <code>true</code> if we have a sketch,
		/// <code>false</code> else.</p>
		///
		/// </returns>
		public override bool canCommit()
		{
            bool answer = isSketchValid();
			return answer;
		}

		/// <summary> <p>This method returns a flag indicating whether the sketch being
		/// operated on is valid.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>boolean</code> , <code>true</code> if the sketch is
		/// available, <code>false</code> if it is unavailable or null.</p>
		///
		/// </returns>
		public virtual bool isSketchValid()
		{
            IDesignSketch sketch = getSketch();
			return sketch != null && isSketchAvailable(sketch);
		}
		
		/// <summary> <p>This method removes and clears all the content
		/// in sketch operation selection.
		///
		/// </summary>
		public override void  removeAll()
		{
			base.removeAll();
			lastSelectedSketch = null;
			noteChanges();
		}
		
		/// <summary> <p>This subclass method is used to select all sketches
		/// available in a part.  This alters the current selection.</p>
		///
		/// </summary>
		/// <param name="objects">A <code>Container</code> holding objects to be selected.
		///
		///
		/// </param>
		public override void  selectAll(Container objects)
		{
			// Cleared first, so getSketch picks up the new selection rather than a stale sketch.
			lastSelectedSketch = null;
			base.selectAll(objects);
		}
		
		/// <summary> <p>This method sets an operator mechanism to the current operation </p>
		///
		/// </summary>
		/// <param name="newOperator">A BooleanOperator, the operator to set.
		///
		///
		/// </param>
		public override void  setOperator(BooleanOperator newOperator)
		{
			// A repeat of the current operator causes no change notification.
			if (!this.operator_Renamed.Equals(newOperator))
			{
				this.operator_Renamed = newOperator;
                noteChanges();
			}
		}
		
		/// <summary> <p><code>true</code> controls an overlay, <code>false</code> for an operation</p>
		///
		/// </summary>
		/// <param name="flag">A <code>boolean</code>,  <code>true</code> if taking command
		/// from an overlay control, <code>false</code> for an operation.  If <code>true</code>,
		/// it is <b>forced</b> to the minimum possible depth, which for an operation is unlimited to begin
		/// with so it has no effect in operations.
		///
		/// </param>
		public virtual void  setIsOverlayControl(bool flag)
		{
			overlayControl = flag;
		}

		/// <summary> <p>This method hooks the mediator to a particular manually selected sketch for an operation.  This
		/// is how an operation can be hooked to an overlay and controlled by it.</p>
		///
		/// </summary>
		/// <param name="sketch">An <code>IDesignSketch</code> set directly into this mediator.
		///
		/// </param>
		public virtual void  setHookedSketch(IDesignSketch sketch)
		{
			this.hookedSketch = sketch;
		}
		
		/// <summary> <p>This method gets the sketches for the selected objects.</p>
		///
		/// </summary>
		/// <returns> <p><code>Sequence</code> all the selected sketches.</p>
		///
		/// </returns>
		public virtual Sequence getSketches()
		{
            return rebroadcaster.getRebroadcastSelection().getSelectedElements();
		}
		
		/// <summary> <p>This subclass method is called when the mediator
		/// becomes the active context.  This method should be overridden and
		/// used to deterministically predict what client side processing should
		/// result from gaining mediator status.</p>
		///
		/// </summary>
		public override void  onActivate()
		{
			base.onActivate();

            getContext().addCurrentSelectionObserver(this.rebroadcaster);
		}

		/// <summary> <p>This subclass method is called when the mediator
		/// loses the active context status.  This method should be
		/// overridden to undo the affects of mediator aggregation
		/// when the mediator becomes active.</p>
		///
		/// </summary>
		public override void  onDeactivate()
		{
            getContext().removeCurrentSelectionObserver(this.rebroadcaster);
            // The rebroadcast selection, hook and overlay flag are all reset, so the next
            // activation starts unhooked and in operation mode.
            this.rebroadcaster.getRebroadcastSelection().clear();
			this.lastSelectedSketch = null;
			this.hookedSketch = null;
			this.overlayControl = false;
			base.onDeactivate();
		}
		
		/// <summary> <p>This subclass method is called after a save to the database
		/// has successfully occurred.  It should be implemented by subclass
		/// contexts that need to reset themselves after save.  After calling
		/// this method, the context is expected to be in the state it was
		/// at the time it was first loaded.<p>
		///
		///
		/// </summary>
		public override void  onPostCommitReset()
		{
            this.rebroadcaster.getRebroadcastSelection().clear();
			this.lastSelectedSketch = null;
			this.hookedSketch = null;
		}

		/// <summary> <p>This is an abstraction of how previews automatically commit
		/// as you modify their parameters and values..</p>
		///
		/// </summary>
		/// <returns> <p>A <code>boolean</code> <code>true</code> if it is alright
		/// to auto commit, <code>false</code> else.  Without this reasoning about autoCommit(),
		/// the sketch based modelers would produce duplicate designs each time the depth or
		/// operation combo updated.
		/// </p>
		///
		/// </returns>
		public virtual bool autoCommit()
		{
			// The flag stops re-entry. A second call made while the preview is still applying does
			// not apply it again, which would otherwise duplicate designs. The result is always
			// true.
			if (!isUpdatingAutoCommit())
			{
				setIsUpdatingAutoCommit(true);
				applyPreviewOperation();
			}
			return true;
		}

		/// <summary> <p>This subclass method is called by <code>commit()</code>
		///	so that operations that support depth and overlay controlled
		/// operations may set it.</p>
		///
		/// </summary>
		/// <param name="depth">A <code>Double</code> value.
		/// </param>
		public virtual void  setDepth(System.Object depth)
		{
		}
		// rebroadcasts the sketches of the selected objects
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class SketchRebroadcaster : SelectionRebroadcaster
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private SketchOperationMediator mediator;

			// We broadcast sketches, which are taken from the particular selected objects.
			public override System.Object rebroadcastObject(System.Object candidate)
			{
				return mediator.getPossibleSketch(candidate);
			}
			public SketchRebroadcaster(SketchOperationMediator mediator, com.renvonix.utils.Notable notable):base(notable)
			{
				this.mediator = mediator;
				if (mediator == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
				}
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
