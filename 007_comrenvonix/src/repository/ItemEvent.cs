/*
 * Bundles an event's type code, TYPE_ITEM_UPDATE or TYPE_ADD_ITEM, with an untyped argument array.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{

    public sealed class ItemEvent
    {

        public const int TYPE_ITEM_UPDATE = 0;

        public const int TYPE_ADD_ITEM = 1;

        /// <summary>
        /// Nothing ties this to the two constants; any int is accepted.
        /// </summary>
        public readonly int type;

        /// <summary>
        /// Only the field is readonly. The array is stored as passed, so the caller can still
        /// change its elements after construction.
        /// </summary>
        public readonly System.Object[] arguments;

        public ItemEvent(int type, System.Object[] arguments)
            : base()
        {

            this.type = type;
            this.arguments = arguments;
        }

        /// <java-throws>
        /// java.lang.CloneNotSupportedException
        /// </java-throws>
        /// <java-flags>4227077</java-flags>
        public System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            System.Object @object = base.MemberwiseClone();
            return @object;
        }

        /// <java-flags>4227073</java-flags>
        public override System.String ToString()
        {

            System.String result;
            result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return result;
        }
    }
}
