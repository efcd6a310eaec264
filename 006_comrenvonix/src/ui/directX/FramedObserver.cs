using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;

namespace com.renvonix.ui.directX
{
	/**
	 * Updates a FrameAdapter subtree whenever its Selection
	 * changes. Selection objects which have associated FigureOverlays
	 * and ImageOverlays will be highlighted; selection objects which
	 * have associated visual adapters will be displayed in special
	 * frames.
	 *
	 * <p>
	 *
	 * Invoke setPrimarySetFrame with one of its children before
	 * updating with add.
	 *
	 * @see com.renvonix.utils.Selection
	 */
	abstract public partial class FramedObserver : com.renvonix.utils.SelectionObserver
	{		
		/**
		 * The default alpha component (0xff000000) used by getAlphaComponent.
		 */
		public const int DEFAULT_ALPHA_COMPONENT = unchecked((int)0xff000000);
		
		/**
		 * Invoker for guaranteed SelectionObserver behavior.
		 */
		private readonly UpdateFramedSelectionInvoker updateFramedSelectionInvoker;
		
		/**
		 * Values - visual adapters used to substitute for visual
		 * objects already being used elsewhere.
		 */
		private com.fenvovio.jgl.Sequence substituteFrames;
		
		/**
		 * The canvas whose frames show the selection.
		 */
		private GeometryCanvas canvas;
		
		/**
		 * Values - selected overlays being substituted for.
		 */
		private com.fenvovio.jgl.Sequence substitutedOverlays;
		
		/**
		 * value - frame which which should be cleared upon emptying a
		 * selection -- normally the frame you placed the
		 * framedObserver into.
		 */
		private FrameAdapter primarySetFrame;
		
		/**
		 * value - frame with may also be cleared upon emptying a
		 * selection. This is usually used to display higher-priority
		 * versions of the primary frame's decorations.
		 */
		private FrameAdapter secondarySetFrame;
		
		/**
		 * value - a reference used by refresh to update the display in
		 * case of a paint.
		 */
		private com.renvonix.utils.Selection lastSelection;
		
		/**
		 * count - not necessarily size, of values.
		 */
		private int usedSubstituteCount;
		
		/**
		 * value - priority of the overlays attached to the
		 * operator. Higher priority overlays override lower ones.
		 */
		private int selectionPriority;
		
		/**
		 * value - color with which to highlight this operator's Figures
		 * and/or Images.
		 */
		private int selectionColor;
		
		public FramedObserver(GeometryCanvas canvas, int selectionPriority, int selectionColor)
		{
			// The method name is bound by reflection, so renaming updateFramedSelection breaks
			// asynchronous updates.
			updateFramedSelectionInvoker = new UpdateFramedSelectionInvoker(this, "updateFramedSelection");
			// Substitute frames are pooled and reused across selections rather than recreated.
			substituteFrames = new com.fenvovio.jgl.Array();
			substitutedOverlays = new com.fenvovio.jgl.SList();
			this.canvas = canvas;
			this.selectionPriority = selectionPriority;
			this.selectionColor = selectionColor;
		}
		
		/**
		 * Returns the GeometryCanvas of this FramedObserver.
		 */
		public virtual GeometryCanvas getCanvas()
		{
			return canvas;
		}
		
		/**
		 * Called in case of a paint. Forces an update at the next frame
		 * using the last selection.
		 *
		 * @see "GeometryCanvas" "(re)paint"
		 */
		public virtual void refresh()
		{
			// Nothing to redraw until a first selection has been seen.
			if (!(lastSelection == null))
			{
				updateSelectionObserver(lastSelection, null);
			}
		}
		
		/**
		 * Indicates the primarySetFrame which is cleared on an empty
		 * selection and set on a non-empty one. The primary set frame
		 * is the frame used for non-priority substitution, and is the
		 * primary frame given in the constructor of this
		 * observer. 
		 *
		 * <p>
		 *
		 * Each selection is undone before the frame is returned.
		 *
		 * <p>
		 *
		 * Changing the set frame, similarly to any use of
		 * updateSelection, will rebuild the substituted frames for the
		 * most recent selection during the next paint.
		 *
		 * @see "GeometryCanvas" "getSetFrame, getRelativeSetFrame"
		 *
		 * @see #secondarySetFrame
		 * @see com.renvonix.utils.Selection#isClearLater
		 */
		public virtual void setPrimarySetFrame(FrameAdapter primarySetFrame)
		{
			this.primarySetFrame = primarySetFrame;
		}
		
