/*
 * Declares a deviation tolerance annotation type whose only constructor is private.
 */
using com.renvonix.utils;

namespace com.renvonix.engineering
{
    public class PlusMinusToleranceAnnotation : DeviationToleranceAnnotation
    {
        
        private PlusMinusToleranceAnnotation() {
        }
    }
}
