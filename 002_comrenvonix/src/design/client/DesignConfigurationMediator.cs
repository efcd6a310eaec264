/*
 * Converts sequences of inhabitants to and from the form used by the design the DesignContext
 * currently holds. When that design is a part, both directions return the caller's sequence
 * unchanged. For an assembly, exportInhabitants swaps each IDesignInclusion for the assembly's
 * matching inclusion, and importInhabitants swaps each InclusionInstance back to its inclusion.
 * rebroadcastInhabitant maps one object to the inhabitant to report, or to null.
 */
using System;

using com.fenvovio.jgl;
using com.ms.vjsharp.util;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.vjsharp;
using com.renvonix.client;
using com.renvonix.engineering.client;


namespace com.renvonix.design.client
{
    using System;
    
    public class DesignConfigurationMediator : ConfigurationMediator
    {
        /// <summary>
        /// Kept as DesignContext rather than the base type so the current design and session can be
        /// read from it.
        /// </summary>
        DesignContext context;
        
        public DesignConfigurationMediator(DesignContext context) 
            : base(context)
        {
            this.context = context;
        }
        
        [JavaFlags(4)]
        public override Sequence exportInhabitants(Sequence inhabitants)
        {
            DesignInstance design = context.getCurrentDesign();
            Sequence result;
            if (design.isPart())
            {
                // No mapping for a part: the same sequence object is returned, not a copy.
                result = inhabitants;
            }
            else
            {
                // Any design that is not a part is cast to AssemblyInstance; the cast throws if it
                // is some other type.
                AssemblyInstance assembly = ((AssemblyInstance) design);
                int numberInhabitants = inhabitants.size();
                // Output keeps input positions: element ii comes from input element ii, so a
                // three-element input gives a three-element array.
                Sequence exportReplicas = new com.fenvovio.jgl.Array(numberInhabitants);
                for (int ii = 0;ii < numberInhabitants;ii++)
                {
                    
                    object inhabitant = inhabitants.at(ii);
                    if (inhabitant is IDesignInclusion)
                    {
                        exportReplicas.put(ii, assembly.findInclusion(((IDesignInclusion) inhabitant)));
                    }
                    else
                    {
                        exportReplicas.put(ii, inhabitant);
                    }
                }
                result = exportReplicas;
            }
            return result;
        }
        
        [JavaFlags(4)]
        public override com.renvonix.engineering.IEngineeringSession getSession()
        {
            // Read from the context on each call, so it reflects whichever session is current at
            // that moment.
            return context.getCurrentSession();
        }
        
        [JavaFlags(4)]
        public override Sequence importInhabitants(Sequence inhabitants)
        {
            Sequence result;
            if (context.getCurrentDesign().isPart())
            {
                result = inhabitants;
            }
            else
            {
                
                int numberInhabitants = inhabitants.size();
                Sequence importReplicas = new com.fenvovio.jgl.Array(numberInhabitants);
                for (int ii = 0;ii < numberInhabitants;ii++)
                {
                    
                    object inhabitant = inhabitants.at(ii);
                    if (inhabitant is InclusionInstance)
                    {
                        // Reverses the export mapping, unwrapping an inclusion instance to the
                        // inclusion it holds.
                        importReplicas.put(ii, ((InclusionInstance) inhabitant).getInclusion());
                    }
                    else
                    {
                        importReplicas.put(ii, inhabitant);
                    }
                }
                result = importReplicas;
            }
            return result;
        }
        
        [JavaFlags(4)]
        public override object rebroadcastInhabitant(object candidate)
        {
            object result;
            if (candidate is com.renvonix.engineering.IConsciousInhabitant)
            {
                // Objects that are already conscious inhabitants pass through unchanged.
                result = candidate;
            }
            else if (candidate is DesignInstance)
            {
                InclusionInstance ownerInclusion = ((DesignInstance) candidate).getOwner();
                // Only a design owned by a root inclusion is reported, via that inclusion; a
                // design with no owner or a non-root owner gives null.
                result = (((ownerInclusion != null) 
                            && ownerInclusion.isRoot()))?ownerInclusion:null;
            }
            else if (candidate is IDesignSketch)
            {
                ITopologyOperation definingOperation = ((IDesignSketch) candidate).getOperation();
                // A null operation fails the type test, so a sketch without an operation also
                // gives null.
                result = (((definingOperation is IDefineSketchOperation))? definingOperation.getState():null);
            }
            else
            {
                result = null;
            }
            return result;
        }
    }
}
