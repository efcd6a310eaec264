namespace com.renvonix.ui.directX
{
	/**
	* A Facet for initializing and updating a tree of FrameAdapter
	*/
    
	abstract public class FrameBuilder
	{
		/**
		* The priority for a FrameAdapter mesh that has not been
		* explicitly given one.
		*/
		public const int UNKNOWN_MESH_PRIORITY = 0;
		
		/**
		* canvas provides super classes with access to their
		* associated GeometryCanvas.
		*/
		protected internal readonly GeometryCanvas canvas;
		
		/**
		* Creates a FrameBuilder for the indicated canvas.
		*
		* @see GeometryCanvas#newFrameBuilder
		*/
		public FrameBuilder(GeometryCanvas canvas)
		{
			this.canvas = canvas;
		}
		
		/**
		* Returns the GeometryCanvas associated with this
		* FrameBuilder.
		*/
		public virtual GeometryCanvas getCanvas()
		{
			return canvas;
		}
		
		/**
		* For each child of the parent which is itself styled -- i.e.,
		* has children and no meshes of its own --, removes all
		* children and removes all meshes.
		*
		* <p>See the precondition on updateStyledFrameSet.
		*/
		public static void removeStyledChildren(FrameAdapter parent)
		{
			removeStyledChildren(parent, false);
		}
		
		/**
		* @see #removeStyledChildren(FrameAdapter)
		* @see FrameSpecializer#newFrameSubAdapter
		*/
		public static void removeStyledChildren(FrameAdapter parent, bool deferComCalls)
		{
			// Captures the child count before the loop; the loop only empties styled children and
			// never detaches them, so indices stay valid.
			int numberChildren = parent.countChildren();
			
			for (int i = 0; i < numberChildren; i++)
			{
				FrameAdapter child = parent.getChild(i);
				
				// Children are emptied before the parent drops them, so a styled child reused
				// later holds no stale grandchildren or visuals.
				if (child.countChildren() > 0)
				{
					child.removeAllChildren(deferComCalls);
					child.removeAllVisuals(deferComCalls);
				}
			}
			
			// Also remove any children and visuals that parent has
			
			parent.removeAllChildren(deferComCalls);
			parent.removeAllVisuals(deferComCalls);
		}
		
		/**
		* For each child of the parent, removes all grandchildren --
		* i.e., each child's children -- and removes all meshes from
		* each child.
		*
		* <p>This utility method allows styled subclasses to easily
		* implement the removeGrandchildren methods of
		* StyledFrameSpecializer instances.
		*
		* @see StyledFrameSpecializer#removeGrandchildren
		* @see #updateStyledFrameSet
		*/
		public static void removeStyledGrandchildren(FrameAdapter parent)
		{
			// Unlike removeStyledChildren, the children stay attached to parent, so line-style
			// frames found later by hasLineStyle can be reused.
			int numberChildren = parent.countChildren();
			
			for (int i = 0; i < numberChildren; i++)
			{
				FrameAdapter child = parent.getChild(i);
				
				child.removeAllChildren();
				child.removeAllVisuals();
			}
		}
		
		/**
		* Initializes and updates the frame tree associated with a
		* vector of canvas objects.
		*
		* <p>
		* Each object in the passed container -- updated or new --
		* will be associated with a child of parent. The same is true
		* for each child of a line-styled child of parent.
		*
		* <p>
		* <strong>Precondition</strong>: no FrameAdapter which is a
		* child of parent must have both children and meshes. If a
		* primary frame is a child of parent, then it satisfies this
		* precondition.
		*/
		public virtual void updateFrameSet(com.fenvovio.jgl.Container container, FrameAdapter parent, FrameSpecializer specializer)
		{
			updateFrameSet(container, parent, false, specializer);
		}
		
		/**
		* Initializes and updates the frame tree associated with a
		* vector of canvas objects clustered by line style.
		*
		* <p>
		* Each object in the passed container -- updated or new --
		* will be associated either with a child of parent which is
		* directly beneath parent or with a child of such a parent.
		*
		* <p>
		* <strong>Precondition</strong>: no FrameAdapter which is a
		* child of parent must have both children and meshes. If a
		* primary frame is a child of parent, then it satisfies this
		* precondition.
		*
		* @see FrameSpecializer
		*/
		public virtual void updateStyledFrameSet(com.fenvovio.jgl.Container container, FrameAdapter parent, StyledFrameSpecializer specializer)
		{
			updateFrameSet(container, parent, false, specializer);
		}
		
		/** 
		* Updates the frame tree associated with a vector of canvas
		* objects. Overrides initialize to update, instead, existing
		* frames given to it.
		*
		* <p>
		* Each object in the passed container -- updated or new --
		* will be associated with a child of parent. The same is true
		* for each child of a line-styled child of parent.
		*
		* <p>
		* <strong>Precondition</strong>: no FrameAdapter which is a
		* child of parent must have both children and meshes. If a
		* primary frame is a child of parent, then it satisfies this
		* precondition.
		*/
		public virtual void updateFrameSet(com.fenvovio.jgl.Container container, FrameAdapter parent, bool releaseVisualMeshes, FrameSpecializer specializer)
		{
			// Stays null for an unstyled specializer, so internalUpdateFrame never looks up or
			// records style frames in that case.
			com.fenvovio.jgl.OrderedMap styleFrameMap = null;
			
			if (specializer is StyledFrameSpecializer)
			{
				// Styled parents are emptied down to the grandchildren, so objects in the
				// container are reattached under fresh line-style frames.
				removeStyledChildren(parent);
				// Fresh for each pass, so a line style gets one frame per call even when many
				// objects share it.
				styleFrameMap = new com.fenvovio.jgl.OrderedMap();
			}
			else {
				// Unstyled frames are simply detached; each object is added back below as it is
				// met.
				parent.removeAllChildren();
			}
			
			java.util.Enumeration e = container.elements();
			while (e.hasMoreElements())
			{
				internalUpdateFrame(e.nextElement(), parent, releaseVisualMeshes, styleFrameMap, specializer);
			}
		}
		
		public virtual void updateFrame(object @object, FrameAdapter parent, bool releaseVisualMeshes, FrameSpecializer specializer)
		{
			// A null style map makes findFrameAdapter scan parent's children by hasLineStyle.
			internalUpdateFrame(@object, parent, releaseVisualMeshes, null, specializer);
		}
		
		public virtual void updateFrame(object @object, FrameAdapter parent, bool releaseVisualMeshes, com.fenvovio.jgl.OrderedMap styleFrameMap, StyledFrameSpecializer specializer)
		{
			internalUpdateFrame(@object, parent, releaseVisualMeshes, styleFrameMap, specializer);
		}
		
		private void internalUpdateFrame(object @object, FrameAdapter parent, bool releaseVisualMeshes, com.fenvovio.jgl.OrderedMap styleFrameMap, FrameSpecializer specializer)
		{
			// Stays true for a new frame and for a reinitialized one; only a found frame that
			// needs no reinitialization is updated in place.
			bool needsInitialization = true;
            FrameAdapter objectFrame =
                canvas.findFrameForObject(@object);

			if (objectFrame == null)
			{
				//	Create Frame for this object!
				
				objectFrame = canvas.newFrameForObject(@object);
			}
			else if (specializer.mustReInitialize(@object))
			{
				// Meshes are released only when the caller asks; visuals are always removed, since
				// initialize will rebuild them.
				if (releaseVisualMeshes)
				{
					objectFrame.releaseAllMeshes();
				}
				
				objectFrame.removeAllVisuals();
			}
			else {needsInitialization = false;}
			
			if (specializer is StyledFrameSpecializer)
			{
				////////////////////////////////////////////////
				//
				//	1. Get Common Attributes Of This Vector, Such As: 
				//	   Color, LineStyle, MeshOptions, etc....
				
				com.renvonix.geometry.LineStyle lineStyle = ((StyledFrameSpecializer)specializer).getLineStyle(@object);
				
				// An object with no line style goes directly under parent, like the unstyled case.
				if (lineStyle == null)
				{
					// The parent check skips re-adding a frame that is already attached there.
					if (!parent.Equals(objectFrame.getParent()))
					{
						parent.addChild(objectFrame);
					}
				}
				else if (lineStyle.getIsVisible())
				{
                    FrameAdapter lineFrame = findFrameAdapter(parent, styleFrameMap, lineStyle);

					if (lineFrame == null)
					{
						lineFrame = parent.newChild();
						
						// Recording the new frame lets later objects with the same style join it
						// within this pass.
						if (styleFrameMap != null)
						{
							styleFrameMap.add(lineStyle, lineFrame);
						}
						
						// Marks the frame so a later search by hasLineStyle finds it when no map
						// is given.
						lineFrame.setLineStyle(lineStyle);
					}
					
					if (!lineFrame.Equals(objectFrame.getParent()))
					{
						lineFrame.addChild(objectFrame);
					}
				}
			}
			else if (!parent.Equals(objectFrame.getParent()))
			{
				parent.addChild(objectFrame);
			}
			
			// Runs after the frame is attached, so initialize and update always see its final
			// parent.
			if (needsInitialization)
			{
				specializer.initialize(objectFrame, @object);
			}
			else {specializer.update(objectFrame, @object);}
		}

        /// <summary>
        /// With a map, only frames made in this pass count; a map miss returns null and never falls
        /// back to scanning children.
        /// </summary>
        private FrameAdapter findFrameAdapter
            (FrameAdapter parent, com.fenvovio.jgl.OrderedMap styleFrameMap, com.renvonix.geometry.LineStyle lineStyle)
		{
			if (styleFrameMap != null)
			{
                return (FrameAdapter)styleFrameMap.get(lineStyle);
			}
			else {
				////////////////////////////////////////////////
				//
				//	2. Search All Children of Parent For A Child With Similar Options!!
				//
				for (int i = 0; i < parent.countChildren(); i++)
				{
                    FrameAdapter adapter = parent.getChild(i);
					
					if (adapter.hasLineStyle(lineStyle))
					{
						return adapter;
					}
				}
				
				return null;
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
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
