/*
 * Tracks which repository version references have been expanded into child references, along with
 * their sizes, as a tree is loaded step by step. Each reference is stored either with an Integer
 * status or with the Sequence of its children. A caller seeds the tree with root references and
 * asks for the repositories that still hold unloaded entries. It then records children and sizes
 * with addConstituents and addSizeInBytes until isComplete holds. Trees built separately can be
 * merged with combine.
 */
using System;
namespace com.renvonix.repository
{
    [System.Serializable]
    public class ConstituentsTree
    {
        public static readonly java.lang.Integer STATUS_ITEM_DOES_NOT_EXIST = ConstituentMap.STATUS_ITEM_DOES_NOT_EXIST;
        public static readonly java.lang.Integer STATUS_REPO_NOT_AVAILABLE = ConstituentMap.STATUS_REPO_NOT_AVAILABLE;
        public static readonly java.lang.Integer STATUS_VERSION_DOES_NOT_EXIST = ConstituentMap.STATUS_VERSION_DOES_NOT_EXIST;
        public static readonly java.lang.Integer STATUS_NO_READ_ACCESS = ConstituentMap.STATUS_NO_READ_ACCESS;
        /// <summary>
        /// Zero marks a reference that is known but not yet expanded; only this value keeps an
        /// entry pending in isComplete and in both unloaded queries.
        /// </summary>
        private static readonly java.lang.Integer STATUS_ITEM_NOT_YET_LOADED = new java.lang.Integer(0);
        /// <summary>
        /// Each value is either an Integer status or the Sequence of child references recorded for
        /// that key.
        /// </summary>
        private com.fenvovio.jgl.HashMap constituentMap;
        /// <summary>
        /// Holds loaded references mapped to themselves, so getConstituents can swap a child for
        /// the stored instance that equals it.
        /// </summary>
        private com.fenvovio.jgl.HashMap updatedRVRMap;
        /// <summary>
        /// Holds a java.lang.Long byte count per reference; setStatus forces the count to zero.
        /// </summary>
        private com.fenvovio.jgl.HashMap sizeMap;


        /// <exception cref="java.lang.CloneNotSupportedException"></exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }






        public ConstituentsTree(RepositoryVersionReference rootReference)
        {
            this.constituentMap = new com.fenvovio.jgl.HashMap();
            this.sizeMap = new com.fenvovio.jgl.HashMap();
            this.updatedRVRMap = new com.fenvovio.jgl.HashMap();
            // The root starts as pending, so the first getUnloadedRepositoryIdentifiers call
            // reports its repository.
            this.constituentMap.put(rootReference, STATUS_ITEM_NOT_YET_LOADED);
        }

        public ConstituentsTree(com.fenvovio.jgl.Sequence repoVersionRefs)
        {
            this.constituentMap = new com.fenvovio.jgl.HashMap();
            this.sizeMap = new com.fenvovio.jgl.HashMap();
            this.updatedRVRMap = new com.fenvovio.jgl.HashMap();
            com.fenvovio.jgl.ForwardIterator e1 = repoVersionRefs.start();
            while (!e1.atEnd()) 
            {
                RepositoryVersionReference child = (RepositoryVersionReference) e1.nextElement();
                // Every reference in the sequence becomes a pending root; with an empty sequence
                // the tree is at once complete.
                this.constituentMap.put(child, ConstituentsTree.STATUS_ITEM_NOT_YET_LOADED);
            }
        }


        public virtual void  addConstituents(RepositoryVersionReference reference, com.fenvovio.jgl.Sequence constituents)
        {
            System.Object mapValue = this.constituentMap.get(reference);
            // A reference that already has a Sequence is left untouched, so a second load cannot
            // replace its children. A reference with any status, including an error status, is
            // overwritten.
            if (mapValue == null || mapValue is java.lang.Integer)
            {
                this.updatedRVRMap.put(reference, reference);
                this.constituentMap.put(reference, constituents);
                com.fenvovio.jgl.ForwardIterator e1 = constituents.start();
                while (!e1.atEnd())
                {
                    RepositoryVersionReference child = (RepositoryVersionReference) e1.nextElement();
                    System.Object updatedReference = this.constituentMap.get(child);
                    // Only unseen children are queued as pending; children that already carry
                    // children or a status keep them.
                    if (updatedReference == null)
                    {
                        this.constituentMap.put(child, ConstituentsTree.STATUS_ITEM_NOT_YET_LOADED);
                    }
                }
            }
        }

