using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
namespace com.renvonix.design.server
{
	// MemberSlave identifies the targets (faces, edges, vertices etc) referenced by Ops (features etc)
	[System.Serializable, JavaInterfaces("1;com/renvonix/net/IRemote;")]
	public class MemberSlave:IRemote
	{
        private Guid guid = null;
        private ProjectedObjectIdentifier projectedObjectIdentifier = null;

        /// <summary>
        /// A null member leaves guid null; Equals and getTargetMember then compare against a null
        /// guid.
        /// </summary>
        public MemberSlave(Member member)
        {
            if (member != null)
                guid = member.getGuid();
        }

        public MemberSlave(string guidString, ProjectedObjectIdentifier projectedObjectIdentifier)
        {
            // Throws if guidString is not a valid Guid format.
            guid = new Guid(guidString);
            this.projectedObjectIdentifier = projectedObjectIdentifier;
        }
        /// <summary>
        /// Used only by generateFHLSlaveFromPHLSlave to pair an existing guid with a converted
        /// identifier.
        /// </summary>
        private MemberSlave(Guid targetGuid, ProjectedObjectIdentifier targetIdentifier)
        {
            this.guid = targetGuid;
            this.projectedObjectIdentifier = targetIdentifier;
        }

        /// <summary>
        /// The identifier type is chosen from the target's interface. The order matters because the
        /// more specific projected kinds are tested inside IProjectedObject, and a plain IEdge
        /// becomes an FHL edge identifier.
        /// </summary>
        public MemberSlave(IRemote target, Guid targetMemberGuid)
        {
            guid = targetMemberGuid;

            if (target is IProjectedObject)
            {
                if (target is IProjectedEdge)
                {
                    // narrow resolves the remote reference to the local server object the
                    // identifier constructors need.
                    ProjectedEdge e = (ProjectedEdge) Orb.getSingleton().narrow(target);
                    projectedObjectIdentifier = new ProjectedEdgeIdentifier(e);
                }
                else if (target is IProjectedSegment)
                {
                    ProjectedSegment s = (ProjectedSegment)Orb.getSingleton().narrow(target);
                    projectedObjectIdentifier = new ProjectedSegmentIdentifier(s);
                }
                else if (target is IProjectedVertex)
                {
                    ProjectedVertex v = (ProjectedVertex)Orb.getSingleton().narrow(target);
                    projectedObjectIdentifier = new ProjectedVertexIdentifier(v);
                }
                else if (target is IProjectedFHLSilhouetteEdge)
                {
                    ProjectedFHLSilhouetteEdge p = (ProjectedFHLSilhouetteEdge)Orb.getSingleton().narrow(target);
                    projectedObjectIdentifier = new ProjectedFHLSilhouetteEdgeIdentifier(p);
                }
            }
            else if (target is IEdge)
            {
                projectedObjectIdentifier = new ProjectedFHLEdgeIdentifier((IEdge) target);
            }
            else
				ErrorHandling.assert(false, "Invalid target in MemberSlave");
        }

        /// <summary> Return a MemberSlave corresponding to the FHL version of the PHL target 
        /// </summary>
        public static MemberSlave generateFHLSlaveFromPHLSlave(MemberSlave sourceMemberSlave)
        {
            // Only PHL edge identifiers have an FHL counterpart; any other kind returns null.
            ProjectedObjectIdentifier fhlIdentifier;

            if (sourceMemberSlave.getProjectedObjectIdentifier() is ProjectedEdgeIdentifier)
            {
                fhlIdentifier = null;
                fhlIdentifier = ProjectedFHLSilhouetteEdgeIdentifier.fromProjectedEdgeIdentifier(
                    (ProjectedEdgeIdentifier)(sourceMemberSlave.getProjectedObjectIdentifier()));

                return new MemberSlave(sourceMemberSlave.getGuid(), fhlIdentifier);
            }
            return null;
        }

        public virtual Sequence getProjectionTarget(object source)
        {
            return getProjectionTarget(source, false);
        }

