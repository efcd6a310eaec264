/*
 * Represents a nonlinear equation for the UV solver. The constructor walks the given terms once
 * and registers each term's variable with the system against this equation. The residual is handed
 * to a NonLinearEquationConsort built from the same terms.
 */
namespace com.renvonix.dcm {
    using com.renvonix.constraint.server;
    using com.fenvovio.jgl;
    using COMCallbackWrappers.dcm;

    public class ApplicationNonLinearEquationUV : ApplicationEquationUV {
        private Array terms;

        private NonLinearEquationConsort consort;

        public ApplicationNonLinearEquationUV(DimensionSystemAdapterUV context, Sequence terms) : 
                base(context, 1, terms, 0.0) {
            this.terms = new Array();
            consort = new NonLinearEquationConsort(terms);
            ForwardIterator iter = terms.start();
            while (!iter.atEnd()) {
                NonLinearEquationTerm term = 
                    ((NonLinearEquationTerm)(iter.nextElement()));
                ApplicationVariableUV variable = 
                    ((ApplicationVariableUV)(term.getVariable()));
                // Terms whose getVariable returns null add nothing to the system, but the consort
                // still holds them for the residual.
                if ((variable != null)) {
                    int varRef = 0;
                    // addVariable(variable, 1.0) runs first, and its result is passed to the
                    // system together with a callback wrapping this equation.
                    getSystem().addVariableToNonLinearEquation(ref varRef, ApplicationEquationUVCallback.newInstance(
                                    this), addVariable(variable, 1.0));
                }
            }
        }

        /// <summary>
        /// The solver's residual of the equation ("left - right" at the variables' current
        /// values), which the terms work out themselves.
        /// </summary>
        public override double implementResidual() {
            return consort.calculateResidual();
        }
    }
}
