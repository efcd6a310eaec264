/*
 * Converts PlaneFigureXYZ and also records its reference dependencies. exportDependentIndex stores
 * which holder of a figure depends on a reference as an integer, and addDependenceToReference
 * reads that integer back to re-register the holder with the reference plane. Plane figures need
 * no extra data, so both export and import reduce to the base plane handled by
 * PlanarFigureSponsorXYZ.
 */
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.design.rose
{
   public sealed class PlaneFigureSponsorXYZ : PlanarFigureSponsorXYZ, IReferenceDependentXYZ
   {
      /// <summary>
      /// The only holder code: 0 stands for the base plane holder.
      /// </summary>
      private const int PLANE_DEPENDENT = 0;

      public PlaneFigureSponsorXYZ(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PlaneFigureXYZ)), "PlaneFigureXYZ")
      {
      } //PlaneFigureSponsorXYZ 


      public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
      {
         PlaneFigureXYZ figure = (PlaneFigureXYZ) holder.getOwner();
         // Holders other than the base plane holder are written as -1.
         int dependentIndex = -1;

         if (holder == figure.getBasePlaneHolder())
         {
            dependentIndex = PLANE_DEPENDENT;
         }
         referenceDependent.putInteger(dependentIndex, "dependentIndex");
      } //exportDependentIndex 


      public void addDependenceToReference(object dependent, RoseObject referenceDependent, IReferenceFigureXYZ @ref)
      {
         PlaneFigureXYZ figure = (PlaneFigureXYZ) dependent;
         int dependentIndex = referenceDependent.getInteger("dependentIndex");

         // The reference must be an IReferencePlaneXYZ; the cast runs before the index is checked.
         IReferencePlaneXYZ planeRef = (IReferencePlaneXYZ) @ref;

         // Only index 0 re-registers the base plane holder; -1 or any other index adds no
         // dependence.
         switch (dependentIndex)
         {
            case PLANE_DEPENDENT:
               {
                  planeRef.addDependentPlaneHolder(figure.getBasePlaneHolder());
                  break;
               }
         }
      } //addDependenceToReference 


      /// <summary>
      /// Adds nothing to the base export, which writes the base plane.
      /// </summary>
      public override void exportObject(RoseObject entity, object source)
      {
         base.exportObject(entity, source);
      } //exportObject 


      public override PlanarFigureXYZ newImportPlanarFigure(RoseObject entity, PlaneXYZ basePlane)
      {
         // The new figure gets its state only from the imported base plane.
         return new PlaneFigureXYZ(basePlane);
      } //newImportPlanarFigure 

   } //PlaneFigureSponsorXYZ 
}
