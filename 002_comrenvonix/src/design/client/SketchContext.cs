using System;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.utils;

using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	/// <summary> <p>This context is used to edit sketches in a design.</p>
	///
	/// </summary>
	public class SketchContext:com.renvonix.engineering.client.BlockDefinitionContext
	{
		private DesignContext context;
		private com.renvonix.geometry.IRemotePlaneProducerXYZ currentPlane;
		private com.renvonix.geometry.PlaneXYZ sketchPlane;
		private IDesignSketch currentSketch;
		private com.renvonix.geometry.TransformXYZ sketchPlaneMemberTransform;
		//feature editing fields:
		private bool editSelectedSketch;
		
		//This is a sketchless object, usually a reference in a drawing sheet.  If one or more of these
		//sketchlessGeometry objects are used in the sketch, we will need to associate them to the sketch.
		//The association must occur regardless if any new geometry is created in the sketch (for this reason,
		//we need to wait until commit.)
		public Sequence sketchlessGeometry;

		/// <summary> <p>This initializes a <code>SketchContext</code>.<p>
		///
		/// </summary>
		/// <param name="context">A <code>DesignContext</code> representing the kind of design.
		/// </param>
		/// <param name="editSelectedSketch">A <code>boolean</code> set to <code>true</code> to reference
		/// live geometry when editing an existing sketch
		/// </param>
		public SketchContext(DesignContext context, bool editSelectedSketch):base()
		{
			// Sketchless geometry starts empty, and addSketchlessGeometry keeps it free of
			// duplicates, so commit links each item to the sketch only once.
			this.sketchlessGeometry = new com.fenvovio.jgl.Array();
			this.context = context;
			this.editSelectedSketch = editSelectedSketch;
			setUserProfileKey("Design Workspace");
		}

		/// <summary>
		/// Only items not already present are added. Adding the same geometry twice leaves the
		/// sequence unchanged.
		/// </summary>
		public virtual void  addSketchlessGeometry(IDesignAssociatedGeometry geometry)
		{
			if (!this.sketchlessGeometry.contains(geometry))
			{
				this.sketchlessGeometry.add(geometry);
			}
		}
		/// <summary> <p>This is a subclass method that determines whether an object is a
		/// valid one to possess a rollover.  For client side objects, they
		/// need to additionally implement <code>Rolloverable</code>, which
		/// is a marker interface meaning they are a client "entity".</p>
		///
		/// </summary>
		/// <param name="candidate">An <code>Object</code> that may or may not be
		/// rolloverable.
		///
		/// </param>
		/// <returns> <p><code>true</code> if <code>candidate</code> may be
		/// rolled over; else <code>false</code> otherwise.</p>
		///
		/// </returns>
		public override bool canRolloverObject(System.Object candidate)
		{
			bool answer;
			// While the design context has a change under way, rollover is suppressed for every
			// candidate. A null context falls through to the base rule.
			if ((context != null && context.getChangeStarted()))
			{
				answer = false;
			}
			else
			{
				answer = base.canRolloverObject(candidate);
			}
			return answer;
		}
		
		/// <summary> <p>This is a subclass method that is called when the "SaveToDB".  This
		/// saves the "sketch" to the database.</p>
		///
		/// </summary>
		public override void  commit()
		{
			// The base commit runs first. The sketch that receives the association is read
			// afterwards, from the design's current state.
			base.commit();
			//fix for IDEV-2311 - associate the sketchless geometry to sketch
			if (!this.context.isCollaborating() || (this.context.isCollaborating() && this.context.isBatonHolder()))
			{
				// The association is made whether or not any new geometry was drawn in the sketch.
				// Nothing is sent when no sketchless geometry was collected.
				if (!this.sketchlessGeometry.isEmpty())
				{
					com.renvonix.design.IDesign theDesign = this.context.getCurrentDesign().getDesign();
					IDesignState ultimateState = theDesign.getCurrentState();
					// With no current state there is no defined sketch to link to. The collected
					// geometry is then kept rather than cleared.
					if (ultimateState != null)
					{
						associateSketchToGeometry(ultimateState.getDefinedSketch());
					}
				}
				// Cleanup runs on every permitted commit, even when there was nothing to
				// associate.
				this.context.getCurrentSession().cleanUpDesign();
			}
		}
		
		/// <summary> <p>This is the subclass method that indicates whether dimension styles are
		/// allowed.</p>
		///
		/// </summary>
		/// <returns> <p><code>boolean</code> value of true if dimension styles are allowed;
		/// false otherwise.</p>
		///
		/// </returns>
		public override bool dimensionStylesEnabled()
		{
			return false;
		}
		
		/// <summary> <p>This is the subclass method that determines whether this context
		/// is in support of a markup only operation.</p>
		///
		/// </summary>
		/// <returns> <p><code>boolean</code> value true if this context is for markup
		/// only operation; false otherwise.</p>
		///
		/// </returns>
		public override bool isMarkupOnly()
		{
			return false;
		}
		
		/// <summary> <p>This returns the best <code>IBlockPrimitive</code> for the source
		/// object.  It also sets the primitives association for the source.</p>
		///
		/// </summary>
		/// <param name="source">An <code>Object</code> to find a
		/// <code>IBlockPrimitive</code> for.
		/// </param>
		/// <param name="display">A <code>boolean</code>, <code>true</code> to cause
		/// the object to become visible in the currently active session,
		/// <code>false</code> to not force the visible state.
		/// </param>
		/// <param name="rememberAssociation">A <code>boolean</code>, <code>true</code>
		/// to remember the association; <code>false</code>
		/// not to.
		/// </param>
		/// <param name="isHelper">A <code>boolean</code>, <code>true</code>
		/// if object to be associated is a helper (for selecting); <code>false</code>
		/// not to.
		/// </param>
		/// <returns> <p>A <code>IBlockPrimitive</code> for the input source
		/// else null if none.</p>
		///
		/// </returns>
		public override com.renvonix.engineering.IBlockPrimitive findPrimitiveForObject(System.Object source, bool display, bool rememberAssociation, bool isHelper)
		{
			if (source == null)
			{
				return null;
			}
			IRemote member = null;
			IRemote geometry = null;
			if (source is FaceInstance)
			{
				// A face bounded by exactly one edge is treated as that edge, so a single closed
				// loop maps to its edge primitive. Faces with any other edge count stay as faces.
				Sequence edges = ((FaceInstance) source).getEdges();
				if (edges.size() == 1)
				{
					source = edges.front();
				}
			}
			if (source is TopologyInstance)
			{
				member = ((TopologyInstance) source).getMember();
				geometry = ((TopologyInstance) source).getTopology();
			}
			else if (source is AxisInstance)
			{
				member = ((AxisInstance) source).getMember();
				geometry = ((AxisInstance) source).getDesignAxis();
			}
			else if (source is PointInstance)
			{
				member = ((PointInstance) source).getMember();
				geometry = ((PointInstance) source).getDesignPoint();
			}
			// Sources other than topology, axis or point instances leave the geometry null and get
			// no primitive.
			if (geometry == null)
			{
				return null;
			}
			return getSession().findPrimitiveForObject(member, geometry, display, rememberAssociation, isHelper);
		}
		
		/// <summary> <p>This subclass method returns the current layer identifier.</p>
		///
		/// </summary>
		/// <returns> <p>An <code>int</code> the identifier for the current
		/// design context entity layer.</p>
		///
		/// </returns>
		public override int getCurrentEntityLayerId()
		{
			return context.getCurrentEntityLayerId();
		}
		
		/// <summary> <p>This subclass method returns the current dimension layer identifier.</p>
		///
		/// </summary>
		/// <returns> <p>An <code>int</code> the identifier for the current
		/// design context dimension layer.</p>
		///
		/// </returns>
		public override int getCurrentDimensionEntityLayerId()
		{
			return context.getCurrentDimensionEntityLayerId();
		}
		
		/// <summary> <p>This returns the current sketch if there is one.</p>
		///
		/// </summary>
		/// <returns> <p>An <code>IDesignSketch</code> the current sketch,
		/// else null if none.</p>
		///
		/// </returns>
		public virtual IDesignSketch getCurrentSketch()
		{
			return currentSketch;
		}
		
		/// <summary> <p>This method returns the display plane.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>PlaneXYZ</code> the display plane.</p>
		///
		/// </returns>
		public override com.renvonix.geometry.PlaneXYZ getDisplayPlane()
		{
			return sketchPlane;
		}
		
		/// <summary> <p>This method returns the plane producer associated with the current plane.</p>
		///
		/// </summary>
		/// <returns> <p>An <code>IRemotePlaneProducerXYZ</code> the producer of the current plane,
		/// else null if none.</p>
		///
		/// </returns>
		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getPlaneProducer()
		{
			return currentPlane;
		}
		
		/// <summary> <p>This method updates the sketch plane based on the element selected,
		/// the plane producer, and the sketch to use to locate the plane, if any.</p>
		///
		/// </summary>
		/// <param name="selectedObject">A <code>MatingInstance</code> the selected component.
		/// </param>
		/// <param name="planeProducer">An <code>IRemotePlaneProducerXYZ</code> representing
		/// the plane to sketch on.
		/// </param>
		/// <param name="locatingSketch">An <code>IDesignSketch</code> representing the sketch used
		/// to produce the sketch plane, if any.
		/// </param>
		public virtual void updateSketchPlane(MatingInstance selectedObject, com.renvonix.geometry.IRemotePlaneProducerXYZ planeProducer, IDesignSketch locatingSketch)
		{
			currentSketch = locatingSketch;
			// The producer's plane is in member space. The selected instance's transform places it
			// in model space for display.
			sketchPlane = selectedObject.getTransform().transform(planeProducer.getPlane());
			// The block session is replaced by the one returned for the modified plane.
			// setBlockSession moves the observer registration to it.
			setBlockSession(context.getCurrentSession().modifySketchPlane(selectedObject.getMember(), planeProducer, locatingSketch));
		}
		
		/// <summary> <p>This method is called to cancel the sketch.</p>
		///
		/// </summary>
		public virtual void  cancelSketch()
		{
			((IDesignSketchSession) getSession()).cancelSketch();
		}
		
		/// <summary> <p>This subclass method returns the annotation owner.</p>
		///
		/// </summary>
		/// <returns> <p>An <code>Object</code>, null if null.</p>
		///
		/// </returns>
		public override System.Object getAnnotationOwner()
		{
			return null;
		}
		
		/// <summary> <p>This method returns the conversion factor between
		/// the model, which is the decimal standard, and previews,
		/// which may be formated in a stylized form, say, feet and inches, which
		/// is regarded as a "preview unit".<p>
		///
		///
		/// </summary>
		/// <returns> <p>This returns a <code>float</code> the conversion factor,
		/// currently 1.0.</p>
		///
		/// </returns>
		public override double getPreviewUnitConversionFactor()
		{
			return 1;
		}
		
		/// <summary> <p>This subclass methods returns whether references are to be parenthesized.</p>
		///
		/// </summary>
		/// <returns> <p><code>boolean</code> value of true if references are to be parenthesized;
		/// false otherwise.</p>
		///
		/// </returns>
		public override bool getInsertReferenceDimensionsWithParenthesis()
		{
			return true;
		}
		
		/// <summary> <p>This is the subclass method that returns a sequence of entity layer instances that
		/// are to be shown semi-transparently in the composite layer image.</p>
		///
		/// </summary>
		/// <returns> <p>This returns a <code>Sequence</code> of entity layer instances that
		/// are to be shown semi-transparently in the composite layer image.  These came from the
		/// DesignState object's getGeometryLayers().</p>
		///
		/// </returns>
		public override Sequence getEntityLayers()
		{
			return context.getEntityLayers();
		}
		
		/// <summary> <p>This subclass method performs graphics transformations suitable
		/// for this context, considering that we are editing entity geometry.
		/// This method is needed so that we can properly display the geometry
		/// in its true location so that the graphics transformation can
		/// correctly be applied to produce the translucent image.</p>
		///
		/// </summary>
		/// <returns> <p>This returns a <code>TransformXYZ</code> object to apply
		/// to view generator for displaying all geometry in this context.</p>
		///
		/// </returns>
		public override com.renvonix.geometry.TransformXYZ getTransform()
		{
			// The base transform is combined with the current design's transform, so sketch
			// geometry displays in its true model location.
			TransformXYZ[] transforms = new TransformXYZ[]{base.getTransform(), context.getCurrentDesign().getTransform()};
			return TransformXYZ.newConcatenation(transforms);
		}
		
		/// <summary> <p>This is a subclass method that finds an existing
		/// IBlockPrimitive for the given object, or if none, creates one.
		/// <p>It also displays the primitive and knows to remember all primitives it creates.
		/// <p>In addition, it can be used by test cases.<p>
		///
		/// </summary>
		/// <param name="source">An <code>Object</code> the non-null object to find or create a primitive for.
		/// </param>
		/// <param name="display">A <code>boolean</code>, <code>true</code> to show the object,
		/// <code>false</code> not to show it.
		/// </param>
		/// <param name="rememberAssociation">A <code>boolean</code>, <code>true</code>
		/// to remember the association; <code>false</code>
		/// not to.
		/// </param>
		/// <param name="isHelper">A <code>boolean</code>, <code>true</code>
		/// if object to be associated is a helper (for selecting); <code>false</code>
		/// not to.
		/// </param>
		/// <returns> <p>An <code>IBlockPrimitive</code> the primitive whether found or created.
		/// Can be null.</p>
		///
		/// </returns>
		public override com.renvonix.engineering.IBlockPrimitive newPrimitiveForObject(System.Object source, bool display, bool rememberAssociation, bool isHelper)
		{
			if (source == null)
			{
				return null;
			}
			IRemote member = null;
			IRemote geometry = null;
			// The single-edge face rule matches findPrimitiveForObject, so lookup and creation
			// resolve the same source.
			if (source is FaceInstance)
			{
				Sequence edges = ((FaceInstance) source).getEdges();
				if (edges.size() == 1)
				{
					source = edges.front();
				}
			}
			if (source is TopologyInstance)
			{
				// Sectioned topology is recreated on the fly, so a remembered association to it is
				// refused. A request that does not remember the association still proceeds.
				if (rememberAssociation && ((TopologyInstance) source).getTopology().isSectioned())
				{				
					// In section drawings, we want the topologies to be associably linked, so that when the
					// section changes, the associated parts will change; but we don't want to ever remember
					// a section outline or points, since the sections are created on the fly.
					return null;
				}
				member = ((TopologyInstance) source).getMember();
				geometry = ((TopologyInstance) source).getTopology();
			}
			else if (source is AxisInstance)
			{
				member = ((AxisInstance) source).getMember();
				geometry = ((AxisInstance) source).getDesignAxis();
			}
			else if (source is PointInstance)
			{
				member = ((PointInstance) source).getMember();
				geometry = ((PointInstance) source).getDesignPoint();
			}
			// A primitive is only created when the session accepts projecting the geometry onto
			// the sketch. Otherwise the result is null even for valid geometry.
			if (geometry != null && ((IDesignSketchSession) getSession()).isProjectionToSketchValid(member, geometry, true))
			{
				return getSession().newPrimitiveForObject(member, geometry, display, rememberAssociation, isHelper);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> <p>This subclass method opens the measurement format panel.
		/// This method is here because they are associated to a document
		/// level session.</p>
		///
		/// </summary>
		/// <param name="measurementFormat">A <code>MeasurementFormat</code> that can be
		/// edited and updated.
		/// </param>
		public override void prepareDistanceMeasurementFormat(com.renvonix.engineering.MeasurementFormat measurementFormat)
		{
			context.prepareDistanceMeasurementFormat(measurementFormat);
		}
		
		/// <summary> <p>This method is called when the context is pushed and is used to
		/// implement the "Instantaneous" subclassed <code>BlockDefinitionContext</code> context.</p>
		///
		/// </summary>
		public override void  pushContextNow()
		{
			pushContext(context);
		}
		
		/// <summary> <p>This method returns the design session being used
		/// by the SketchSession to produce a sketch session.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>IDesignSession</code> the session for the document
		/// this context is derived from, else <code>null</code> if none is provided.</p>
		///
		/// </returns>
		public virtual IDesignSession getDesignSession()
		{
			return context.getRootSession();
		}
		
		/// <summary> <p>This method returns the context that pushes this one, the
		/// design context.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>DesignContext</code> the design context that pushes a sketch context.</p>
		///
		/// </returns>
		public virtual DesignContext getDesignContext()
		{
			return context;
		}
		
		/// <summary> <p>This method returns the transform for the sketch's plane member,
		/// that is, the plane member's transform.  If the sketch's plane has
		/// no associated member, <code>null</code> is returned.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>TransformXYZ</code> the sketch's plane member's transform.</p>
		///
		/// </returns>
		public virtual TransformXYZ getSketchPlaneMemberTransform()
		{
			return sketchPlaneMemberTransform;
		}
		
		/// <summary> <p>This subclass method gets the shared site key for this context.</p>
		///
		/// </summary>
		/// <returns> <p>A <code>String</code> the key used for saving and obtaining
		/// a shared profile and shared site key.</p>
		///
		/// </returns>
		public override System.String getPropertyKey()
		{
			
			return "Design Workspace";
		}
		
		/// <summary> <p>This subclass method is called the very first time the context is pushed.
		/// It is intended to be overridden.  When it is called, the context is
		/// about to be pushed and allows the context to finish constructing itself
		/// before it becomes active for the first time.</p>
		///
		/// </summary>
		public override void  onFirstTime()
		{
			base.onFirstTime();
			// Topology picks use a helper point connector, while axes and points use plain
			// selection connectors. All three feed the current selection.
			this.registerSelectionConnector(java.lang.Class.FromType(typeof(TopologyInstance)), new HelperPointSelectionConnector(this, this.getCurrentSelection(), false));
			this.registerSelectionConnector(java.lang.Class.FromType(typeof(AxisInstance)), new SelectionConnector(this.getCurrentSelection(), false));
			this.registerSelectionConnector(java.lang.Class.FromType(typeof(PointInstance)), new SelectionConnector(this.getCurrentSelection(), false));
		}
		
		/// <summary> <p>This subclass method is called just before the context
		/// is about to be popped off the stack.  When completed, the context
		/// cannot render anything because its parent was notified and it has
		/// been removed from the rendering system and cannot be rendered.</p>
		///
		/// </summary>
		public override void  onPopContext()
		{
			// The sketch state and the session observer are released before the base pop. Feature
			// editing on the design context is then re-enabled, undoing the lock set on push.
			currentSketch = null;
			sketchPlane = null;
			setBlockSession(null);
			base.onPopContext();
			context.setAllowConcurrentFeatureEdit(true);
		}
		
		/// <summary> <p>This subclass method is called just after the context is
		/// available within the context stack -- and when this context
		/// can therefore composite its "base" context just before its own
		/// elements are rendered.</p>
		///
		/// </summary>
		public override void  onPushContext()
		{
			// Might need to create a new sketch session:
			//
			IDesignSketchSession session = null;
			// The defaults come from the context's current plane. Any selection handling below
			// overrides them.
			PlaneInstance currentPlaneInstance = context.getCurrentPlane();
			currentPlane = currentPlaneInstance.getDesignPlane();
			sketchPlane = currentPlaneInstance.getTransform().transform(currentPlane.getPlane());
			// reset value of sketch plane member transformation
			sketchPlaneMemberTransform = null;
			// A non-collaborating user, or the baton holder, may build or modify a session. Other
			// participants only join the existing sketch session, in the else branch.
			if (!context.isCollaborating() || (context.isCollaborating() && context.isBatonHolder()))
			{
				IDesignMember planeMember = null;
				int numSelected = context.countCurrentSelectedElements();
				if (numSelected == 1)
				{
					System.Object candidate = context.getCurrentFirstSelectedElement();
					// handle de-facto geometry:
					if (candidate is IDesignState)
					{
						// A selected design state stands for its defined sketch.
						candidate = ((IDesignState) candidate).getDefinedSketch();
					}
					if (candidate is IDesignSketch && this.editSelectedSketch)
					{
						// We have a real sketch.  Build a session to modify this sketch:

                        IDesignSketch sketch = (IDesignSketch)candidate;
                        com.renvonix.geometry.IRemotePlaneProducerXYZ toSketchOn = sketch.getPlaneProducer();
                        // This default member transform is replaced below when the sketch has its
                        // own plane member.
                        sketchPlaneMemberTransform = currentPlaneInstance.getOwner().getTransform();

						//	We want to allow the rule
						// that if you select a sketch you may edit it live,
						// that is, there are live references to design geometry it uses.  We
						//	do allow live editing classic sketches (no planeMember optional component is used
						//	to locate the sketch plane.  We also need to let sheet metal sketches edit, therefore we
						//	cannot simply check if canHaveSketchPlaneMember ()Note that placing a sketch when importing a sheet metal part is different.)
						if (!(toSketchOn is IDesignPlane) || currentPlane.Equals(toSketchOn))
						{
                            sketchPlane = currentPlaneInstance.getTransform().transform(sketch.getPlane());
							// reset sketch on which to edit
							currentSketch = sketch;
                            session = context.getCurrentSession().modifySketchSession(sketch);
							// fix for 2518
							if (sketch.getPlaneMember() != null)
							{
								sketchPlaneMemberTransform = sketch.getPlaneMember().getTransform();
							}
						}
					}
					else if (candidate is FaceInstance)
					{
						// We have a planar face, get its face and plane and a
						//	live reference
						FaceInstance faceInstance = (FaceInstance) candidate;
						IFace iface = faceInstance.getFace();
						// Only faces with a normal plane can host a sketch. A non-planar face
						// leaves the defaults in place.
						if (iface.hasNormalPlane())
						{
							planeMember = faceInstance.getMember();
							currentPlane = iface;
							sketchPlane = faceInstance.getTransform().transform(iface.getNormalPlane());

							// fix 2518
							if (planeMember != null)
							{
								sketchPlaneMemberTransform = planeMember.getTransform();
							}
						}
					}
					else if (candidate is EdgeInstance && context.isSheetMetal())
					{
						// We have an edge. Check if it is a straight line
						//	only allow live references on sheet metal parts.

                        EdgeInstance edgeInstance = (EdgeInstance)candidate;
                        com.renvonix.topology.IEdge edge = edgeInstance.getEdge();
                        if (edge.isStraight())
                        {
                            planeMember = edgeInstance.getMember();
	                        currentPlane = context.getRootSession().newEdgePlaneProducer(edge, planeMember);
                            sketchPlane = currentPlane.getPlane();
							// fix 2518
							if (planeMember != null)
							{
								sketchPlaneMemberTransform = planeMember.getTransform();
							}
						}
					}
				}
				else if (numSelected == 0)
				{
					// With nothing selected, a collaborator picks up the sketch session already in
					// progress, if there is one.
					if (context.isCollaborating())
					{
						session = context.getCurrentSession().getCurrentSketchSession();
						if (session != null)
						{
							sketchPlane = session.getActualPlane();
							currentSketch = session.getDesignSketch();
						}
					}
                }

				// Every path that did not yield a session starts a new sketch. It uses the
				// planeMember and currentPlane chosen above and a unique name.
				if (session == null)
				{
					session = context.getCurrentSession().newSketchSession(planeMember, currentPlane, getNewSketchName());
					sketchPlane = currentPlaneInstance.getTransform().transform(session.getActualPlane());
				}
			}
			else
			{
				session = context.getCurrentSession().getCurrentSketchSession();
				if (session != null)
				{
					sketchPlane = session.getActualPlane();
					currentSketch = session.getDesignSketch();
				}
			}
			// Reaching here without a session is reported. Push still continues so the base
			// context stays consistent, but no block session is set.
			com.renvonix.utils.ErrorHandling.assert(session != null, "\nSketch Session not created on SketchContext.onPushContext ()");
			if (session != null)
			{
				// a sketch session was obtained or created
				setBlockSession(session);
				setShowConstraints(getShowStatus("Show Constraints"));
			}
			base.onPushContext();
			// Concurrent feature editing stays disabled while this context is on the stack.
			// onPopContext re-enables it.
			context.setAllowConcurrentFeatureEdit(false);
		}

		/// <summary> <p>This method is used by subclass contexts to set the current block session.</p>
		///
		/// </summary>
		/// <param name="session">An <code>IBlockDefinitionSession</code> the session pertinent to this
		/// context.
		/// </param>
		public override void  setBlockSession(com.renvonix.engineering.IBlockDefinitionSession session)
		{
			// The observer is moved from the old session to the new one, so only one session ever
			// notifies this context. Passing null simply detaches it.
			if (getSession() != null)
			{
				getSession().deleteObserver(this);
			}
			if (session != null)
			{
				session.addObserver(this);
			}
			base.setBlockSession(session);
		}
		
		/// <summary> <p>This method calls the binary association required to support
		/// the sketchlessGeometry relationship.</p>
		///
		/// </summary>
		/// <param name="sketch">An <code>IDesignSketch</code> the sketch to be associated
		/// with the sketchlessGeometry, also the new geometry stream.
		/// </param>
		private void  associateSketchToGeometry(IDesignSketch sketch)
		{
            this.getDesignSession().associateSketchToGeometry(sketch, this.sketchlessGeometry);
			// Cleared after association, so a later commit does not link the same geometry again.
			this.sketchlessGeometry.clear();
		}
		
		/// <summary> <p>This method returns a new, unique, sketch name.</p>
		///
		/// </summary>
		/// <returns> <p>The unique unused name.</p>
		///
		/// </returns>
		private System.String getNewSketchName()
		{
			// The name is indexed against the design's existing sketches to avoid a collision.
			return ObjectDomainNames.createUniqueIndexedName(context.getCurrentDesign().getDesign().getSketches(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_SketchContext_687"));
		}
	}
}
