/*
 * Declares another deviation tolerance annotation type, likewise with only a private constructor.
 */
using com.renvonix.utils;

namespace com.renvonix.engineering {
    public class PlusPlusToleranceAnnotation : DeviationToleranceAnnotation {
        
        private PlusPlusToleranceAnnotation() {
        }
    }
}