        public virtual void  addSizeInBytes(RepositoryVersionReference reference, long sizeInBytes)
        {
            this.sizeMap.put(reference, new java.lang.Long(sizeInBytes));
        }

        /// <summary>
        /// Merges entries from another tree: a child list always beats a status, and an existing
        /// child list is never replaced.
        /// </summary>
        public virtual void  combine(ConstituentsTree tree)
        {
            com.fenvovio.jgl.ForwardIterator e1 = tree.constituentMap.start();
            while (!e1.atEnd())
            {
                com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) e1.nextElement();
                RepositoryVersionReference reference = (RepositoryVersionReference) entry.first;
                System.Object mapValue = this.constituentMap.get(reference);
                
                // A reference that is new to this tree takes the other tree's value whether it is
                // a list or a status.
                if(mapValue == null)
                {
                	this.constituentMap.put(reference, entry.second);
                    if (entry.second is com.fenvovio.jgl.Sequence)
                    {
                        this.updatedRVRMap.put(reference, reference);
                    }
                }
                else
                {
	                if(mapValue is java.lang.Integer)
	                {
		                java.lang.Integer exceptionTag = (java.lang.Integer) mapValue;
		                // A pending entry takes whatever the other tree holds, including an error
		                // status.
		                if(exceptionTag.Equals(STATUS_ITEM_NOT_YET_LOADED))
		                {
		                    this.constituentMap.put(reference, entry.second);
		                    if (entry.second is com.fenvovio.jgl.Sequence)
		                    {
		                        this.updatedRVRMap.put(reference, reference);
		                    }
		                }
		                else if  (entry.second is com.fenvovio.jgl.Sequence)
						{
	                        this.constituentMap.put(reference, entry.second);
	                        this.updatedRVRMap.put(reference, reference);
	                    }
		           }
           	   }
            }
            com.fenvovio.jgl.ForwardIterator e2 = tree.sizeMap.start();
            while (!e2.atEnd())
            {
                com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) e2.nextElement();
                RepositoryVersionReference reference = (RepositoryVersionReference) entry.first;
                System.Object mapValue = this.sizeMap.get(reference);
                
