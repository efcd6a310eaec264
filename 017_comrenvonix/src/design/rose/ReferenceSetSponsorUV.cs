using System;
using com.fenvovio.jgl;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.rose;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a UV reference set, a group of reference figures, to and from "ReferenceSetUV"
    /// entities.
    /// </summary>
    public sealed class ReferenceSetSponsorUV : ReferenceFigureSponsorUV
	{
		public ReferenceSetSponsorUV(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSetUV)), "ReferenceSetUV")
        { }

        /// <summary>
        /// Called by the export process to get the object to be stored to persistent
        /// storage. The source in the argument list has been created in the constraint
        /// tree creation process.  This object function must fill in the values of the
        /// entity object, and may create any other objects that are needed to describe
        /// the mapping between the source and the entity object, and may store the object
        /// in the rose design if needed. It returns the new rose design of the passed
        /// entity.
        ///
        /// Superclass exportObject will export the type ConstraintGeomtryUV, so it is
        /// exported here.
        /// </summary>
		public override void exportObject(RoseObject entity, Object source)
        {

            // write type ConstraintGeomtryUV to the file - line were the application geometry
            // is also created
            base.exportObject(entity, source);

			/// get the interface to the application geometry source
			ReferenceSetUV figure = (ReferenceSetUV) source;

			// export the set
			entity.putAggregate(newExportAggregate("ReferenceFigureUV", figure.getIncludedFigures()), "figures");

        } // exportObject()

        /// <summary>
        /// importReferenceFigure() is invoked to import a CSG3 object that represents
        /// application geometry. The primary type specific to the sponsor will have
        /// been imported and the "constraintContext" entry of the entity is imported
        /// when this method is invoked. The new object is created and all associations
        /// forced with a call to forceAssociations().
        /// </summary>
        public override ReferenceFigureUV importReferenceFigure(RoseObject entity) 
        {
			// variables
			Sequence figureImports = new com.fenvovio.jgl.Array();
			// The dimension system is read only after the figures are imported, matching the order
			// the comment above requires.
			DimensionSystemAdapterUV dimSys;
			DCMReferenceSetUV refSet;

			// force associations of figures first to profile DCM, or spec'ically, dimension system refs.
            getImportAggregate(entity.getAggregate("figures"), figureImports);

			// get the dimesion system adaptr
			dimSys = (DimensionSystemAdapterUV) getImportObject(entity.getObject("constraintContext"));

			// create new ref set and add figures to it.
			refSet = new DCMReferenceSetUV(dimSys);
            // All figures must be imported before the set includes them; the false argument is
            // passed unchanged to includeFigures.
            refSet.includeFigures(figureImports, false);

			// done
			return refSet;
        } 
    } // ReferenceSet UV
} // namespace