		/**
		 * Indicates a secondaySetFrame which is cleared on an empty
		 * selection and set on a non-empty one. If you intend to make
		 * the secondary frame a child of the primary set frame (which
		 * is a good idea), you should add it to the primary frame
		 * BEFORE setting either frame.
		 *
		 * <p>
		 *
		 * Each oldselection is undone before the new frame is
		 * selected.
		 *
		 * <p>
		 *
		 * Changing the set frame, similarly to any use of
		 * updateSelection, will rebuild the substituted frames for the
		 * most recent selection during the next paint.
		 *
		 * @see "GeometryCanvas" "getSetFrame, getRelativeSetFrame"
		 *
		 * @see #primarySetFrame
		 * @see com.renvonix.utils.Selection#isClearLater
		 */
		public virtual void setSecondarySetFrame(FrameAdapter secondarySetFrame)
		{
			this.secondarySetFrame = secondarySetFrame;
		}
		
		/**
		 * Changes the selection color.
		 */
		public virtual void setSelectionColor(int selectionColor)
		{
			this.selectionColor = selectionColor;
		}
		
		/**
		 * Updates the selection in the appropriate frames. 
		 *
		 * @see "GeometryCanvas" freeze
		 *
		 * @see com.renvonix.utils.Selection#isClearLater
		 *
		 * @see #setPrimarySetFrame
		 * @see #setSecondarySetFrame
		 */
		public override void updateSelectionObserver(com.renvonix.utils.Selection selection, object argument)
		{
			// Off the canvas thread the work is queued asynchronously, so the update may run after
			// this call returns.
			if (canvas.getInvokeRequired())
			{
				canvas.invokeAsync(updateFramedSelectionInvoker, new object[]{selection, argument});
			}
			else {updateFramedSelection(selection, argument);}
		}
		
		/**
		 * Override to substitute selection visuals with a different
		 * default alpha value. Returns DEFAULT_ALPHA_COMPONENT by
		 * default.
		 */
		public virtual int getAlphaComponent(object original)
		{
			return DEFAULT_ALPHA_COMPONENT;
		}
		
		/**
		 * Override to provide primary frame selections using
		 * substituted visual adapters. Returns null by default. A
		 * substitute visual element must be associated with an
		 * visual adapter by findVisualForObject.
		 *
		 * @see "GeometryCanvas" "findVisualForObject"
		 */
		public virtual com.fenvovio.jgl.Sequence getPrimarySubstitutes(object original)
		{
			return null;
		}
		
		/**
		 * Override to provide secondary frame selections using
		 * substituted visual adapters. Returns null by default.
		 */
		public virtual com.fenvovio.jgl.Sequence getSecondarySubstitutes(object original)
		{
			return null;
		}
		
		/**
		 * Override to substitute selection visuals with a translated
		 * visual. Returns TransformXYZ.IDENTITY_TRANSFORM by
		 * default.
		 */
		public virtual TransformXYZ getSubstituteTransform(object original)
		{
			return TransformXYZ.IDENTITY_TRANSFORM;
		}
		
