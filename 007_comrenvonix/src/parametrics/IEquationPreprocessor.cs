/*
 * Checks an equation string for legal syntax and valid dimensionality, and yields its
 * unit-completed and normalized model-unit forms.
 */
namespace com.renvonix.parametrics
{
    #region Using directives


    #endregion


    public interface IEquationPreprocessor
    {
        string getUnitCompletedForm();
        bool isDimensionalityValid();
        bool isSyntaxLegal();
        string getFinalNormalizedModelUnitForm();
    }
}
