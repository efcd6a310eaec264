/*
 * Describes one material by name and density, with integer indexes for the mass and distance units
 * the density is expressed in. Two materials are compared with a tolerance on density.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering {
    [Serializable()]
    public class PhysicalMaterial {
        /// <summary>
        /// Set only in the constructor; the class exposes them through getters alone.
        /// </summary>
        private string name;
        private double density;
        private int massUnitIndex;
        private int distanceUnitIndex;

        public PhysicalMaterial(string name, double density, int massUnitIndex, 
            int distanceUnitIndex) {
            this.name = name;
            this.density = density;
            this.massUnitIndex = massUnitIndex;
            this.distanceUnitIndex = distanceUnitIndex;
        }

        /// <summary>
        /// Unit indexes must match exactly, with no conversion between units, and the names must be
        /// equal. Densities may differ by at most densityTolerance, inclusive: 7.80 and 7.85 with a
        /// tolerance of 0.1 match.
        /// </summary>
        public virtual bool equals(PhysicalMaterial that, double densityTolerance) {
            if ((((that.distanceUnitIndex == this.distanceUnitIndex) && 
                    (that.massUnitIndex == this.massUnitIndex)) 
                    && ((java.lang.Math.abs((that.density - this.density)) <= 
                        densityTolerance) && StringImpl.equals(that.name, this.name)))) {
                return true;
            }
            else {
                return false;
            }
        }
        
        public virtual string getName() {
            return this.name;
        }
        
        public virtual double getDensity() {
            return this.density;
        }
        
        public virtual int getMassUnitIndex() {
            return this.massUnitIndex;
        }
        
        public virtual int getDistanceUnitIndex() {
            return this.distanceUnitIndex;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            object obj = this;
            ObjectImpl.clone(obj);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
