/*
 * Annotation type whose only constructor is private and empty, so outside code cannot create it.
 */
namespace com.renvonix.engineering
{
    public class MAXToleranceAnnotation : SimpleDimensionAnnotation
    {
        #region >>>constructors<<<

        private MAXToleranceAnnotation()
        {
        }

        #endregion
    }
}
