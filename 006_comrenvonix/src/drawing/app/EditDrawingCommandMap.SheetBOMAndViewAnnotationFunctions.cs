/*
 * Adds to EditDrawingCommandMap a set of nested one-argument function objects, each wrapping a
 * single DrawingCommandFactory call so the map can hold drawing commands as interchangeable
 * entries. Each wrapper stores the owning map when it is built. Its execute casts its only
 * argument to DrawingBrowser and returns whatever the factory builds for that browser, with no
 * added state or checks. The commands cover sheets, the 3D design, BOM tables and views, hiding
 * the selection, reprojected dimensions, and inserting or removing centers, cosmetic threads and
 * hole annotations. The DeleteFunction part here adds only a ToString that defers to the inherited
 * one.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using com.ms.win32;
using com.ms.com;

using com.fenvovio.jgl;

using com.renvonix;
using com.renvonix.addon;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
	public partial class EditDrawingCommandMap : ViewDrawingCommandMap 
	{

		public partial class DeleteFunction : UnaryFunction
		{
			/// <summary>
			/// Returns the inherited text unchanged, so this override alters nothing in how the
			/// object prints.
			/// </summary>
			public override string ToString()
			{
				return base.ToString();
			}
		}

		/// <summary>
		/// Every class below follows this pattern of constructor, execute and ToString, and differs
		/// only in which factory method execute calls.
		/// </summary>
		public class MoveToSheetFunction : UnaryFunction
		{
			/// <summary>
			/// Stores the owning map in a private field; the constructor does no other work, so a
			/// null owner is accepted without complaint.
			/// </summary>
			public MoveToSheetFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// The argument must be a DrawingBrowser or null: any other type makes the cast throw
			/// InvalidCastException before the factory runs, and null passes through the cast to
			/// the factory.
			/// </summary>
			public virtual object execute(object @object)
			{
				// Returns exactly what the factory produces, with no wrapping or caching; for a
				// browser b, execute(b) yields newMoveToSheet(b).
				return DrawingCommandFactory.newMoveToSheet((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			/// <summary>
			/// The attribute only hides the member from editor listings; the field is already
			/// private.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class SheetPropertiesFunction : UnaryFunction
		{
			public SheetPropertiesFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// The factory is asked again on each call, so repeated calls with one browser each
				// get whatever the factory returns then.
				return DrawingCommandFactory.newEditSheetProperties((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class Edit3DModelFunction : UnaryFunction
		{
			public Edit3DModelFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// The class name and the factory method differ here (newEditDesign); when tracing
				// behaviour, match each entry by its factory call, not its name.
				return DrawingCommandFactory.newEditDesign((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class NewSheetFunction : UnaryFunction
		{
			public NewSheetFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newNewSheet((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}


		public class ReorderSheetFunction : UnaryFunction
		{
			public ReorderSheetFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Only the browser is passed on, so the factory takes any sheet order or selection
				// it needs from that browser.
				return DrawingCommandFactory.newReorderSheets((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class RelateBOMFunction : UnaryFunction
		{
			public RelateBOMFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Relate and unrelate are separate wrappers; neither inspects the browser before
				// delegating, so this wrapper adds no state check.
				return DrawingCommandFactory.newBOMRelate((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class UnrelateBOMFunction : UnaryFunction
		{
			public UnrelateBOMFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newBOMUnrelate((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class SplitBOMViewFunction : UnaryFunction
		{
			public SplitBOMViewFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Splitting is handed whole to newBOMSplit; this wrapper neither validates nor
				// alters what comes back.
				return DrawingCommandFactory.newBOMSplit((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class EditBOMTableFunction : UnaryFunction
		{
			public EditBOMTableFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newBOMEditTable((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}


		public class HideSelectionSecondFunction : UnaryFunction
		{
			public HideSelectionSecondFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Unlike its neighbours this calls hideSelection, which lacks the new prefix, and
				// still returns its result unaltered.
				return DrawingCommandFactory.hideSelection((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class InsertBOMViewFunction : UnaryFunction
		{
			public InsertBOMViewFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				return DrawingCommandFactory.newBOMInsertView((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class ReprojectDesignDimensionsFunction : UnaryFunction
		{
			public ReprojectDesignDimensionsFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Reprojection of design dimensions is delegated entirely; the browser is the only
				// input this wrapper supplies.
				return DrawingCommandFactory.newReprojectDesignDimensions((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}


		public class InsertCalloutFunction : UnaryFunction
		{
			public InsertCalloutFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Despite the callout name this goes through the BOM group of factory methods,
				// newBOMInsertCallout.
				return DrawingCommandFactory.newBOMInsertCallout((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class InsertCentersForViewFunction : UnaryFunction
		{
			public InsertCentersForViewFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// The view-wide variant: it calls newInsertCentersForView, while the two classes
				// below act on a single entity.
				return DrawingCommandFactory.newInsertCentersForView((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class InsertCenterForEdgeFunction : UnaryFunction
		{
			public InsertCenterForEdgeFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Edge in the class name, entity in the factory name: what gets a center is
				// whatever newInsertCenterForEntity takes from the browser.
				return DrawingCommandFactory.newInsertCenterForEntity((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class RemoveCenterForEdgeFunction : UnaryFunction
		{
			public RemoveCenterForEdgeFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// The counterpart of the insert above, taking the same browser argument but
				// calling the removal factory method instead.
				return DrawingCommandFactory.newRemoveCenterForEntity((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class InsertCosmeticThreadsForViewFunction : UnaryFunction
		{
			public InsertCosmeticThreadsForViewFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Cosmetic threads repeat the center pattern: one view-wide insert, then
				// per-entity insert and remove.
				return DrawingCommandFactory.newInsertCosmeticThreadsForView((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}


		public class InsertCosmeticThreadForHoleFunction : UnaryFunction
		{
			public InsertCosmeticThreadForHoleFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// The class name says hole, but the factory method is the entity-level
				// newInsertCosmeticThreadForEntity.
				return DrawingCommandFactory.newInsertCosmeticThreadForEntity((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class RemoveCosmeticThreadForHoleFunction : UnaryFunction
		{
			public RemoveCosmeticThreadForHoleFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Removal for a single entity, the counterpart of the insert wrapper above.
				return DrawingCommandFactory.newRemoveCosmeticThreadForEntity((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}


		public class InsertHoleAnnotationsForViewFunction : UnaryFunction
		{
			public InsertHoleAnnotationsForViewFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Hole annotations repeat the same three-way split of view-wide insert, per-entity
				// insert and per-entity remove.
				return DrawingCommandFactory.newInsertHoleAnnotationsForView((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class InsertHoleAnnotationForHoleFunction : UnaryFunction
		{
			public InsertHoleAnnotationForHoleFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// Takes the per-entity path, so the browser must hold whatever entity the factory
				// expects to annotate.
				return DrawingCommandFactory.newInsertHoleAnnotationForEntity((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

		public class RemoveHoleAnnotationForHoleFunction : UnaryFunction
		{
			public RemoveHoleAnnotationForHoleFunction(EditDrawingCommandMap owner)
			{
				this.owner = owner;
			}

			public virtual object execute(object @object)
			{
				// The last wrapper, built the same way as the rest; a non-browser argument fails
				// at the cast before any factory call.
				return DrawingCommandFactory.newRemoveHoleAnnotationForEntity((DrawingBrowser)@object);
			}

			public override string ToString()
			{
				return base.ToString();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			private EditDrawingCommandMap owner;
		}

	}
}
