/*
 * Abstract base of every 2D reference figure in a constraint context. It declares fixing and
 * unfixing, solution membership, DOF and status queries, equality, and copying into another
 * context. ResizerUV relies on isFixed, fix and unfix to pin figures while the solver runs and to
 * restore their fixed state afterwards. It derives from ReplicatableObject and is marked
 * Serializable.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.constraint;
using com.renvonix.dcm;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferenceFigureUV;")]
    [Serializable]
    public abstract class ReferenceFigureUV : ReplicatableObject, IReferenceFigureUV
    {
        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// The copy is made for the target context passed in, not for the figure's current one.
        /// </summary>
        public abstract ReferenceFigureUV copy(ConstraintContextUV target);

        public abstract void fix();

        public abstract ConstraintContextUV getConstraintContext();

        public abstract int getDOFStatus();

        public abstract void includeInSolution();

        public abstract bool isForcedInSolution();

        public abstract void reApply(ConstraintContextUV context);

        public abstract void removeFromSolution();

        public abstract void setDOFStatus(int dofStatus);

        public abstract void unfix();

        public abstract int getStatus();

        public ReferenceFigureUV()
        {
        }

        public abstract bool isConstrained();

        public abstract bool isEqual(IReferenceFigureUV p0);

        public abstract bool isFixed();

    }
}