        /// <summary>
        /// Returns the projected objects that have been identified by the projected object identifier in the DrawingView source.
		/// This version of the call can be instructed to use only the cached identifier on the drawing view, which should improve performance.
        /// </summary>
		/// <returns>A Sequence holding the projected objects</returns>
        public virtual Sequence getProjectionTarget(object source, bool useCachedIdentifier)
        {
            // Only a DrawingView can resolve targets; any other source returns null.
            if (!(source is DrawingView))
                return null;

            DrawingView drawingView = (DrawingView)source;

            try
            {
                Sequence retval = null; 
				// The cached path skips the design and workspace lookups entirely.
				if(useCachedIdentifier)
				{
					retval = projectedObjectIdentifier.getCachedTarget(drawingView);
				}
				else
				{
					IDesign design = drawingView.getDesign();
					if (design is IDesignAssembly)
					{
						IDesignWorkspace owner = design.getOwner();
						DesignWorkspace workspace = (DesignWorkspace)Orb.getSingleton().narrow(owner);

						// The workspace used is the override owner, then the part owner, then the
						// assembly owner; if no member has this guid, the result stays null.
						DesignMember member = (DesignMember)((IDesignAssembly)design).getMemberByGuid(guid, true);
						// if this MemberSlave is connect to a member in this part.
						if(member != null)
						{
							// using a DesignWorkspace paramter is OK here.
							// getWorkspace() would fail if this method was called on an MSsignature of a DrawingView
							// that was disconnected
							if (member.hasOverride())
							{
								owner = member.getOwner();
							}
							else if (member.getPart() != null)
							{
								owner = member.getPart().getOwner();
							}
							workspace = (DesignWorkspace)Orb.getSingleton().narrow(owner);

							// Find the ProjectedObject (the target) referenced by the Ms signature in the drawing
							retval = projectedObjectIdentifier.getTarget(workspace, drawingView, member);
						}
					}
					else if (design is IDesignPart)
					{
						// A part design has no member, so null is passed as the member.
						retval = projectedObjectIdentifier.getTarget(
							(DesignWorkspace)Orb.getSingleton().narrow(design.getOwner()), 
							drawingView, null);
					}
					else 
					{
						// Other design kinds fall back to the identifier cached on the view.
						retval = projectedObjectIdentifier.getCachedTarget(drawingView);
					}
				}
                return retval;
            }
            catch(TopologyException e)
            {
                // A TopologyException is reported through an assertion, and the method then
                // returns null.
                string err = e.ToString() + "\n---MemberSlave.getProjectionTarget () failed--\n"  +
                    "guid =  " + guid.ToString() + "\n projectedObjectIdentifier = " +
                    projectedObjectIdentifier.ToString();
                ErrorHandling.assert(false, err);
            }
            return null;
        }

        public override System.Boolean Equals(System.Object @object)
        {
            bool retval;
            if (@object is MemberSlave)
            {
                MemberSlave compareMs = (MemberSlave)@object;
                // Guids match when both are null or equal. The identifier check calls Equals on
                // this side only when the identifier here is non-null; a null identifier matches
                // only another null identifier.
                if (guid == compareMs.guid || (guid != null && guid.Equals(compareMs.guid)))
                    if (projectedObjectIdentifier == compareMs.projectedObjectIdentifier ||
                            (projectedObjectIdentifier != null && projectedObjectIdentifier.Equals(compareMs.projectedObjectIdentifier)))
                        retval = true;
                    else
                        retval = false;
                else 
                    retval = false;
            }
            else
                retval = false;

            return retval;
        }

        /// <summary> 
        /// Using the guid, returns a Reference to the IMember (which is the member target of this MemberSlave)
        /// </summary>
        public virtual IMember getTargetMember(IDesignAssembly design)
        {
            // Direct lookup first, then a linear scan of subassembly members by guid. The design
            // must be a DesignAssembly for the cast.
            IMember member = design.getMemberByGuid(guid);
            if(member != null)
                return member;

            Sequence subMembersSequence = ((DesignAssembly)design).getDesignSubAssemblyMembers();
            ForwardIterator iter = subMembersSequence.start();
            while(!iter.atEnd())
            {
                member = (IMember)iter.get();
                if(member.getGuid().Equals(guid))
                    return member;
                iter.advance();
            }

            return null;
        }

        public virtual Guid getGuid()
        {
            return guid;
        }
        public virtual ProjectedObjectIdentifier getProjectedObjectIdentifier()
        {
            return projectedObjectIdentifier;
        }
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
