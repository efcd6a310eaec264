/*
 * Keeps its elements in ascending order by IComparable.compare, holding them in an inner Array
 * that is sorted again after each insertion or replacement. Values enter through the public
 * constructor, add, the push and put methods (which all go through add) and the replace overloads,
 * and each of these checks for IComparable first. Reads, iteration and removals are passed
 * straight to the inner array, since taking elements out of a sorted array leaves it sorted.
 * indexOf relies on that order to run a binary search. Most public members are synchronized on the
 * instance.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.renvonix.utils
{
    public class OrderedSequence:Sequence
    {
        private const String NOT_COMPARABLE="Elements must implement IComparable";
        private readonly Sequence sequence;

        private OrderedSequence(Sequence sequence,bool @internal)
        {
            this.sequence=new com.fenvovio.jgl.Array();
            Enumeration elements= sequence.elements();

            while (elements.hasMoreElements()) 
            {
                Object element=elements.nextElement();
                if(!@internal&&!(element is IComparable))
                {
                    throw new RuntimeException(NOT_COMPARABLE);
                }
                this.sequence.add(element);
            }
            if(!@internal)
            {
                sort();
            }
        }

        public OrderedSequence(Sequence sequence):this(sequence,false)
        {}

        public OrderedSequence()
        {
            this.sequence=new com.fenvovio.jgl.Array();
        }

        /// <summary>
        /// Adds one Value(3), prints each element, then prints the search index of an equal but
        /// separate Value(3). With one element, first=last=0, middle=0 and compare returns 0, so
        /// the printed index is 0.
        /// </summary>
        public static void main(String[] args)
        {
            // Runs ObjectImpl's static constructor before the rest of main uses it.
            RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
            OrderedSequence orderedSequence=new OrderedSequence();
            orderedSequence.add(new Value(3));
            Enumeration elements=orderedSequence.elements();
            while(elements.hasMoreElements())
            {
                java.lang.System.@out.println(elements.nextElement());
            }
            java.lang.System.@out.println(new StringBuffer().append("indexOf (new Value (3)) = ").append(orderedSequence.indexOf(new Value(3))).ToString());
            com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
        }

        /// <summary>
        /// Rejects non-IComparable values with a RuntimeException, then appends to the inner array
        /// and sorts it. The new element therefore ends at its ordered position rather than at the
        /// back. Returns whatever the inner add returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object add(Object element)
        {
            if(!(element is IComparable))
            {
                throw new RuntimeException(NOT_COMPARABLE);
            }
            else
            {
                Object result = sequence.add(element);
                sort();
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object at(int index)
        {
            return sequence.at(index);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object back()
        {
            return sequence.back();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void clear()
        {
            sequence.clear();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool contains(Object element)
        {
            return sequence.contains(element);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int count(int first,int last,Object element)
        {
            return sequence.count(first,last,element);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int count(Object element)
        {
            return sequence.count(element);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Enumeration elements()
        {
            return sequence.elements();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual ForwardIterator finish()
        {
            return sequence.finish();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object front()
        {
            return sequence.front();
        }

        /// <summary>
        /// Binary search over the inclusive indices first..last, returning an index whose element
        /// compares equal (0) to the target, or -1. On [1,3,5] looking for 4: middle 1 holds 3, and
        /// 4&gt;3 gives first=2. Then middle 2 holds 5, compare gives -1 and first==last, so -1 is
        /// returned. Looking for 5 returns 2 at that second step.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int indexOf(int first,int last,Object element)
        {
            // An empty range (first>last) or a target that is not IComparable gives -1 without
            // touching the array.
            if(first<=last&&element is IComparable)
            {
                IComparable target=(IComparable)element;
                while(true)
                {
                    int middle=first+(last-first)/2;
                    IComparable candidate=(IComparable)sequence.at(middle);
                    int comparison=target.compare(candidate);
                    if(comparison==0)
                    {
                        return middle;
                    }
                    if(first==last)
                    {
                        return -1;
                    }
                    // middle equals first only when the range holds exactly two elements; stepping
                    // first by one leaves a single element to test next.
                    if(middle==first)
                    {
                        ++first;
                    }
                    else if(comparison>0)
                    {
                        first=middle+1;
                    }
                    else
                    {
                        // Here middle is above first, so middle-1 never drops below first and the
                        // loop ends by first==last at the latest.
                        last=middle-1;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches the whole array; when it is empty, last is -1, so the overload returns -1 at
        /// once.
        /// </summary>
        public virtual int indexOf(Object element)
        {
            return indexOf(0, sequence.size()-1,element);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool isEmpty()
        {
            return sequence.isEmpty();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int maxSize()
        {
            return sequence.maxSize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object popBack()
        {
            return sequence.popBack();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object popFront()
        {
            return sequence.popFront();
        }

        /// <summary>
        /// pushBack, pushFront and put all route through add, so the element lands at its sorted
        /// position; put does not use its index argument.
        /// </summary>
        public virtual void pushBack(Object element)
        {
            add(element);
        }

        public virtual void pushFront(Object element)
        {
            add(element);
        }

        public virtual void put(int index,Object element)
        {
            add(element);
        }

        /// <summary>
        /// Removals delegate directly, because removing elements from an ascending array keeps the
        /// rest in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object remove(Enumeration position)
        {
            return sequence.remove(position);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int remove(int first,int last,Object element)
        {
            return sequence.remove(first,last,element);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int remove(Object element)
        {
            return sequence.remove(element);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int remove(Object element,int count)
        {
            return sequence.remove(element,count);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int remove(Enumeration first,Enumeration last)
        {
            return sequence.remove(first,last);
        }

        /// <summary>
        /// Only newValue is checked for IComparable. After the inner replace, the array is sorted
        /// again because the new values may belong elsewhere in the order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int replace(int first,int last,Object oldValue,Object newValue)
        {
            if(!(newValue is IComparable))
            {
                throw new RuntimeException(NOT_COMPARABLE);
            }
            else
            {
                int result = sequence.replace(first,last,oldValue,newValue);
                sort();
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int replace(Object oldValue,Object newValue)
        {
            if(!(newValue is IComparable))
            {
                throw new RuntimeException(NOT_COMPARABLE);
            }
            else
            {
                int result = sequence.replace(oldValue,newValue);
                sort();
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int size()
        {
            return sequence.size();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual ForwardIterator start()
        {
            return sequence.start();
        }

        /// <summary>
        /// Builds a new OrderedSequence over a separate Array holding the same elements, via the
        /// internal constructor so the check and sort are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Object MemberwiseClone()
        {
            return new OrderedSequence(sequence,true);
        }

        /// <summary>
        /// Sorts the inner array in place with AscendingPredicate, giving ascending order by
        /// compare.
        /// </summary>
        private void sort()
        {
            Sorting.sort(sequence,new AscendingPredicate(this));
        }

        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        public class Value:IComparable
        {
            public readonly int value;
            
            public Value(int value)
            {
                this.value=value;
            }

            /// <summary>
            /// Casts right to Value and returns 1, -1 or 0 from the two ints; for example, 3
            /// against 5 gives -1.
            /// </summary>
            public virtual int compare(IComparable right)
            {
                Value other=(Value)right;
                if(this.value>other.value)
                {
                    return 1;
                }
                else
                {
                    return this.value<other.value?-1:0;
                }
            }

            public override bool Equals(Object that)
            {
                return ((Value) that).value==this.value;
            }

            public override String ToString()
            {
                return StringImpl.valueOf(this.value);
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        public class AscendingPredicate:BinaryPredicate
        {
            private OrderedSequence owner;

            /// <summary>
            /// Serves as a strict less-than for the sort: true only when left compares below right,
            /// so two equal elements give false.
            /// </summary>
            public virtual bool execute(Object left,Object right)
            {
                IComparable comparable=(IComparable)left;
                IComparable comparable2=(IComparable)right;
                return comparable.compare(comparable2)<0;
            }
            
            public AscendingPredicate(OrderedSequence owner)
            {
                this.owner=owner;
            }

            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
