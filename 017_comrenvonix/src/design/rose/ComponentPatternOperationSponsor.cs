/*
 * Base class for sponsors that write and read component pattern operations as STEP entities.
 * Export first lets the assembly-operation base write its attributes. It then stores the single
 * pattern seed in a patternSeeds aggregate and a lightweight copy of every pattern element in
 * componentPatternElements. Import converts the seeds and elements back, looks up the workspace
 * currently being imported, and passes everything to the subclass's
 * newImportComponentPatternOperation. Per-configuration pattern dimensions travel separately as
 * one flat integer list, and its writer and reader must agree on how many values follow each
 * configuration id.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    public abstract class ComponentPatternOperationSponsor : DesignAssemblyOperationSponsor
    {
        /// <summary>
        /// Subclasses build the concrete operation from the raw entity plus the seeds and elements
        /// that have already been imported. The workspace passed in is the one the DesignWorkspace
        /// sponsor reports as current.
        /// </summary>
        public abstract ComponentPatternOperation newImportComponentPatternOperation(com.renvonix.rose.RoseObject entity, DesignWorkspace currentWorkspace, Sequence patternSeeds, Sequence componentPatternElements);

        public ComponentPatternOperationSponsor(com.renvonix.rose.STEPConverter converter, Class SponsorClass, string entityName)
            : base(converter, SponsorClass, entityName)
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source);

            ComponentPatternOperation operation = (ComponentPatternOperation)source;
            IPatternable patternSeed = operation.getPatternSeed();
            Sequence patternElements = operation.getAllPatternElements();

            // replace each pattern element with a small serializable substitute

            Sequence serializablePatternElements = new Array();
            ForwardIterator patternElementEnum = patternElements.start();
            while (!patternElementEnum.atEnd())
            {
                com.renvonix.design.server.ComponentPatternElement patternElement = (com.renvonix.design.server.ComponentPatternElement)patternElementEnum.nextElement();
                bool deleted = patternElement.getDeleted();
                // A deleted element keeps only its deleted flag and has a null inclusion, while a
                // live element keeps its local inclusion. Each substitute is later written under
                // the ComponentPatternElement entity name.
                if (deleted)
                {
                    serializablePatternElements.add(new com.renvonix.design.server.ComponentPatternElement(null, true));
                }
                else
                {
                    serializablePatternElements.add(new com.renvonix.design.server.ComponentPatternElement(patternElement.getInclusionLocal(), false));
                }
            }

            // newExportAggregate takes a sequence, so the single seed is wrapped in one, and
            // patternSeeds therefore holds exactly one entry on export.
            Sequence temp = new Array();
            temp.add(patternSeed);

            com.renvonix.rose.STEPConverter converter = this.getConverter();
            // The seed is passed through PatternSeedExportFunction, which places it in a
            // PatternableType union slot. The elements below use the overload without a function.
            com.renvonix.rose.RoseAggregate patternSeedAggregate = newExportAggregate("PatternableType", temp, new PatternSeedExportFunction(this, converter));
            entity.putAggregate(patternSeedAggregate, "patternSeeds");
            com.renvonix.rose.RoseAggregate patternElementAggregate = newExportAggregate("ComponentPatternElement", serializablePatternElements);
            entity.putAggregate(patternElementAggregate, "componentPatternElements");
        }

        /// <summary>
        /// Flattens the cached per-configuration dimension values into one integer list in which
        /// each configuration id is followed by its dimension values. For example, config 7 with
        /// [4, 30] and config 9 with [6, 45] become 7, 4, 30, 9, 6, 45. The list is written as an
        /// Integer aggregate under configIdDimValuesList.
        /// </summary>
        public virtual void exportConfigIdDimValsPairs(com.renvonix.rose.RoseObject entity, ComponentPatternOperation operation)
        {
            Sequence serializableConfigDimValsPairs = operation.getCachedPatternDimensionsForAllConfigs();
            Sequence finalConfigIdDimVals = new Array();
            ForwardIterator it = serializableConfigDimValsPairs.start();
            // This loop uses hasMoreElements with get and advance instead of nextElement, so each
            // advance call has to stay in the loop body or the loop never moves on.
            while (it.hasMoreElements())
            {
                Pair configIdNDimVals = (Pair)it.@get();
                Integer cfgId = (Integer)configIdNDimVals.first;
                finalConfigIdDimVals.add(cfgId);
                Sequence dimVals = (Sequence)configIdNDimVals.second;
                ForwardIterator dimValerator = dimVals.start();
                while (dimValerator.hasMoreElements())
                {
                    Integer dimVal = (Integer)dimValerator.@get();
                    finalConfigIdDimVals.add(dimVal);
                    dimValerator.advance();
                }
                it.advance();
            }

            com.renvonix.rose.RoseAggregate securedNumberROSERelationshipAggregate = null;
            securedNumberROSERelationshipAggregate = newExportAggregate("Integer", finalConfigIdDimVals, new IntegerExportFunction(this));
            entity.putAggregate(securedNumberROSERelationshipAggregate, "configIdDimValuesList");
            finalConfigIdDimVals.clear();//free memory, it might be big
        }

        /// <summary>
        /// Reverses the flattening done on export by walking the flat list, taking one
        /// configuration id and then a fixed number of dimension values: 2 for a circular pattern
        /// and 3 for any other type. With the circular type, 7, 4, 30, 9, 6, 45 yields the pairs
        /// (7, [4, 30]) and (9, [6, 45]). Returns null, not an empty sequence, when the entity has
        /// no configIdDimValuesList aggregate.
        /// </summary>
        public virtual Sequence importConfigIdDimValsPairs(com.renvonix.rose.RoseObject entity, int patternType)
        {
            com.renvonix.rose.RoseAggregate finalConfigIdDimVals = entity.getAggregate("configIdDimValuesList");
            int sizeOfConfigVal = 0;
            if (patternType == ComponentPatternOperation.CIRCULARPATTERNTYPE)
            {
                sizeOfConfigVal = 2;
            }
            else
            {
                sizeOfConfigVal = 3;
            }
            Sequence result = null;
            if (finalConfigIdDimVals != null)
            {
                result = new Array();
                int totalDimVals = finalConfigIdDimVals.getCount();
                for (int i = 0; i < totalDimVals; i++)
                {
                    int configId = finalConfigIdDimVals.getInteger(i);
                    Integer cfgId = new Integer(configId);
                    Sequence dimVals = new Array();
                    // The inner loop advances the shared index i itself, so the outer loop's own
                    // increment then lands on the next configuration id.
                    for (int j = 0; j < sizeOfConfigVal; j++)
                    {
                        i++;
                        int dimVal = finalConfigIdDimVals.getInteger(i);
                        dimVals.add(new Integer(dimVal));
                    }
                    result.add(new Pair(cfgId, dimVals));
                }
            }
            return result;
        }

        /// <summary>
        /// Imports the elements and seeds before asking the subclass to construct the operation, so
        /// both arrive already converted. A missing patternSeeds aggregate leaves the seed list
        /// empty instead of failing.
        /// </summary>
        public override com.renvonix.design.ops.DesignAssemblyOperation newImportDesignAssemblyOperation(com.renvonix.rose.RoseObject entity)
        {
            Sequence patternSeeds = new Array();
            Sequence importedPatternElements = new Array();
            com.renvonix.rose.RoseAggregate patternSeedsAggregate = entity.getAggregate("patternSeeds");
            getImportAggregate(entity.getAggregate("componentPatternElements"), importedPatternElements);
            if (patternSeedsAggregate != null)
            {
                int patternSeedCount = patternSeedsAggregate.getCount();
                for (int i = 0; i < patternSeedCount; i++)
                {
                    com.renvonix.rose.RoseObject seedObj = patternSeedsAggregate.getObject(i);
                    // Each seed entry is a PatternableType object. The attribute name it reports,
                    // such as the _DesignInclusion slot written on export, is used to fetch the
                    // referenced entity.
                    string attrName = seedObj.getAttribute();
                    com.renvonix.rose.RoseObject curveObj = seedObj.getObject(attrName);
                    object importedObject = this.getImportObject(curveObj);
                    patternSeeds.add(importedObject);
                }
            }
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
            DesignWorkspace currentWorkspace = sponsor.getCurrentImportWorkspace();
            ComponentPatternOperation operation = this.newImportComponentPatternOperation(entity, currentWorkspace, patternSeeds, importedPatternElements);
            return operation;
        }

        /// <summary>
        /// Turns one pattern seed into a PatternableType object in the seeds aggregate. A
        /// DesignInclusion is exported into the _DesignInclusion union slot, and a null seed still
        /// adds an empty PatternableType object. Any other type throws a RoseException that names
        /// this class and the seed's class.
        /// </summary>
        public class PatternSeedExportFunction : com.renvonix.rose.AggregateFunction
        {
            private ComponentPatternOperationSponsor sponsor;
            public readonly com.renvonix.rose.STEPConverter converter;

            public override void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, object source)
            {
                com.renvonix.rose.RoseObject subObject = this.converter.getRoseDesign().newInstance("PatternableType", null);
                if (source is DesignInclusion)
                {//if direct ref, use Union slot.
                    subObject.putUnionObject(this.sponsor.getExportObject((DesignInclusion)source), "_DesignInclusion");
                }
                else if (source != null)
                {
                    throw new com.renvonix.rose.RoseException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName() + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + com.ms.vjsharp.lang.ObjectImpl.getClass(source).getName(), false);
                }
                aggregate.addObject(subObject);
            }

            public PatternSeedExportFunction(ComponentPatternOperationSponsor sponsor, com.renvonix.rose.STEPConverter converter)
            {
                this.sponsor = sponsor;
                this.converter = converter;
            }
        }

        /// <summary>
        /// Writes each element of the source sequence as a plain integer, and each element must be
        /// an Integer.
        /// </summary>
        public class IntegerExportFunction : com.renvonix.rose.AggregateFunction
        {
            private ComponentPatternOperationSponsor sponsor;

            public override void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, object source)
            {
                aggregate.addInteger(((Integer)source).intValue());
            }

            public IntegerExportFunction(ComponentPatternOperationSponsor sponsor)
            {
                this.sponsor = sponsor;
            }
        }
    }
}
