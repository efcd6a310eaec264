/*
 * Captures and reapplies a solid body's persistent attributes. It stores one string per face, in
 * the order the body's face sequence yields them, plus the context's attribute table. The
 * SolidBody constructor takes that snapshot. applyPersistantAttributes later puts the table back
 * into the body's context, then walks faces and stored strings in step. For each pair, the
 * AttributeSetter predicate writes the string onto its face. Faces are matched only by position,
 * so a snapshot fits only a body whose faces come back in the same number and order.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.topology.server;
using com.renvonix.geometry;
using com.fenvovio.jgl.algorithms;
using com.ms.vjsharp;

namespace com.renvonix.topology.server {
    public class TopologyTable {

        /// <summary>
        /// Entry i belongs to the i-th face of the body's getFaces sequence; empty entries are
        /// skipped when applied.
        /// </summary>
        private Sequence faceAttributes;
        private Sequence tableAttributes;

        public TopologyTable(Sequence faceAttributes, Sequence tableAttributes) {
            this.faceAttributes = faceAttributes;
            this.tableAttributes = tableAttributes;
        }

        public TopologyTable(SolidBody body) {
            tableAttributes = body.getContext().getAttributeTable();
            faceAttributes = new com.fenvovio.jgl.Array();
            // Strings are appended in iteration order, which is the only link between a face and
            // its stored entry.
            ForwardIterator forwardIterator = body.getFaces().start();
            while (!forwardIterator.atEnd()) {
                IFace face = (IFace) forwardIterator.nextElement();
                String faceAttribute = face.getPersistantAttributes();
                this.faceAttributes.add(faceAttribute);
            }
        }

        public virtual bool applyPersistantAttributes(SolidBody body) {
            TopologyTable table = this;
            // The table is set before the face count is checked, so the context changes even when
            // this method returns false.
            body.getContext().setAttributeTable(tableAttributes);
            Sequence faces = body.getFaces();
            int result;
            // Example: a body with 6 faces against a snapshot of 8 strings returns false without
            // touching any face.
            if (faces.size() != faceAttributes.size()) {
                result = 0;
            }
            else {
                if (table.applyPersistantAttributes(faces, faceAttributes)) {
                    result = 1;
                }
                else {
                    result = 0;
                }
            }
            return (result != 0);
        }

        public virtual Sequence getFacePersistantAttributes() {
            return (Sequence) faceAttributes.MemberwiseClone();
        }

        public virtual Sequence getTablePersistantAttributes() {
            return (Sequence) tableAttributes.MemberwiseClone();
        }

        private bool applyPersistantAttributes(Sequence topologies, Sequence attributes) {
            // mismatch walks both sequences in step and stops at the first pair for which
            // AttributeSetter returns false. It returns iterators at the stopping point, so
            // success means both reached their ends.
            Pair pair = Comparing.mismatch(topologies, attributes, new AttributeSetter(this));
            InputIterator topologyIterator = (InputIterator) pair.first;
            InputIterator attributeIterator = (InputIterator) pair.second;
            int result;
            // A setter failure leaves both iterators short of the end. Faces before the failing
            // one keep the attributes already written to them.
            if (!topologyIterator.atEnd() || !attributeIterator.atEnd()) {
                result = 0;
            }
            else {
                result = 1;
            }
            return (result != 0);
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class AttributeSetter : BinaryPredicate {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            private TopologyTable outer;

            /// <summary>
            /// Returning true lets mismatch go on. Returning false, after the TopologyException is
            /// reported through ErrorHandling, stops it. An empty string is not written, so that
            /// face keeps its current attributes.
            /// </summary>
            public virtual bool execute(Object first, Object second) {
                ITopologyObject topology;
                try {
                    topology = (ITopologyObject) first;
                    String attributes = (String)(second);
                    if (com.ms.vjsharp.lang.StringImpl.length(attributes) > 0) {
                        topology.setPersistantAttributes(attributes);
                    }
                    return true;
                }
                catch (TopologyException topologyException) {
                    ErrorHandling.errorFound(topologyException.ToString());
                    return false;
                }
            }

            public AttributeSetter(TopologyTable enclosingInstance) {
                this.outer = enclosingInstance;
                if (enclosingInstance == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