                // When both trees hold a size, the size already in this tree wins.
                if(mapValue == null)
                {
                	this.sizeMap.put(reference, entry.second);
                }
            }
        }

        public virtual System.Object getConstituents(RepositoryVersionReference reference)
        {
            System.Object mapValue = this.constituentMap.get(reference);
            // Returns a fresh SList so callers cannot change the stored list; each child is
            // swapped for the instance recorded in updatedRVRMap when that child has been loaded.
            if (mapValue is com.fenvovio.jgl.Sequence)
            {
                com.fenvovio.jgl.Sequence constituents = (com.fenvovio.jgl.Sequence) mapValue;
                com.fenvovio.jgl.SList constituentsWithUpdates = new com.fenvovio.jgl.SList();
                com.fenvovio.jgl.ForwardIterator e1 = constituents.start();
                while (!e1.atEnd())
                {
                    RepositoryVersionReference constituent = (RepositoryVersionReference) e1.nextElement();
                    RepositoryVersionReference updatedConstituent = (RepositoryVersionReference) this.updatedRVRMap.get(constituent);
                    constituentsWithUpdates.add(updatedConstituent == null?constituent:updatedConstituent);
                }
                return constituentsWithUpdates;
            }
            else
            {
                // A status Integer comes back as is, and an unknown reference gives null, so
                // callers must check the type.
                return mapValue;
            }
        }

        public virtual long getTotalSizeInBytes()
        {
            // Sums every recorded size, including the zeros written by setStatus. For example,
            // sizes of 100 and 250 plus one failed reference give 350. The long addition is
            // unchecked, so a huge total wraps around.
            long size = 0L;
            com.fenvovio.jgl.ForwardIterator e1 = this.sizeMap.start();
            while (!e1.atEnd())
            {
                com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) e1.nextElement();
                if (entry.second is java.lang.Long)
                {
                    java.lang.Long val = (java.lang.Long) entry.second;
                    size += val.longValue();
                }
            }
            return size;
        }

        public virtual long getSizeInBytes(RepositoryVersionReference reference)
        {
            System.Object mapValue = this.sizeMap.get(reference);
            // Returns zero both for a reference with no size and for one marked by setStatus.
            if (mapValue != null && mapValue is java.lang.Long)
            {
                java.lang.Long val = (java.lang.Long) mapValue;
                return val.longValue();
            }
            else
            {
                return 0L;
            }
        }
        
        /// <exception cref="RepositoryException"></exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public virtual com.fenvovio.jgl.Sequence getUnloadedRepositoryIdentifiers()
        {
            // Failed references are collected first and marked after the scan, so constituentMap
            // is not changed while it is being iterated.
            com.fenvovio.jgl.SList unresolvedRVRs = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.SList repositoryIdentifiers = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.ForwardIterator e1 = this.constituentMap.start();
            while (!e1.atEnd())
            {
                com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) e1.nextElement();
                RepositoryVersionReference reference = (RepositoryVersionReference) entry.first;
                if (entry.second is java.lang.Integer)
                {
                    java.lang.Integer exceptionTag = (java.lang.Integer) entry.second;
                    if (exceptionTag.Equals(STATUS_ITEM_NOT_YET_LOADED))
                    {
                        try
                        {
                            RepositoryIdentifier repoID = reference.getRepositoryIdentifier();
                            // Each repository is listed only once, even when several pending
                            // references belong to it.
                            if (!repositoryIdentifiers.contains(repoID))
                            {
                                repositoryIdentifiers.add(repoID);
                            }
                        }
                        catch (RepositoryException)
                        {
                            // A reference whose repository cannot be resolved is not reported. It
                            // is marked as not available, which also takes it out of the pending
                            // set.
                            unresolvedRVRs.add(reference);
                        }
                    }
                }
            }
            com.fenvovio.jgl.ForwardIterator e2 = unresolvedRVRs.start();
            while (!e2.atEnd())
            {
                RepositoryVersionReference reference = (RepositoryVersionReference) e2.nextElement();
                this.setStatus(reference, ConstituentsTree.STATUS_REPO_NOT_AVAILABLE);
            }
            return repositoryIdentifiers;
        }
        
        /// <exception cref="RepositoryException"></exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public virtual com.fenvovio.jgl.Sequence getUnloadedReferencesForRepo(RepositoryIdentifier repoID)
        {
            com.fenvovio.jgl.SList refList = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.ForwardIterator e1 = this.constituentMap.start();
            while (!e1.atEnd())
            {
                com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) e1.nextElement();
                RepositoryVersionReference reference = (RepositoryVersionReference) entry.first;
                if (entry.second is java.lang.Integer)
                {
                    java.lang.Integer exceptionTag = (java.lang.Integer) entry.second;
                    if (exceptionTag.Equals(STATUS_ITEM_NOT_YET_LOADED))
                    {
                        // Unlike getUnloadedRepositoryIdentifiers, this method does not catch a
                        // RepositoryException here, so it reaches the caller.
                        RepositoryIdentifier ri = reference.getRepositoryIdentifier();
                        if (ri.Equals(repoID))
                        {
                            refList.add(reference);
                        }
                    }
                }
            }
            return refList;
        }

        public virtual bool isComplete()
        {
            com.fenvovio.jgl.ForwardIterator e1 = this.constituentMap.start();
            while (!e1.atEnd())
            {
                com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) e1.nextElement();
                // Error statuses count as finished, so a tree whose references all failed still
                // reports itself complete.
                if (entry.second is java.lang.Integer)
                {
                    java.lang.Integer exceptionTag = (java.lang.Integer) entry.second;
                    if (exceptionTag.Equals(STATUS_ITEM_NOT_YET_LOADED))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        public virtual void  setStatus(RepositoryVersionReference rvr, java.lang.Integer status)
        {
            // Any earlier child list for the reference is replaced by the status. A size of zero
            // is also recorded, which overrides any earlier size in sizeMap.
            this.constituentMap.put(rvr, status);
            this.sizeMap.put(rvr, new java.lang.Long(0L));
        }
    }
}
