/*
 * Base for figures built from other figures. It has no signature of its own, and setting one
 * stamps numbered signatures onto each primitive that processPrimitives visits.
 */
namespace com.renvonix.geometry {
    using com.ms.vjsharp.cor;

    public abstract class ComplexFigureUV : FigureUV {
        public sealed override string getSignature() {
            return null;
        }
        public sealed override void setSignature(string signature) {
            // A null signature leaves the primitives unchanged.
            if (signature != null) {
                // A single-element array so the function's counter persists across calls;
                // primitives get "sig.0", "sig.1", "sig.2" and so on in visiting order.
                int[] i = new int[1];
                processPrimitives(new ComplexFigureUV.SignatureFunction(this, signature, i));
            }
        }        
        [JavaInterfaces("1;com/renvonix/geometry/IFigureFunctionUV;")]
        public class SignatureFunction : IFigureFunctionUV {
            private ComplexFigureUV owner;
            public readonly int[] counter;
            public readonly string signature;
            public virtual object execute(FigureUV figure) {
                // Post-increment: the current count is used and then advanced for the next
                // primitive.
                figure.setSignature(this.signature + "." + this.counter[0]++);
                return null;
            }
            public SignatureFunction(ComplexFigureUV owner, string signature, int[] counter) {
                this.owner = owner;
                this.signature = signature;
                this.counter = counter;
            }
        }

        public ComplexFigureUV() {
        }
    }
}
