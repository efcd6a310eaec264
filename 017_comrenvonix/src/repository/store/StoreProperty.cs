/*
 * A named property: a group number plus an ordered list of values copied in at construction. The
 * type code is not stored but derived from the class of the first value. Values are only read
 * after construction; addValue and removeValue return new properties instead of changing one.
 * Equality and hash code use the name alone, which is what lets StoreObject replace a property by
 * name.
 */
using System;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.repository.store {

    [Serializable]
    public sealed class StoreProperty : ITypeInfoConstants {

        /// <summary>
        /// Type codes returned by getPropertyType. It returns -1 instead when there are no values
        /// or the first value matches none of them.
        /// </summary>
        public const int INT_PROPERTY = 10;
        public const int STRING_PROPERTY = 20;
        public const int DOUBLE_PROPERTY = 30;
        public const int BLOB_PROPERTY = 40;

        /// <summary>
        /// Group given to properties built by the constructors that take no group argument.
        /// </summary>
        public const int GROUP_NOT_DEFINED = -111;

        /// <summary>
        /// Property groups: workflow data (authors, times, sizes, locks), the item's own
        /// properties, and its geometry (constituents).
        /// </summary>
        public const int PROPERTY_GROUP_WORKFLOW = 0;
        public const int PROPERTY_GROUP_ORBIT = 1;
        public const int PROPERTY_GROUP_GEOMETRY = 2;

        private const long serialVersionUID = 1L;

        private readonly String name;
        private int group;
        private readonly Array values;

        public StoreProperty(String name, int group, System.Object[] arrayValues) {

            this.group = GROUP_NOT_DEFINED;

            this.name = name;
            this.group = group;
            this.values = new Array(arrayValues);
        }

        public StoreProperty(String name, int group, Sequence sequence) {

            this.group = GROUP_NOT_DEFINED;

            this.name = name;
            this.group = group;
            this.values = new Array();

            // Elements are copied one by one into a new Array, so later changes to the passed
            // sequence do not affect this property. A null sequence fails at start().
            ForwardIterator iterator = sequence.start();

            while (!iterator.atEnd()) {

                this.values.add(iterator.nextElement());
            }
        }

        /// <summary>
        /// Wraps the value in a one-element Array and passes it to the Sequence constructor, which
        /// copies it again.
        /// </summary>
        public StoreProperty(String name, int group, System.Object discreteValue)
            : this(name, group, new Array(1, discreteValue)) {}

        public StoreProperty(String name, System.Object discreteValue)
            : this(name, GROUP_NOT_DEFINED, new Array(1, discreteValue)) {}

        /**
         * This constructor sets the group number to be GROUP_NOT_DEFINED
         */

        public StoreProperty(String name, System.Object[] arrayValues) {

            this.group = GROUP_NOT_DEFINED;

            this.name = name;
            this.values = new Array(arrayValues);
        }

        /**
         * This constructor sets the group number to be GROUP_NOT_DEFINED
         */

        public StoreProperty(String name, Sequence sequence) {

            this.group = GROUP_NOT_DEFINED;

            this.name = name;
            this.values = new Array();

            ForwardIterator iterator = sequence.start();

            while (!iterator.atEnd()) {

                this.values.add(iterator.nextElement());
            }
        }

        /**
         * A new copy of the original property that appends the input value
         * returns a new StoreProperty object, original not modified.
         */
        public static StoreProperty addValue(StoreProperty originalProperty, Object value) {

            Array valsArray = new Array();
            for (int i = 0; i < originalProperty.values.size(); i++) {
                valsArray.add(originalProperty.values.at(i));
            }
            valsArray.add(value);
            return new StoreProperty(originalProperty.name, originalProperty.group, valsArray);
        }

        /**
         * A new copy of the original property that removes the input value at index
         * returns a new StoreProperty object, original not modified.
         */
        public static StoreProperty removeValue(StoreProperty originalProperty, int index) {

            // Copies every element except the one at index: values [a, b, c] with index 1 give [a,
            // c]. An index outside the range removes nothing and returns an equal copy.
            Array valsArray = new Array();
            for (int i = 0; i < originalProperty.values.size(); i++) {
                if (i != index) {
                    valsArray.add(originalProperty.values.at(i));
                }
            }
            return new StoreProperty(originalProperty.name, originalProperty.group, valsArray);
        }

        public override bool Equals(Object that) {

            bool ret;

            if (that is StoreProperty) {
                StoreProperty thatProperty = (StoreProperty) that;
                // Only names are compared. Group and values are ignored, so two properties with
                // the same name but different values are equal.
                ret = thatProperty.name.Equals(this.name);

            } else {
                ret = false;
            }

            return ret;
        }

        public int getGroup() {

            return this.group;
        }

        public int getLength() {

            return this.values.size();
        }

        public String getName() {

            return this.name;
        }

        public int getPropertyType() {

            int ret = -1;

            if (!this.values.isEmpty()) {

                System.Object firstValueAsObject = this.values.at(0);

                // Only the first value is inspected, so a mixed list is typed by its first
                // element. Java wrapper types are expected: a boxed System.Int32 or System.Double
                // matches none of these tests and gives -1. A java.lang.Long gives INT_PROPERTY
                // (10), a java.lang.Float gives DOUBLE_PROPERTY (30), and Boolean and Character
                // also count as INT_PROPERTY.
                if (firstValueAsObject is String) {
                    ret = STRING_PROPERTY;

                } else if (firstValueAsObject is sbyte[]) {
                    ret = BLOB_PROPERTY;

                } else if (firstValueAsObject is java.lang.Boolean || firstValueAsObject is java.lang.Character || (firstValueAsObject is java.lang.Byte) || (firstValueAsObject is java.lang.Short) || (firstValueAsObject is java.lang.Integer) || (firstValueAsObject is java.lang.Long)) {
                    ret = INT_PROPERTY;

                } else if (firstValueAsObject is java.lang.Float || firstValueAsObject is java.lang.Double) {
                    ret = DOUBLE_PROPERTY;
                }
            }
            return ret;
        }

        public System.Object getValue() {

            // Unlike getValue(int), this form has no bounds check.
            return this.values.at(0);
        }

        public System.Object getValue(int index) {

            if ((index < 0) || (index >= this.values.size())) {
                // With two values and index 2, the message reads "size=2 index=2".
                throw new StoreException("StoreProperty.getValue: property index out of bounds (size=" + this.values.size() + " index=" + index + ")", false);
            }

            return this.values.at(index);
        }

        public Sequence getValues() {

            // Returns a clone of the values, not the stored Array.
            return (Sequence)this.values.MemberwiseClone();
        }

        public override int GetHashCode() {

            return this.name.GetHashCode();
        }

        public override String ToString() {

            // A property "author" holding a string prints as "author type: 20".
            return this.name + " type: " + this.getPropertyType();
        }

        public Object MemberwiseClone() {

            if (!((Object)this is java.lang.Cloneable)) {
                throw new java.lang.CloneNotSupportedException();
            }

            return base.MemberwiseClone();
        }
    }
}
