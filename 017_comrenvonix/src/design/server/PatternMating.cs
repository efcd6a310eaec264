/*
 * Ties a component pattern operation into an assembly as a mating. Applying and reapplying both
 * run the operation's execute with this mating, reapplication always with evaluation off, while
 * unApply does nothing. Inclusions and pattern elements are read from the operation, which must be
 * a ComponentPatternOperation for those calls and for removal, or the casts throw
 * InvalidCastException. Removal takes the operation out of the design, then removes every
 * inclusion it lists across configurations from the assembly, and returns a restorer that undoes
 * both.
 */
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.topology;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.server{
    /******* PatternMating *******/
    // A mating that is attached to a pattern operation
    ///////////////////
    public class PatternMating : Mating, IPatternMating {
        //********* Constructors *********
        public PatternMating(DesignAssembly assembly, DesignAssemblyOperation operation) : base(assembly, operation) {
        }

        //********* interface methods *********
        public virtual Sequence getInclusions() {
            return ((ComponentPatternOperation)getOperationLocal()).getInclusionsForAllConfigurations();
        }


        public virtual Sequence getPatternElements() {
            return ((ComponentPatternOperation)getOperationLocal()).getPatternElements();
        }


        //********* Mating methods *********

        public override void apply(bool evaluateFlag) {
            // The evaluate flag is passed through to the operation unchanged.
            getOperationLocal().execute(this, evaluateFlag);
        }

        public override bool isConstraintMating() {
            return false;
        }

        public override bool isInterDesignMating() {
            return false;
        }

        public override void reApply() {
            getOperationLocal().execute(this, false);
        }

        /// <summary>
        /// Unapplying leaves the assembly unchanged; taking the pattern out is done by
        /// removeFromAssembly.
        /// </summary>
        public override void unApply() {}

        public override bool usesInclusion(DesignInclusion inclusion) {
            return getOperationLocal().usesInclusion(inclusion);
        }

		public override com.renvonix.utils.Restorer removeFromAssembly() {
            ComponentPatternOperation operation = (ComponentPatternOperation)getOperationLocal();
            com.renvonix.utils.Restorer operationRestorer = operation.removeFromDesign();
            // The inclusions are read from the same operation object after removeFromDesign and
            // then removed from the assembly.
            Sequence inclusions = operation.getInclusionsForAllConfigurations();
            com.renvonix.utils.Restorer inclusionsRestorer = getAssemblyLocal().removeInclusions(inclusions);
            // The restorer undoes the steps in reverse: inclusions first, then the operation.
            return new PatternRemovalRestorer(inclusionsRestorer, operationRestorer);
        }

        // Restores the removed inclusions first, then the pattern operation
        public class PatternRemovalRestorer : com.renvonix.utils.Restorer {
            public readonly com.renvonix.utils.Restorer inclusionsRestorer;
            public readonly com.renvonix.utils.Restorer operationRestorer;

            public PatternRemovalRestorer(com.renvonix.utils.Restorer inclusionsRestorer, com.renvonix.utils.Restorer operationRestorer) {
                this.inclusionsRestorer = inclusionsRestorer;
                this.operationRestorer = operationRestorer;
            }

            public override void restore() {
                // Either restorer may be null, and a null one is skipped.
                if (inclusionsRestorer != null)
                    inclusionsRestorer.restore();
                if (operationRestorer != null)
                    operationRestorer.restore();
            }
        }
    }  // End of class PatternMating
}
