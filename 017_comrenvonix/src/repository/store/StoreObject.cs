/*
 * Base class for stored items and versions. It keeps their properties in one sequence and finds,
 * groups, adds, replaces and removes them. Properties are matched by name throughout, both in the
 * name scans and through StoreProperty.Equals, which compares names only. Subclasses supply the
 * reference that identifies them.
 */
using System;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.repository.store {

    public abstract class StoreObject {

        private Sequence properties;

        public abstract StoreObjectReference getObjectReference();

        public StoreObject(StoreProperty[] propertyArray) {

            this.properties = propertyArray == null ? new Array() : new Array(propertyArray);
        }

        public StoreObject(Sequence propertySequence) {
            // A given sequence is kept by reference, so the caller and this object share it. Null
            // becomes an empty Array.
            this.properties = (propertySequence == null) ? new Array() : propertySequence;
        }

        public virtual Sequence getProperties() {

            // Returns a clone rather than the live sequence, unlike StoreItem.getVersions.
            return (Sequence)this.properties.MemberwiseClone();
        }

        public virtual StoreProperty getProperty(String propertyName) {

            ForwardIterator iterator = this.properties.start();

            while (!iterator.atEnd()) {

                StoreProperty property = (StoreProperty)iterator.nextElement();

                // The first property with exactly this name wins; null is returned when none
                // matches.
                if (property.getName().Equals(propertyName)) {

                    return property;
                }
            }

            return null;
        }

        public virtual Sequence getPropertyGroup(int groupNumber) {

            // Builds a new SList of the properties whose group equals groupNumber. Properties
            // created without a group carry GROUP_NOT_DEFINED (-111).
            SList properties = new SList();

            ForwardIterator iterator = this.properties.start();

            while (!iterator.atEnd()) {

                StoreProperty property = (StoreProperty)iterator.nextElement();

                if (property.getGroup() == groupNumber) {
                    properties.add(property);
                }
            }

            return properties;
        }

        public virtual void updateProperties(Sequence propertiesToUpdate) {

            ForwardIterator iterator = propertiesToUpdate.start();

            while (!iterator.atEnd()) {

                StoreProperty newProperty = (StoreProperty)iterator.nextElement();

                // contains and replace use StoreProperty.Equals, which compares names only. So an
                // incoming "author" property takes the place of the stored one with that name,
                // whatever its values, and a new name is appended.
                if (this.properties.contains(newProperty)) {

                    this.properties.replace(newProperty, newProperty);

                } else {
                    this.properties.add(newProperty);
                }
            }
        }

        public virtual void removeProperties(Sequence propertiesToRemove) {

            ForwardIterator iterator = propertiesToRemove.start();

            while (!iterator.atEnd()) {
                // The input holds property names as strings, not StoreProperty objects; names with
                // no match are skipped.
                String propertyName = (String) iterator.nextElement();
                StoreProperty toRemove = this.findProperty(propertyName);

                if (toRemove != null) {
                    this.properties.remove(toRemove);
                }
            }
        }

        private StoreProperty findProperty(String propertyName) {

            ForwardIterator iterator = this.properties.start();

            while (!iterator.atEnd()) {

                StoreProperty property = (StoreProperty)iterator.nextElement();

                if (property.getName().Equals(propertyName)) {
                    return property;
                }
            }

            return null;
        }

        public virtual Object MemberwiseClone() {

            if (!(this is java.lang.Cloneable)) {
                throw new java.lang.CloneNotSupportedException();
            }

            return base.MemberwiseClone();
        }

        public override String ToString() {

            return this.GetType().FullName + "@" + this.GetHashCode().ToString("x");
        }
    }
}
