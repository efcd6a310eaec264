/*
 * Holds a sequence of IntersectionTriplet objects and projects it into parallel sequences. Each of
 * getIntersections, getIndexes and getParameters walks the triplets in order with a forward
 * iterator and collects one value per triplet, so position n in each result belongs to the same
 * triplet. Indexes and parameters are boxed as java.lang.Integer and java.lang.Double, and only
 * the first index and first parameter of each triplet are taken.
 */
using System;

namespace com.renvonix.geometry 
{
    /// <summary>
    /// XYZ, UV?, or both intersection points with associated
    /// movement parameters and indexes into a curve.
    /// </summary>
    [Serializable]
    public class IntersectionHolderUV 
    {
        private com.fenvovio.jgl.Sequence intersectionTriplets;

        public IntersectionHolderUV() 
        {
            intersectionTriplets = new com.fenvovio.jgl.Array();
        }

        /// <summary>
        /// Construct an intersection holder based on the
        /// intersection triplets.
        /// </summary>
        /// <param name="triplets">
        /// </param>
        public IntersectionHolderUV(com.fenvovio.jgl.Sequence triplets) 
        {
            this.intersectionTriplets = new com.fenvovio.jgl.Array();
            // Keeps a clone of the caller's sequence rather than the sequence itself; the cast is
            // needed because MemberwiseClone is typed as returning an object.
            this.intersectionTriplets = (com.fenvovio.jgl.Sequence)triplets.MemberwiseClone();
        }

        public virtual com.fenvovio.jgl.Sequence getIntersections() 
        {
            com.fenvovio.jgl.Array collected = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator iterator = intersectionTriplets.start();
            while (!iterator.atEnd()) 
            {
                IntersectionTriplet triplet = (IntersectionTriplet)iterator.get();
                collected.add(triplet.getIntersection());
                iterator.advance();
            }
            // The collected array is returned through MemberwiseClone, not directly; an empty
            // holder yields an empty sequence.
            return (com.fenvovio.jgl.Sequence)collected.MemberwiseClone();
        }

        public virtual com.fenvovio.jgl.Sequence getIndexes() 
        {
            com.fenvovio.jgl.Array collected = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator iterator = intersectionTriplets.start();
            while (!iterator.atEnd()) 
            {
                IntersectionTriplet triplet = (IntersectionTriplet)iterator.get();
                collected.add(new java.lang.Integer(triplet.getFirstIndex()));
                iterator.advance();
            }
            return (com.fenvovio.jgl.Sequence)collected.MemberwiseClone();
        }

        public virtual com.fenvovio.jgl.Sequence getParameters() 
        {
            com.fenvovio.jgl.Array collected = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator iterator = intersectionTriplets.start();
            while (!iterator.atEnd()) 
            {
                IntersectionTriplet triplet = (IntersectionTriplet)iterator.get();
                collected.add(new java.lang.Double(triplet.getFirstParameter()));
                iterator.advance();
            }
            return (com.fenvovio.jgl.Sequence)collected.MemberwiseClone();
        }

        public virtual com.fenvovio.jgl.Sequence getTriplets() 
        {
            // Returns the internal sequence itself, so additions through it change what the
            // projection methods report.
            return intersectionTriplets;
        }

        #region Java class Object

        #region Method MemberwiseClone
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow member-wise copy from the base, so a copy shares the same triplet sequence.
            return base.MemberwiseClone();
        }
        #endregion

        #region Method ToString
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        #endregion

        #endregion
    }
}
