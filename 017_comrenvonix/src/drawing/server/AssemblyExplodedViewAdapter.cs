/*
 * Holds one exploded-view ID and its projected trail segments, and answers queries on them.
 * getMemberGuids reduces the segments to their distinct member GUIDs. The overload of
 * getProjectedTrailSegments filters by member, and a null GUID returns the whole list.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Guid = com.renvonix.utils.Guid;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.drawing.server
{
    /// <summary>
    /// Summary description for AssemblyExplodedViewAdapter.
    /// </summary>
    [Serializable]
    public sealed class AssemblyExplodedViewAdapter : IAssemblyExplodedViewAdapter
    {
        private Guid assemblyExplodedViewID;

        private Sequence projectedTrailSegments;

        /// <summary>
        /// The sequence reference is stored as given, so later changes the caller makes to it show
        /// through.
        /// </summary>
        public AssemblyExplodedViewAdapter(Guid assemblyExplodedViewID, Sequence projectedTrailSegments)
        {
            this.assemblyExplodedViewID = assemblyExplodedViewID;
            this.projectedTrailSegments = projectedTrailSegments;
        }

        public Guid getAssemblyExplodedViewID()
        {
            return assemblyExplodedViewID;
        }

        public Sequence getMemberGuids()
        {
            // Keeps first-appearance order and skips repeats, so member GUIDs A, B, A give A, B.
            // Each contains check scans the growing list, so the cost rises with the square of the
            // number of distinct members.
            Sequence       guids = new Array();
            ForwardIterator i = projectedTrailSegments.start();
            while(! i.atEnd()) 
            {
                ProjectedTrailSegment   segment = (ProjectedTrailSegment) i.nextElement();
                if(!guids.contains(segment.getMemberGuid())) 
                {
                    guids.add(segment.getMemberGuid());
                }
            }

            Sequence returnValue = guids;
            
            return returnValue;
        }

        public Sequence getProjectedTrailSegments() 
        {
            // Hands out the result of MemberwiseClone on the stored sequence rather than the field
            // itself.
            Sequence returnValue = (Sequence) projectedTrailSegments.MemberwiseClone();

            return returnValue;
        }

        public Sequence getProjectedTrailSegments(Guid memberGuid) 
        {
            Sequence          returnValue;
            // A null GUID means no filter, matching the parameterless overload.
            if(memberGuid == null)
            {
                returnValue = (Sequence) projectedTrailSegments.MemberwiseClone();
            }
        else 
        {
            Sequence              segments = new Array();
            ForwardIterator i = projectedTrailSegments.start();
           
            while(! i.atEnd()) 
            {
              ProjectedTrailSegment   segment = (ProjectedTrailSegment) i.nextElement();
              if(memberGuid.Equals(segment.getMemberGuid())) 
              {
                  segments.add(segment);
              }
            }
            returnValue = segments;    
        }
            return returnValue;
        }

        public override String ToString()
        {
            String returnValue = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);

            return returnValue;
        }
        
        /// <summary>
        /// Exposes a public MemberwiseClone, so code outside the class can copy the adapter.
        /// </summary>
        public Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            Object returnValue = base.MemberwiseClone();

            return returnValue;
        }
    }
}