		/**
		 * The workhorse of population. Used by getPrimarySubstitutes and
		 * getSecondarySubstitutes. Adds the substitute frame to the
		 * appropriate frame, with transform and alpha components (if
		 * alpha is valid).
		 *
		 * <p>
		 *
		 * If the substitute is in fact an visual adapter, it is added
		 * to the substituteFrames list, which is refilled once for
		 * each different substituting of the same visual adapter in a
		 * selection.
		 *
		 * @see "GeometryCanvas" "findVisualForObject"
		 */
		private void addSubstitute(FrameAdapter setFrame, object original, TransformXYZ transform, int alpha)
		{
			FrameAdapter substituteFrame;
			
			// Reuses a pooled frame when one is free; otherwise grows the pool. Both paths advance
			// usedSubstituteCount.
			if (usedSubstituteCount < substituteFrames.size())
			{
				substituteFrame = (FrameAdapter) substituteFrames.at(usedSubstituteCount++);
			}
			else {
				substituteFrame = canvas.newFrameAdapter();
				substituteFrames.add(substituteFrame);
				usedSubstituteCount++;
			}
			
			IVisualAdapter visualAdapter =
				(original is IVisualAdapter)? (IVisualAdapter) original
				: canvas.findVisualForObject(original);
			
			// A pooled slot is taken even when nothing visual is found; the overlay path leaves it
			// empty until the next reset.
			if (visualAdapter != null)
			{
				substituteFrame.addVisual(visualAdapter);
				setFrame.addChild(substituteFrame);
				substituteFrame.setTransform(transform);
				// Only a non-default alpha forces the color. For example, selectionColor 0x00ff00
				// with alpha 0x80000000 gives 0x8000ff00 with override on.
				if (alpha != DEFAULT_ALPHA_COMPONENT)
				{
					substituteFrame.setColor(((selectionColor & 0x00ffffff) | alpha));
					substituteFrame.setColorOverride(true);
				}
				else {
					substituteFrame.setColor(selectionColor);
					substituteFrame.setColorOverride(false);
				}
			}
			else {
				//	Look For Overlay Adapters
				
				OverlayAdapter overlayAdapter = selectOverlayAdapter(original);
				
				if (overlayAdapter != null)
				{
					// Recorded so resetSubstitutes can deselect it before the next selection.
					substitutedOverlays.add(overlayAdapter);
				}
			}
		}

        private void addVisualsToSet(FrameAdapter setFrame, object original, com.fenvovio.jgl.Sequence substitutes,
                                     TransformXYZ transform)
        {
            // The alpha is read once per selected object and shared by all of its substitutes.
            var alpha = getAlphaComponent(original);

            if (substitutes != null)
            {
                // Each element must be a Pair of an original object and its TransformXYZ.
                ForwardIterator substitutForwardIterator = substitutes.start();

                while (substitutForwardIterator.hasMoreElements())
                {
                    var pair = (Pair) substitutForwardIterator.nextElement();

                    addSubstitute(setFrame, pair.first, (TransformXYZ) pair.second, alpha);
                }
            }
            else if (!transform.Equals(TransformXYZ.IDENTITY_TRANSFORM))
            {
                addSubstitute(setFrame, original, transform, alpha);
            }
            else {
                ////////////////////////////////////////////////
                //
                //	Add the frame, if it exists!!!
                //
                var sourceAdapter = canvas.findFrameForObject(original);

                if (sourceAdapter != null)
                {
                    setFrame.addVisualFrame(sourceAdapter);
                }
            }
        }
		
		private void deselectOverlayAdapter(object @object)
		{
            OverlayAdapter overlayAdapter = canvas.findFigureOverlayForObject(@object);

			// Figure overlays take precedence; the image overlay is checked only when there is
			// none.
			if (overlayAdapter == null)
			{
				overlayAdapter = canvas.findImageOverlayForObject(@object);
			}
			
			if (overlayAdapter != null)
			{
				// Deselects at this observer's priority only, leaving higher-priority selections
				// alone.
				overlayAdapter.deselect(selectionPriority);
			}
		}
		
		private void populateSelectionAdapters(com.renvonix.utils.Selection selection)
		{
			// Both set frames and all substitutes are cleared first, so every call rebuilds the
			// whole display from the current selection.
			resetSetFrame(primarySetFrame);
			resetSetFrame(secondarySetFrame);
			resetSubstitutes();
			
			ForwardIterator selectionForwardIterator = selection.getSelectedElements().start();
			
			while (selectionForwardIterator.hasMoreElements())
			{
				object @object = selectionForwardIterator.nextElement();
				
				// Selected overlays are highlighted whether or not any set frame exists.
				selectOverlayAdapter(@object);

				TransformXYZ transform = getSubstituteTransform(@object);
				
				if (primarySetFrame != null)
				{
					addVisualsToSet(primarySetFrame, @object, getPrimarySubstitutes(@object), transform);
				}
				
				if (secondarySetFrame != null)
				{
					addVisualsToSet(secondarySetFrame, @object, getSecondarySubstitutes(@object), transform);
				}
			}
			
			ForwardIterator addedIterator = selection.getAddedElements().start();
			
			while (addedIterator.hasMoreElements())
			{
				// Added elements are selected again, since they may be missing from
				// getSelectedElements.
				selectOverlayAdapter(addedIterator.nextElement());
			}
			
			ForwardIterator removedIterator = selection.getRemovedElements().start();
			
			while (removedIterator.hasMoreElements())
			{
				// Removed elements run last, so their highlight is cleared after this pass.
				deselectOverlayAdapter(removedIterator.nextElement());
			}
		}
		
