/*
 * Read-only view over a jgl HashMap that the caller supplies and that is kept without copying. Its
 * accessors serve two kinds of content: old-to-new reference lookups, and name-to-property lookups
 * and listings. Each accessor casts the stored values to the type it returns, so the map must hold
 * the kind of value the caller asks for.
 */
using System;
using java.util;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.repository.store {

    public sealed class StoreMapping {

        private readonly HashMap mapping;

        public StoreMapping(HashMap mapping) {

            this.mapping = mapping;
        }

        public Array getNewReferences() {

            Array references = new Array();
            // Copies every value of the map, not its keys, into a new Array.
            Enumeration enum0 = mapping.elements();

            while (enum0.hasMoreElements()) {
                references.add(enum0.nextElement());
            }

            return references;
        }

        public StoreObjectReference getNewReferenceFor(StoreObjectReference oldReference) {

            // The lookup uses the old reference's Equals and GetHashCode. For item references,
            // whose hash code is always 0, it matches by GUID or by path.
            return (StoreObjectReference)this.mapping.get(oldReference);
        }

        public Sequence getProperties() {

            Array references = new Array();
            Enumeration enum0 = mapping.elements();

            while (enum0.hasMoreElements()) {
                references.add(enum0.nextElement());
            }

            return references;
        }

        public StoreProperty[] getPropertiesAsArray() {

            int size = this.mapping.size();

            StoreProperty[] ret = new StoreProperty[size];
            Enumeration enum0 = mapping.elements();

            // The array is sized from mapping.size() and filled from the value enumeration; any
            // value that is not a StoreProperty fails the cast.
            for (int i = 0; i < ret.Length; i++) {
                ret[i] = (StoreProperty)enum0.nextElement();
            }

            return ret;
        }

        public StoreProperty getProperty(String propertyName) {

            return (StoreProperty)this.mapping.get(propertyName);
        }

        public ForwardIterator start() {

            return this.mapping.start();
        }

        public Object MemberwiseClone() {

            if (!((Object)this is java.lang.Cloneable)) {
                throw new java.lang.CloneNotSupportedException();
            }

            return base.MemberwiseClone();
        }

        public override String ToString() {

            return this.GetType().FullName + "@" + this.GetHashCode().ToString("x");
        }
    }
}
