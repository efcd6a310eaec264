/*
 * Drives a measurement tool. It keeps a list of measurement subjects taken from the current
 * selection and an optional projection plane, and it hands type, mode, summary and preview work to
 * the visitor. onActivate registers a selection rebroadcaster. While the projection-plane interest
 * area is current, that rebroadcaster stores a planar pick as the plane; in other areas it passes
 * picks through, and noteChanges uses the resulting selections to rebuild the subjects. Every
 * noteChanges call pushes the subjects, the projection flag and the plane to the visitor.
 * exportSettings and importSettings move this state through a Settings snapshot, which carries
 * replication tokens so the plane can be found again. onDeactivate undoes the registration and
 * clears the subjects and the selection.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.design;
using com.renvonix.design.client;
using java.lang;
using Container = com.fenvovio.jgl.Container;
namespace com.renvonix.engineering.client
{

	[JavaInterfaces("1;com/renvonix/engineering/IMeasurementToolConstants;")]
	public sealed class MeasurementToolMediator : com.renvonix.utils.Mediator, IMeasurementToolConstants
	{
        /// <summary>
        /// Distinct marker instances compared against the current interest area; SUBJECTS_LIST
        /// routes selections into the subject list, PROJECTION_PLANE routes picks into the plane
        /// field.
        /// </summary>
        public static readonly InterestArea SUBJECTS_LIST;
        public static readonly InterestArea PROJECTION_PLANE;
    
        private EngineeringContext context;
        /// <summary>
        /// The rebroadcaster stores only PlaneInstance or TopologyInstance values here, while
        /// importSettings stores whatever its lookups return; onActivate resets it to null.
        /// </summary>
        private Object plane;
        /// <summary>
        /// Flag set by the user; getProjected also reports true while sketching, but noteChanges
        /// passes this raw field to the visitor.
        /// </summary>
        private bool isProjected;
        private Sequence subjects;
        private MeasurementToolVisitor visitor;
        private com.renvonix.utils.SelectionRebroadcaster selectionObserver;

        public MeasurementToolMediator(EngineeringContext context, MediatorContext mediatorContext, 
            MeasurementToolVisitor visitor):base(mediatorContext)
        {
            this.plane = null;
            this.isProjected = false;
            this.subjects = new com.fenvovio.jgl.Array();
            // The mediator is both the enclosing instance and the notified object; the observer is
            // only attached to the context in onActivate.
            this.selectionObserver = new ProjectionPlaneRebroadcaster(this, this);
            this.context = context;
            this.visitor = visitor;
        }

        public void clearMeasurementSubjects()
        {
            subjects.clear();
            // Notifies observers so the visitor summary is rebuilt from the now empty list.
            noteChanges();
        }

		public override bool canCommit()
		{
            // At least one subject is needed to commit.
            bool result = subjects.size() > 0;

			return result;
		}

		public EngineeringContext getContext()
		{
			EngineeringContext result = this.context;

			return result;
		}

		public override Object exportSettings()
		{
			string planeProducerClassName = null;
			ReplicationToken planeToken = null;
			string planeSignature = null;
			Integer configID = null;

			// We need to export and import the plane of the measurement. This opens a big can
			// of worms since topology objects do not export and import well if they are not
			// pointed to at some level. For example, a face instance is not facilitated with
			// exporting and importing capabilities, but a topology instance found on the part,
			// which points to the face, is.
			//
			// Unfortunately, if we simply export and import the topology (not grabbing the instance
			// from the component), then when we import, the measurement will not track changes
			// to the geometry.
			//
			// To work around this, we have to perform additional work if the ProducibleTopology
			// is as a TopologyInstance. The other type of producible is a ReferenceGeometryInstance.
			if (this.plane is TopologyInstance) {
				// The token names the design member that owns the part, the autograph names the
				// topology inside it, and the configuration ID selects its variant; importSettings
				// uses all three to find the same instance again.
				TopologyInstance instance = (TopologyInstance) this.plane;
				IDesignMember member = instance.getPart().getMember();
				
				if (member is ReplicatableObject) {
					ReplicatableObject repObject = (ReplicatableObject) member;
					planeToken = repObject.makeReplicationToken();
				}
				
				planeSignature = instance.getTopology().getAutograph();
				configID = instance.getOwner().getConfigurationID();
				planeProducerClassName = Class.FromType(typeof(TopologyInstance)).getName();
			} 
			else if (this.plane is ReferenceGeometryInstance) {
				ReferenceGeometryInstance instance = (ReferenceGeometryInstance) this.plane;
				IDesignReferenceGeometry geometry = instance.getDesignReferenceGeometry();
				
				if (geometry is ReplicatableObject) {
					ReplicatableObject replicatable = (ReplicatableObject) geometry;
					planeToken = replicatable.makeReplicationToken();
					// The producer class name is set only when the geometry can make a token;
					// otherwise it stays null and importSettings leaves the plane unresolved.
					planeProducerClassName = Class.FromType(typeof(ReferenceGeometryInstance)).getName();
				}
			}

            // The PlaneXYZ from getPlane is already transformed and is the value that
            // Settings.Equals and the change check in importSettings compare.
            Object result = new Settings(this.getMeasurementType(), 
                getMeasurementMode(), this.getProjected(), this.getPlane(),
                planeProducerClassName, planeToken, planeSignature, configID);

			return result;
		}

		public override void importSettings(Object importedSettings)
		{
			// Any argument that is not a Settings instance is ignored.
			if (importedSettings is Settings) 
			{
				Settings settings = (Settings) importedSettings;
				
				// Each setter calls noteChanges, so it is called only when the value actually
				// differs.
				if (getMeasurementType() != settings.type) {
					this.setMeasurementType(settings.type);
				}
				if (getMeasurementMode() != settings.mode) {
					this.setMeasurementMode(settings.mode);
				}
				// The projection state is rebuilt when the flag differs or the stored plane
				// differs from the settings' plane; a null plane matches only a null plane.
				if ((getProjected() != settings.isProjected) || 
					((plane != null) ? !plane.Equals(settings.plane) : settings.plane != null)) 
				{
					if (settings.isProjected) {
						// The context must be a DesignContext here, otherwise the cast throws.
						// With no token, the root session's workspace is searched; with a token,
						// the member it resolves to gives the owning workspace of its part.
						if (StringImpl.equals(Class.FromType(typeof(TopologyInstance)).getName(), settings.planeProducerClassName))
						{
							DesignContext designContext = (DesignContext) context;
							IDesignWorkspace workspace = null;
							
							if (settings.planeToken == null) {
								workspace = designContext.getRootSession().getWorkspace();
							}
							else {
								IDesignMember member = (IDesignMember)designContext.getRootSession().getCollaborationSessionAgent().
									lookupObjectForToken(settings.planeToken);
								workspace = member.getPart().getOwner();
							}
							
							plane = workspace.findTopologyObjectFromString (settings.planeSignature, settings.configID);
						}
						else if (StringImpl.equals(Class.FromType(typeof(ReferenceGeometryInstance)).getName(), settings.planeProducerClassName)) {
							DesignContext designContext = (DesignContext) context;
							Object result = designContext.getRootSession().getCollaborationSessionAgent().
								lookupObjectForToken(settings.planeToken);
							// The token resolves to the design geometry, and findTarget maps it
							// back to an instance that can be selected.
							plane = designContext.findTarget(null, result);
						}
					}
					
					// When settings.isProjected is false, the plane is left as it was and only the
					// flag changes. The setter runs last so the noteChanges it triggers sees the
					// resolved plane.
					this.setProjected(settings.isProjected);
				}
			}
		}

		public void removeAll()
		{
			this.context.clearSelection();
		}

		public void selectAll(Container objects)
		{
			// A non-null but empty container clears the selection; null or non-empty containers go
			// to selectAll with true.
			if ((objects != null) && objects.isEmpty())
				this.context.clearSelection();
			else
				this.context.selectAll(objects, true);
		}

		public int getMeasurementMode()
		{
			int result = this.visitor.getMode();

			return result;
		}

		public Sequence getMeasurementSubjects()
		{
			// Returns the live list that updateSelection and resetComponentSelection change, not a
			// snapshot.
			Sequence result = this.subjects;

			return result;
		}

		public PlaneXYZ getPlane()
		{
			IRemotePlaneProducerXYZ producerXYZ = getPlaneProducer();
			PlaneXYZ result = null;

			if (producerXYZ != null) {
				result = producerXYZ.getPlane();
				
				// A topology instance's plane is expressed in its part's own frame, so the owner's
				// transform moves it into the assembly. A PlaneInstance plane is returned as the
				// producer gives it.
				if (this.plane is TopologyInstance) 
				{
					TransformXYZ xyz4 = ((TopologyInstance) this.plane).getOwner().getTransform();
					result = xyz4.transform(result);
				}
				
			} else {
				result = null;
			}

			return result;
		}

		public IRemotePlaneProducerXYZ getPlaneProducer()
		{
			IRemotePlaneProducerXYZ result = null;
			
			// Only design planes and faces that have a normal plane can produce a plane; any other
			// TopologyInstance, and null, give null.
			if (plane is PlaneInstance) {
				result = ((PlaneInstance) plane).getDesignPlane();
			} 
			else if ((plane is FaceInstance)) {
				IFace face = ((FaceInstance) plane).getFace();
				if (face.hasNormalPlane()) {
					result = face;
				} else
					result = null;
			} 
			else
				result = null;

			return result;
		}
		
		public MeasurementPreviewData getMeasurementPreviewData()
		{
			MeasurementPreviewData result = this.visitor.getMeasurementPreviewData();

			return result;
		}

		public Sequence getMeasurementSummary()
		{
			Sequence result = this.visitor.getMeasurementSummary();

			return result;
		}

		public int getMeasurementType()
		{
			int result = this.visitor.getType();

			return result;
		}

		public void setMeasurementMode(int mode)
		{
			this.visitor.setMode(mode);
			this.noteChanges();
		}

		public void setProjected(bool isProjected)
		{
			this.isProjected = isProjected;
			this.noteChanges();
		}

        public bool getProjected()
        {
            // Sketching forces projection on, whatever the flag holds.
            bool result = (isSketching() || isProjected) ? true : false;

            return result;
        }

		public Object getPlaneSelection()
		{
			Object result;

			// While sketching, the plane is the session's current sketch plane, mapped to its
			// instance in the current part. Any path that finds no match, or a TopologyException,
			// gives null. Outside sketching, the stored pick is returned.
			if (isSketching()) 
			{
				try
				{
					IEngineeringSession session = this.context.getEngineeringSession().getRootSession();
					
					if (session is IDesignSession) {
						IDesignSession sketcher = (IDesignSession) session;
						IRemotePlaneProducerXYZ plane = sketcher.getCurrentSketchPlane();
						
						if (this.context is DesignContext) {
							DesignInstance currentDesign = ((DesignContext) this.context).getCurrentDesign();
							
							if (currentDesign is PartInstance) {
								PartInstance part = (PartInstance) currentDesign;
								
								if (plane is ITopologyObject) {
									result = part.findTopologyInstance((ITopologyObject) plane);
									return result;
								}
								if (plane is IDesignPlane)
								{
									result = part.findPlaneInstance((IDesignPlane) plane);
									return result;
								}
							}
						}
					}
					
					result = null;
					return result;
				} 
				catch (TopologyException)
				{
					result = null;
				}
			} else {
				result = this.plane;
			}
			return result;
		}
		
		/// <summary>
		/// Like setMeasurementMode, this changes the visitor and then notifies; setHelperXYZ below
		/// does not notify.
		/// </summary>
		public void setMeasurementType(int type) {
			this.visitor.setType(type);
			this.noteChanges();
		}
		
		public void setHelperXYZ(IHelperXYZ acisHelper) {
			this.visitor.setHelperXYZ(acisHelper);
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			MeasurementToolMediator mediator = this;
            base.onActivate();
            // The interest area must be SUBJECTS_LIST before updateSelection runs, or
            // updateSelection would leave the subjects untouched.
            this.setCurrentInterestArea(SUBJECTS_LIST);
            this.context.addCurrentSelectionObserver(this.selectionObserver);
            // Seeds the subjects from what the rebroadcaster already holds, then resets the
            // projection state before the visitor populates.
            mediator.updateSelection(this.selectionObserver.getRebroadcastSelection());
            this.isProjected = false;
            this.plane = null;
            this.visitor.populate();
			if (subjects.size() >= 2) 
            {
				this.getMeasurementSummary();
			}
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
            this.subjects.clear();
            this.context.removeCurrentSelectionObserver(this.selectionObserver);
            // Clears the rebroadcaster's held selection, which onActivate reads to seed the
            // subjects.
            this.selectionObserver.getRebroadcastSelection().clear();
            this.context.clearSelection();
            base.onDeactivate();
		}

		public override void noteChanges(Object argument)
		{
			MeasurementToolMediator mediator = this;
			// Selections are applied only while active, but the visitor summary is refreshed on
			// every call, with the plane recomputed through getPlane.
			if (this.isActive() && (argument is com.renvonix.utils.Selection))
			{
				mediator.updateSelection((Selection) argument);
			}
            this.visitor.setMeasurementSummary(this.subjects, this.isProjected, this.getPlane());
			base.noteChanges(argument);
		}
		
		/// <summary>
		/// Each Integer in items is a position in the list as it was before this call. For example,
		/// items [2, 0] rebuilds the list as the old third subject, then the old first. This method
		/// does not notify.
		/// </summary>
		public void resetComponentSelection(Sequence items) {
			Sequence oldSubjects = (Sequence) this.subjects.MemberwiseClone();
            this.subjects.clear();

            java.util.Enumeration indexes = items.elements();
            while (indexes.hasMoreElements()) 
            {
                Integer index = (Integer) indexes.nextElement();
                this.subjects.add(oldSubjects.at(index.intValue()));
            }
		}
		
		public bool isSketching() {
			bool result = this.visitor is BlockMeasurementToolVisitor;
			
			return result;
		}
		
		public bool isProjectionValid() 
        {
            // For example, two subjects while not sketching give true; one subject, or any count
            // while sketching, gives false.
            bool result = (isSketching() || subjects.size() < 2) ? false : true;

			return result;
		}
		
		public void setContext(EngineeringContext context) {
			this.context = context;
		}

		/// <summary>
		/// Rebuilds the subjects from scratch, skipping invalid or duplicate elements. In mode 2 at
		/// most two are kept: selecting valid A, B and C keeps A and B and removes C from the
		/// selection itself.
		/// </summary>
		private void updateSelection(com.renvonix.utils.Selection selection)
		{
			Sequence selectedElements = selection.getSelectedElements();
            if (this.getCurrentInterestArea().Equals(SUBJECTS_LIST))
            {
                this.subjects.clear();
				
                if (selectedElements != null)
                {
                    java.util.Enumeration elements = selectedElements.elements();
                    while (elements.hasMoreElements())
                    {
                        Object subject = elements.nextElement();
                        if (this.visitor.isValidSubject(subject) && !subjects.contains(subject))
                        {
                            if (this.visitor.getMode() == 2
                                && subjects.size() >= 2)
                            {
                                selection.remove(subject);
								continue;
							}
                            this.subjects.add(subject);
                        }
                    }
                }
			}
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);

			Object result = base.MemberwiseClone();

			return result;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			string result = ObjectImpl.jloToString(this);

			return result;
		}
		[Serializable]
		[JavaFlags(42)]
		private class Settings : System.Object
		{
			[JavaFlags(16)]
			public readonly int type;
			[JavaFlags(16)]
			public readonly int mode;
			[JavaFlags(16)]
			public readonly bool isProjected;
			[JavaFlags(16)]
			public readonly PlaneXYZ plane;
			[JavaFlags(16)]
			public readonly string planeProducerClassName;
			[JavaFlags(16)]
			public readonly ReplicationToken planeToken;
			[JavaFlags(16)]
			public readonly string planeSignature;
			[JavaFlags(16)]
			public readonly Integer configID;

			[JavaFlags(0)]
			public Settings(int type, int mode, bool isProjected, PlaneXYZ plane, 
				string planeProducerClassName, ReplicationToken planeToken, string planeSignature, Integer configID):base()
			{
				this.type = type;
				this.mode = mode;
				this.isProjected = isProjected;
				this.plane = plane;
				this.planeProducerClassName = planeProducerClassName;
				this.planeToken = planeToken;
				this.planeSignature = planeSignature;
				this.configID = configID;
			}

			public override bool Equals(Object that)
			{
				bool isEqual;
                if (!(that is Settings))
					isEqual = false;
				else 
                {
					Settings settings = (Settings) that;

                    // Equality compares only type, mode, the projection flag and the transformed
                    // plane; the producer name, token, signature and configuration ID are not
                    // compared.
                    isEqual = 
                        settings.type == type &&
						settings.mode == mode &&
						settings.isProjected == isProjected &&
                        ((settings.plane != null) ? settings.plane.Equals(plane) : plane == null) ?
								(true) : (false);
				}
				return isEqual;
			}

			public override int GetHashCode()
			{
				// Uses only fields that Equals compares, so equal snapshots hash alike; for
				// example, type 3 with mode 2 gives 6.
				int result = (type * mode);

				return result;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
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
		[JavaFlags(32), InnerAttribute]
		public class ProjectionPlaneRebroadcaster : SelectionRebroadcaster
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MeasurementToolMediator enclosingInstance;
			/// <summary>
			/// Filters picks for the selection. In the projection-plane area it accepts a
			/// PlaneInstance, or a topology instance with a normal plane that is not an edge, and
			/// stores it as the mediator's plane as a side effect; it rejects other picks with
			/// null. In any other area every candidate passes through unchanged.
			/// </summary>
			public override Object rebroadcastObject(Object candidate)
			{
				Object result;
				
				if (enclosingInstance.getCurrentInterestArea() == MeasurementToolMediator.PROJECTION_PLANE) 
				{
					if (candidate is PlaneInstance) {
						this.enclosingInstance.plane = candidate;
						result = candidate;
					} 
					else if (candidate is TopologyInstance) {
						ITopologyObject topology = ((TopologyInstance) candidate).getTopology();
						if (((topology is IGeometrySource) && ((IGeometrySource) topology).hasNormalPlane()) && !(topology is IEdge)) {
							this.enclosingInstance.plane = candidate;
							result = candidate;
						} else {
							result = null;
						}
					} else {
						result = null;
					}
				} else {
					result = candidate;
				}
				return result;
			}
			public ProjectionPlaneRebroadcaster(MeasurementToolMediator enclosingInstance, com.renvonix.utils.Notable dummy0):base(dummy0)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
			}
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone()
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

		static MeasurementToolMediator()
		{
			SUBJECTS_LIST = new InterestArea();
			PROJECTION_PLANE = new InterestArea();
		}
	}
}
