/*
 * Saves and restores where an assembly's inclusions and members sit. getSnapshot records
 * (inclusion or member, transform) pairs, and restoreSnapshot later puts each object back. Objects
 * with a constrained reference set are moved through the constraint solver: temporary reference
 * planes at the current placement are tied by coincident constraints to fixed planes at the target
 * placement, and the context is evaluated. Other objects get their transform set directly.
 * tempFigures and tempConstraints hold the temporary solver objects between prepareReposition,
 * getResizeStatus and cleanup. cleanup empties them at the end of each restore, together with
 * removing and re-adding the dimension nodes.
 */
using Array = com.fenvovio.jgl.Array;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Pair = com.fenvovio.jgl.Pair;
using Sequence = com.fenvovio.jgl.Sequence;
using DesignSession = com.renvonix.design.server.DesignSession;
using DesignAssembly = com.renvonix.design.server.DesignAssembly;
using DesignComponent = com.renvonix.design.server.DesignComponent;
using DesignInclusion = com.renvonix.design.server.DesignInclusion;
using DesignMember = com.renvonix.design.server.DesignMember;
using IDCM2Constants = com.renvonix.dcm.IDCM2Constants;
using ApplicationDimensionXYZ = com.renvonix.dcm.ApplicationDimensionXYZ;
using ApplicationGeometryXYZ = com.renvonix.dcm.ApplicationGeometryXYZ;
using IEngineeringWorkspace = com.renvonix.engineering.IEngineeringWorkspace;
using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
using TransformXYZ = com.renvonix.geometry.TransformXYZ;

namespace com.renvonix.constraint.server
{
public sealed class AssemblySnapshotManager : IDCM2Constants
{
    private DesignAssembly assembly = null;
    /// <summary>
    /// Context of the assembly given at construction; the restore helpers and cleanup create and
    /// remove their temporary figures in this context.
    /// </summary>
    private ConstraintContextXYZ context = null;
    private bool resizeStatus = true;
    /// <summary>
    /// Two entries per plane pair that prepareReposition ties together: the moving plane, then the
    /// fixed target plane.
    /// </summary>
    private Array tempFigures = new Array();
    private Array tempConstraints = new Array();

    public AssemblySnapshotManager(DesignAssembly assembly)
    {
        this.assembly = assembly;
        context = assembly.getConstraintContext();
    }

