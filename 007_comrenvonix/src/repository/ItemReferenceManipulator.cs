/*
 * Static helpers for item references that carry a type extension. getExtension picks an extension
 * from a profile's secureObjectType, and for type 2 its subType, followed by MANGLE. isMangled
 * detects the MANGLE suffix, and getItemReference strips the extended tail. getDifference returns
 * what an extended reference adds to a plain one.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.repository
{

    public sealed class ItemReferenceManipulator
    {

        private static System.String SEPERATOR = ".";

        private static System.String SYMBOL_EXTENSION = ".AD_SYM";

        private static System.String ASSM_EXTENSION = ".AD_ASM";

        private static System.String PART_EXTENSION = ".AD_PRT";

        private static System.String DRAWING_EXTENSION = ".AD_DRW";

        private static System.String UNKNOWN_EXTENSION;

        private static System.String MANGLE;

        public ItemReferenceManipulator()
            : base()
        {
        }

        public static System.String getDifference(System.String extendedItemReference, System.String itemReference)
        {

            // itemReference is treated as a prefix: its length is skipped and the rest returned,
            // so bolt.X and bolt give .X. The prefix text is not compared, and an itemReference
            // longer than the extended one makes Substring throw.
            System.Int32 prefixLength = itemReference.Length;
            System.Int32 fullLength = extendedItemReference.Length;
            return extendedItemReference.Substring(prefixLength, fullLength - prefixLength);
        }

        public static System.String getExtension(com.renvonix.utils.Profile properties)
        {

            // The value must be a java.lang.Integer or be absent. An absent type, or any type
            // other than 4, 8, 32 or 2, yields the empty string.
            java.lang.Integer integer = (java.lang.Integer)properties.getValue("secureObjectType");
            System.String extension = "";

            if (integer != null)
            {

                int secureObjectType = integer.intValue();
                if (secureObjectType == 4)
                {

                    extension = new java.lang.StringBuffer().append(DRAWING_EXTENSION).append(MANGLE).ToString();
                }
                else if (secureObjectType == 8)
                {

                    extension = new java.lang.StringBuffer().append(SYMBOL_EXTENSION).append(MANGLE).ToString();
                }
                else if (secureObjectType == 32)
                {

                    extension = new java.lang.StringBuffer().append(UNKNOWN_EXTENSION).append(MANGLE).ToString();
                }
                else if (secureObjectType == 2)
                {

                    // For type 2, a subType of exactly 2 gives the assembly extension. Anything
                    // else, including a missing subType, gives the part extension.
                    java.lang.Integer subType = (java.lang.Integer)properties.getValue("subType");
                    if (subType != null && subType.intValue() == 2)
                    {

                        extension = new java.lang.StringBuffer().append(ASSM_EXTENSION).append(MANGLE).ToString();
                    }
                    else
                    {

                        extension = new java.lang.StringBuffer().append(PART_EXTENSION).append(MANGLE).ToString();
                    }
                }
            }
            return extension;
        }

        public static System.String getItemType(com.renvonix.utils.Profile properties)
        {

            // Returns exactly what getExtension returns.
            return getExtension(properties);
        }

        public static System.String getItemReference(System.String extendedItemReference)
        {

            System.String baseReference;
            // Unmangled references come back unchanged; mangled ones are cut at the last
            // SEPERATOR, which is dropped together with everything after it.
            if (!isMangled(extendedItemReference))
            {

                baseReference = extendedItemReference;
            }
            else
            {

                System.Int32 separatorIndex = extendedItemReference.LastIndexOf(SEPERATOR);
                System.String unmangled = extendedItemReference.Substring(0, separatorIndex);
                baseReference = unmangled;
            }
            return baseReference;
        }

        private static bool isMangled(System.String extendedItemReference)
        {

            System.Int32 referenceLength = extendedItemReference.Length;

            bool result;
            // A reference no longer than MANGLE is never mangled, so MANGLE alone does not count.
            // Otherwise the last MANGLE.Length characters must match it exactly.
            if (referenceLength <= MANGLE.Length)
            {

                result = false;
            }
            else
            {
                System.String suffix = extendedItemReference.Substring(referenceLength - MANGLE.Length, MANGLE.Length);
                if (com.ms.vjsharp.lang.StringImpl.equals(suffix, MANGLE))
                {

                    result = true;
                }
                else
                {

                    result = false;
                }
            }
            return result;
        }

        /// <java-throws>
        /// java.lang.CloneNotSupportedException
        /// </java-throws>
        public System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            System.Object @object = base.MemberwiseClone();
            return @object;
        }

        public override System.String ToString()
        {

            System.String result;
            result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return result;
        }
    }
}
