/*
 * Saves a HashMap's settings and elements into SerializationInfo and rebuilds a map from them.
 * GetObjectData writes the duplicate and expansion flags, the comparator with its
 * assembly-qualified type name, the length, limit, ratio and size, and then each element under an
 * indexed name. SetObjectData resolves and checks the comparator type first, restores the fields,
 * allocates empty buckets of the saved length, and then re-adds the elements. Both methods are
 * synchronized on the surrogate instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;
using java.util;

namespace com.fenvovio.jgl
{
    [JavaInterfaces("1;System/Runtime/Serialization/ISerializationSurrogate;")]
    public class HashMapSerializationSurrogate : ISerializationSurrogate
    {
        private const string SERIALIZATION_ID_COMPARATOR = "Comparator";
        private const string SERIALIZATION_ID_ALLOW_DUPS = "AllowDups";
        private const string SERIALIZATION_ID_EXPAND_ACTIVE = "ExpandActive";
        private const string SERIALIZATION_ID_LENGTH = "Length";
        private const string SERIALIZATION_ID_LIMIT = "Limit";
        private const string SERIALIZATION_ID_RATIO = "Ratio";
        private const string SERIALIZATION_ID_SIZE = "Size";
        private const string SERIALIZATION_ID_HASHMAP_OBJECT = "HashMapObject";
        private const string SERIALIZATION_ID_COMPARATOR_TYPE = "ComparatorType";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            HashMap hashMap;
            hashMap = (HashMap)obj;
            info.AddValue("AllowDups", hashMap.allowsDuplicates());
            BinaryPredicate comparator;
            comparator = hashMap.getComparator();
            string pqsComparator;
            // Storing the assembly-qualified name lets SetObjectData resolve the comparator's type
            // with Type.GetType before it reads the comparator value.
            pqsComparator = comparator.GetType().AssemblyQualifiedName;
            info.AddValue("ComparatorType", pqsComparator);
            info.AddValue("Comparator", comparator);
            info.AddValue("ExpandActive", hashMap.expansionAllowed());
            info.AddValue("Length", hashMap.length);
            info.AddValue("Limit", hashMap.limit);
            info.AddValue("Ratio", hashMap.getLoadRatio());
            info.AddValue("Size", hashMap.size());
            Enumeration enumeration;
            enumeration = hashMap.begin();
            int iNode;
            iNode = 0;
            while (enumeration.hasMoreElements())
            {
                // Elements are named HashMapObject_0, HashMapObject_1 and so on, in enumeration
                // order, so a map with 3 elements writes three such entries alongside Size = 3.
                info.AddValue(new StringBuffer().append("HashMapObject").append("_").append(iNode).ToString(), enumeration.nextElement());
                iNode++;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            HashMap hashMap = (HashMap)obj;
            hashMap.allowDups = info.GetBoolean("AllowDups");

            string qsComparator = info.GetString("ComparatorType");
            Type classComparator = Type.GetType(qsComparator);
            // A type name that does not resolve, or a type not assignable to BinaryPredicate, is
            // rejected before the comparator value is deserialized.
            if (classComparator == null || !typeof(BinaryPredicate).IsAssignableFrom(classComparator))
            {
                throw new SerializationException("Comparator type is not a BinaryPredicate.");
            }
            object objComparator = info.GetValue("Comparator", classComparator);
            hashMap.comparator = (BinaryPredicate)System.Convert.ChangeType(objComparator, classComparator);

            hashMap.expandActive = info.GetBoolean("ExpandActive");
            hashMap.length = info.GetInt32("Length");
            hashMap.limit = info.GetInt32("Limit");
            hashMap.ratio = info.GetSingle("Ratio");
            // Buckets start empty with the saved length. A negative length throws
            // NegativeArraySizeException. The saved bucket layout is not copied; the elements are
            // reinserted instead.
            hashMap.buckets = new HashMap.HashMapNode[(hashMap.length >= 0) ? hashMap.length : throw new NegativeArraySizeException()];
            int iNode = info.GetInt32("Size");
            SerializationInfoEnumerator oEnumerator = null;
            oEnumerator = info.GetEnumerator();
            // Entries are scanned in the order info yields them. Only names starting with
            // HashMapObject count toward Size. With Size 3, the loop stops after the third element
            // entry, or earlier if the entries run out.
            while (iNode > 0 && oEnumerator.MoveNext()) {
                SerializationEntry oEntry = oEnumerator.Current;
                if (oEntry.Name.StartsWith("HashMapObject")) {                
                    // Elements go in through add only after the comparator, the duplicate flag and
                    // the empty buckets have been set.
                    hashMap.add(oEntry.Value);
                    --iNode;
                }
            }
            object dummy = null;
            // A null return leaves the formatter using obj, which was filled in place.
            return dummy;
        }
}
}