    /// <summary>
    /// Asks the context for each temporary figure's status and fails on the first "not-consistent",
    /// "not-changed" or "over-defined" one. Any other status, or no temporary figures at all,
    /// counts as success.
    /// </summary>
    private bool getResizeStatus() {
        string result = " ";
        string[] status = new string[1];
        for (ForwardIterator itr = tempFigures.start(); !itr.atEnd();) {
            IReferenceFigureXYZ figure = (IReferenceFigureXYZ)itr.nextElement();
            context.getGeometryStatus(figure, status);
            result = status[0];
            if (result.Equals("not-consistent")
                ||
                result.Equals("not-changed")
                ||
                result.Equals("over-defined")) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A new list on each call, so callers may use it freely; each plane is mapped by both the
    /// current and the target transform to find which placements differ.
    /// </summary>
    private Sequence getPlanes()
    {
        Sequence list = new Array();
        list.add(new PlaneXYZ(PlaneXYZ.PLANE_XY));
        list.add(new PlaneXYZ(PlaneXYZ.PLANE_YZ));
        list.add(new PlaneXYZ(PlaneXYZ.PLANE_ZX));

        return list;
    }

    /// <summary>
    /// Each inclusion is followed in the list by its qualifying members, so a restore handles an
    /// inclusion before its members.
    /// </summary>
    public Sequence getSnapshot(DesignSession session)
    {
        Sequence list = new Array();

        Sequence inclusions = assembly.getInclusions();
        for (ForwardIterator itr = inclusions.start(); !itr.atEnd();)
        {
            DesignInclusion inclusion = (DesignInclusion)itr.nextElement();
            list.add(new Pair(inclusion, inclusion.getTransform()));

            Sequence members = inclusion.getMembers();
            for (ForwardIterator itr2 = members.start(); !itr2.atEnd();)
            {
                DesignMember member = (DesignMember)itr2.nextElement();
                // Members without an independent transform are not recorded and so are not touched
                // by a restore.
                if(member.getIndependentTransform()!=null)
                {
                  list.add(new Pair(member, member.getTransform()));
                }
            }
        }

        return list;
    }

    /// <summary>
    /// The target figure is fixed so that solving moves only the first figure onto it; both figures
    /// and the constraint are recorded so cleanup can undo them.
    /// </summary>
    private void prepareReposition(ConstraintPairXYZ constraint, IReferenceFigureXYZ figure, IReferenceFigureXYZ targetFigure)
    {
        tempFigures.add(figure);
        tempFigures.add(targetFigure);

        targetFigure.fix();

        constraint.constrain(figure, targetFigure);
        tempConstraints.add(constraint);
     }

    private void restoreInclusionTransform(DesignInclusion inclusion, TransformXYZ targetTransform)
    {
        TransformXYZ inclusionTransform = inclusion.getTransform();
        // Nothing is created when the object already has the target transform.
        if (inclusionTransform.Equals(targetTransform))
        {
            return;
        }

        IReferenceSetXYZ set = inclusion.getReferenceSet();
        // A constrained reference set cannot simply take a new transform, so for each principal
        // plane whose current and target images differ, up to three, a coincident constraint pulls
        // the included plane onto the target plane.
        if ((set!=null) && set.isConstrained())
        {
            Sequence planes = getPlanes();
            for (ForwardIterator itr = planes.start(); !itr.atEnd();)
            {
                PlaneXYZ plane = (PlaneXYZ)itr.nextElement();
                PlaneXYZ planeA = inclusionTransform.transform(plane);
                PlaneXYZ planeB = targetTransform.transform(plane);

                if (!planeA.Equals(planeB))
                {
                    IReferencePlaneXYZ referencePlaneA = context.newReferencePlane(planeA);
                    // Including plane A in the inclusion's reference set ties it to the inclusion,
                    // so satisfying the constraint moves the inclusion.
                    inclusion.getReferenceSet().include(referencePlaneA);

                    IReferencePlaneXYZ referencePlaneB = context.newReferencePlane(planeB);

                    ConstraintPairXYZ constraint = context.newCoincidentConstraint(true, true);

                    prepareReposition(constraint, referencePlaneA, referencePlaneB);
                }
            }
        }
        else
        {
            // With no reference set, or an unconstrained one, the target transform is applied
            // directly.
            inclusion.setTransform(targetTransform);
        }
    }


    /// <summary>
    /// Works like restoreInclusionTransform but on the member's reference set; the direct case sets
    /// the member's independent transform.
    /// </summary>
    private void restoreMemberTransform(DesignMember member, TransformXYZ targetTransform)
    {
        TransformXYZ memberTransform = member.getTransform();
        if (memberTransform.Equals(targetTransform))
        {
            return;
        }

        IReferenceSetXYZ set = member.getReferenceSet();
        if ((set!=null) && set.isConstrained())
        {
            Sequence planes = getPlanes();
            for (ForwardIterator itr = planes.start(); !itr.atEnd();)
            {
                PlaneXYZ plane = (PlaneXYZ)itr.nextElement();
                PlaneXYZ planeA = memberTransform.transform(plane);
                PlaneXYZ planeB = targetTransform.transform(plane);

                if (!planeA.Equals(planeB))
                {
                    IReferencePlaneXYZ referencePlaneA = context.newReferencePlane(planeA);
                    set.include(referencePlaneA);

                    IReferencePlaneXYZ referencePlaneB = context.newReferencePlane(planeB);

                    ConstraintPairXYZ constraint = context.newCoincidentConstraint(true, true);

                    prepareReposition(constraint, referencePlaneA, referencePlaneB);
                }
            }
        }
        else
        {
            member.setIndependentTransform(targetTransform);
        }
    }

    /// <summary>
    /// Prints the entry count and each entry's owner name and transform to standard output; entries
    /// that are neither inclusions nor members are skipped.
    /// </summary>
    public void snapshot(Sequence snapshot)
    {
      java.lang.System.@out.println("Assembly Snapshot ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
      java.lang.System.@out.println("Number of Items = "+snapshot.size());
      for(ForwardIterator itr= snapshot.start(); !itr.atEnd();)
      {
        Pair pair = (Pair) itr.nextElement();
        if(pair.first is DesignInclusion)
        {
          DesignInclusion inclusion=(DesignInclusion)pair.first;
          java.lang.System.@out.println("++DesignInclusion - "+ inclusion.getOwner().getName()+" "+pair.second);
        }
        else if (pair.first is DesignMember)
        {
          DesignMember member=(DesignMember)pair.first;
          java.lang.System.@out.println("+++++++DesignMember - "+ member.getOwner().getName()+" "+pair.second);
        }
      }
      java.lang.System.@out.println("Assembly Snapshot ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
   }
    /// <summary>
    /// Order matters: dimension nodes are erased first, then the objects are restored, the context
    /// is evaluated and the statuses are checked. The finally block removes the temporaries,
    /// re-adds the nodes and regenerates the assembly, even when a step throws.
    /// </summary>
    public void restoreSnapshot(DesignSession session, DesignAssembly assembly,  Sequence snapshot)
    {
        java.lang.System.@out.println("Inside restoreSnapshot === ");
        // This context comes from the assembly argument, not from the one given at construction.
        ConstraintContextXYZ context = assembly.getConstraintContext();
        try
        {
            /*
            * Clear out all of the persisted values, any constraints with DOF
            * need to be cleared out so that the dimension node won't turn up some
            * old floating solution.
            */
            Sequence constraints = context.getConstraints();
            for (ForwardIterator itr = constraints.start(); !itr.atEnd();)
            {
                ConstraintXYZ constraint = (ConstraintXYZ)itr.nextElement();
                ApplicationDimensionXYZ sd = constraint.getDimension();
                // A nonzero reference marks a dimension whose node is erased; resetting it to 0
                // keeps it from being erased twice.
                if (sd.getReference() != 0)
                {
                    context.getSystem().eraseDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(sd));
                    sd.setReference(0);
                }
            }
            for (ForwardIterator itr = snapshot.start(); !itr.atEnd();)
            {
                Pair pair = (Pair)itr.nextElement();
                if (pair.first is DesignInclusion)
                {
                    DesignInclusion inclusion = (DesignInclusion)pair.first;
                    restoreInclusionTransform(inclusion, (TransformXYZ)pair.second);
                }
                else if (pair.first is DesignMember)
                {
                    DesignMember member = (DesignMember)pair.first;
                    restoreMemberTransform(member, (TransformXYZ)pair.second);
                }
            }

            // Solves the whole context with the temporary coincident constraints in place, which
            // is what moves the constrained objects.
            context.evaluateAll(null, 2);

            // A failed status is only printed; the restore still proceeds through the finally
            // block.
            bool retStatus =getResizeStatus();
            if (!retStatus)
            {
                java.lang.System.@out.println("*****************************************************************");
                java.lang.System.@out.println("Error Evaluating");
                java.lang.System.@out.println("*****************************************************************");
            }
        }
        finally
        {
            // The temporary constraints and figures must go before the dimension nodes are
            // rebuilt, so they take no part in the regenerated solution.
            cleanup();

            /*
            * Now put all of the "saved" values back, but can't just put them back
            * that would not produce the correct minimal normal geometric solution.
            */
            Sequence cons = context.getConstraints();
            for (ForwardIterator itr = cons.start(); !itr.atEnd();)
            {
                ConstraintXYZ constraint = (ConstraintXYZ)itr.nextElement();
                ApplicationDimensionXYZ sd = constraint.getDimension();
                Sequence shapes = constraint.getReferenceFigures();
                // Each constraint is expected to have at least two reference figures; only the
                // first two are passed to the new node.
                ApplicationGeometryXYZ figure1g = (ApplicationGeometryXYZ) shapes.at(0);
                ApplicationGeometryXYZ figure2g = (ApplicationGeometryXYZ) shapes.at(1);
                context.getSystem().addDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(sd),
                                                     COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(figure1g),
                                                     COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance(figure2g)
                );
            }
            assembly.regenerate(session);
        }
    }

    /// <summary>
    /// Does nothing when no temporary figures were made. Otherwise constraints are removed before
    /// their figures are unfixed and removed, and both lists are cleared so the next restore starts
    /// empty.
    /// </summary>
    private void cleanup()
    {
        if (!tempFigures.isEmpty())
        {
            for (ForwardIterator itr = tempConstraints.start(); !itr.atEnd();)
            {
                ConstraintPairXYZ constraint = (ConstraintPairXYZ)itr.nextElement();
                constraint.remove();
            }

            for (ForwardIterator itr = tempFigures.start(); !itr.atEnd();)
            {
                IReferenceFigureXYZ figure = (IReferenceFigureXYZ)itr.nextElement();
                figure.unfix();
                context.removeReferenceFigure(figure);
            }

            tempConstraints.clear();
            tempFigures.clear();
        }
    }
}// End Class
}