		private void resetSetFrame(FrameAdapter setFrame)
		{
			if (!(setFrame == null))
			{
				setFrame.removeAllVisuals();
				setFrame.removeAllChildren();
			}
		}
		
		private void resetSubstitutes()
		{
			// Counts down to zero, marking every pooled frame free again while keeping them for
			// reuse.
			while (usedSubstituteCount > 0)
			{
				((FrameAdapter) substituteFrames.at(--usedSubstituteCount)).removeAllVisuals();
			}
			
			ForwardIterator iterator = substitutedOverlays.start();
			
			while (iterator.hasMoreElements())
			{
				((OverlayAdapter) iterator.nextElement()).deselect();
			}
			
			substitutedOverlays.clear();
		}
		
		private OverlayAdapter selectOverlayAdapter(object @object)
		{
            OverlayAdapter overlayAdapter = canvas.findFigureOverlayForObject(@object);

			if (overlayAdapter == null)
			{
				overlayAdapter = canvas.findImageOverlayForObject(@object);
			}
			
			if (overlayAdapter != null)
			{
				overlayAdapter.select(selectionPriority, selectionColor);
			}
			
			return overlayAdapter;
		}
		
		private void updateFramedSelection(com.renvonix.utils.Selection selection, object argument)
		{
			// Stored before the lock, so refresh replays even a selection whose update later
			// throws.
			this.lastSelection = selection;
			System.Object tempSyncObject;
			tempSyncObject = canvas.getSynchronizer();
			// Selection state and frames change only while the canvas synchronizer is held; the
			// finally block always releases it.
			System.Threading.Monitor.Enter(tempSyncObject);
			try
			{
				//	Note: we defer calls to COM while updating selection
				//	to prevent deadlocks!!
				
				if (!selection.isClearLater())
				{
					canvas.suspendRender();
				}
				
				populateSelectionAdapters(selection);
				
				// Invalidates and updates while still holding the lock, so the redraw sees the
				// completed frames.
				canvas.invalidate();
				canvas.update();
				
				if (!selection.isClearLater())
				{
					canvas.resumeRender(false);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(tempSyncObject);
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
		
		[com.ms.vjsharp.cor.JavaFlags(50)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private sealed class UpdateFramedSelectionInvoker:com.ms.lang.Delegate
		{
			public UpdateFramedSelectionInvoker(System.Object @object, System.String method):base(@object, method, "()V")
			{
			}
			public void  invoke(com.renvonix.utils.Selection selection, System.Object argument)
			{
				((UUpdateFramedSelectionInvoker) this.__sysDelegate).Invoke(selection, argument);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(System.Object @object, System.String method)
			{
				System.Type type = typeof(UUpdateFramedSelectionInvoker);
				if (method == null)
					throw new java.lang.NullPointerException();
				return System.Delegate.CreateDelegate(type, @object, method);
			}
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Object dynamicInvokeHelper(System.Object[] args)
			{
				// Copies exactly two arguments, matching the selection and argument of
				// updateFramedSelection.
				UUpdateFramedSelectionInvoker target = ((UUpdateFramedSelectionInvoker) this.__sysDelegate);
				System.Object[] arguments = new System.Object[args.Length];
				arguments[0] = args[0];
				arguments[1] = args[1];
				return target.DynamicInvoke(arguments);
			}
			[com.ms.vjsharp.cor.JavaFlags(32818)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.InnerAttribute]
			internal delegate void UUpdateFramedSelectionInvoker(com.renvonix.utils.Selection selection, System.Object argument);
		}
	}
}
