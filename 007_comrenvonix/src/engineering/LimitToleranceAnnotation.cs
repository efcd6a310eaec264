/*
 * Declares a limit-tolerance dimension annotation whose only constructor is private.
 */
namespace com.renvonix.engineering
{
    public class LimitToleranceAnnotation : DimensionAnnotation
    {
        private LimitToleranceAnnotation()
        {
        }
    }
}
