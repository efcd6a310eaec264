/*
 * Undo-able edits to drawing objects, each held as a ChangeItem nested in DrawingSession: merged
 * table cells, center line bundles, external and internal thread figures, table cell rich text,
 * font and vertical alignment, and annotation moves. A constructor stores the session plus the
 * values needed for both directions. Most classes pair an implementApply that writes the new state
 * with an implementUnapply that writes the old one, so the two can alternate. Decorator edits
 * change the decorator's figure, then post a VISIBILITY modify note through the session's
 * observation context. Table edits pass a cast DrawingTable and the stored values to the session's
 * implement methods.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.drawing.server
{
	public partial class DrawingSession:com.renvonix.engineering.server.EngineeringSession, com.renvonix.drawing.IDrawingSession, com.renvonix.drawing.server.IDrawingSessionReplicatedInternal, com.renvonix.engineering.server.IEngineeringSessionServerOnly, IModifyDimensionSession, IModifyDimensionSessionInternal
	{
		public partial class MergeTableCellsChange:com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Private, writable state for the merge; unlike the sibling changes these fields are
			/// not readonly. implementUnapply below reads drawingSession, drawingTable and
			/// cellInfo.
			/// </summary>
			private DrawingSession drawingSession;
			private com.fenvovio.jgl.HashSet cellsToMerge;
			private IDrawingTable drawingTable;
			private com.fenvovio.jgl.HashSet cellInfo;
			/// <summary>
			/// Undoes the merge by passing cellInfo, the set given as cellsToUnmerge, to the
			/// session. The cast to DrawingTable throws InvalidCastException if the stored
			/// IDrawingTable is some other implementation.
			/// </summary>
			public override object implementUnapply()
			{
				drawingSession.implementUnmergeTableCells(cellInfo, (DrawingTable) drawingTable);
				return null;
			}
			public MergeTableCellsChange(DrawingSession session, com.fenvovio.jgl.HashSet mergedCells, IDrawingTable table, com.fenvovio.jgl.HashSet cellsToUnmerge):base()
			{
				// The field is assigned before the null test, and a null session is handed to
				// ObjectImpl.getClass. The same test appears in every constructor in this file.
				drawingSession = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				cellsToMerge = mergedCells;
				drawingTable = table;
				cellInfo = cellsToUnmerge;
			}
			/// <summary>
			/// Hides object.MemberwiseClone with a public virtual method whose result is
			/// base.MemberwiseClone's shallow copy, so a clone shares the session, table and
			/// HashSet instances with the original.
			/// </summary>
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Builds the text form through the J# runtime helper ObjectImpl.jloToString instead of
			/// object.ToString.
			/// </summary>
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Swaps the bundle held by a decorator's unclipped figure between oldBundle and newBundle,
		/// changing that figure in place instead of replacing it with setFigure.
		/// </summary>
		public class ModifyCenterLinePropertiesChange:com.renvonix.utils.ChangeItem
		{
			public readonly com.renvonix.engineering.server.DecoratorPrimitive decorator;
			public readonly com.renvonix.geometry.CenterLineBundle newBundle;
			public readonly com.renvonix.geometry.CenterLineBundle oldBundle;
			public readonly IDraftingComponent view;
			public override object implementApply()
			{
				// A null view falls back to the session's active sheet, read when the method runs
				// rather than at construction, so a later undo reports against whatever sheet is
				// active then.
				System.Object localView = (view == null)? session.activeSheet : ((System.Object) view);
				((com.renvonix.geometry.CenterFigureUV) decorator.getUnclippedFigure()).setCenterlineBundle(newBundle);
				// The cast above throws InvalidCastException unless the unclipped figure is a
				// CenterFigureUV; the modify note is posted only after the bundle is set.
				session.getObservationContext().newModifyNote(decorator, localView, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
				return null;
			}
			public override object implementUnapply()
			{
				// Mirror of implementApply with oldBundle, using the same null-view fallback.
				System.Object localView = (view == null)? session.activeSheet : ((System.Object) view);
				((com.renvonix.geometry.CenterFigureUV) decorator.getUnclippedFigure()).setCenterlineBundle(oldBundle);
				session.getObservationContext().newModifyNote(decorator, localView, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
				return null;
			}
			/// <summary>
			/// EditorBrowsableState.Never hides this field from IntelliSense. It must still be
			/// non-null, because both implementApply and implementUnapply dereference it.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			public ModifyCenterLinePropertiesChange(DrawingSession session, IDraftingComponent view, com.renvonix.engineering.server.DecoratorPrimitive decorator, com.renvonix.geometry.CenterLineBundle newBundle, com.renvonix.geometry.CenterLineBundle oldBundle):base()
			{
				this.session = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				this.view = view;
				this.decorator = decorator;
				this.newBundle = newBundle;
				this.oldBundle = oldBundle;
			}
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Holds both old and new display settings of an external thread decorator: the axial
		/// setting flag, a header value per figure shape, the two radial angles and the default
		/// flag.
		/// </summary>
		public class ModifyExternalThreadPropertiesChange:com.renvonix.utils.ChangeItem
		{
			public readonly com.renvonix.engineering.server.DecoratorPrimitive decorator;
			public readonly com.renvonix.geometry.AngleUV newSecondAngle;
			public readonly com.renvonix.geometry.FigureUV figure;
			public readonly int newAxialHeader;
			public readonly int newRadialHeader;
			public readonly com.renvonix.geometry.AngleUV oldSecondAngle;
			public readonly int oldAxialHeader;
			public readonly int oldRadialHeader;
			public readonly bool oldAxialSetting;
			public readonly com.renvonix.geometry.AngleUV oldFirstAngle;
			public readonly int oldEndHeader;
			public readonly bool oldIsDefault;
			public readonly DrawingView view;
			public readonly bool newAxialSetting;
			public readonly com.renvonix.geometry.AngleUV newFirstAngle;
			public readonly int newEndHeader;
			public readonly bool newIsDefault;
			public override object implementApply()
			{
				// faceFlag is always true, so newIsDefault ^ faceFlag is just !newIsDefault. A
				// newIsDefault of true calls setOverriden(false), and false calls
				// setOverriden(true).
				bool faceFlag = true;
				com.renvonix.engineering.EntityHeaderProperties properties = null;
				ThreadFigureAxialUV oldAxialFigure;
				ThreadFigureRadialUV oldRadialFigure;
				// The figure type picks the branch. An axial figure is rebuilt from the stored
				// figure's locator, diameters and chamfer height with only the axial setting
				// replaced. An end figure keeps its geometry and changes only its header. A radial
				// figure is rebuilt from locator and minor diameter with the new angles.
				if (figure is ThreadFigureAxialUV)
				{
					// This is only the stored figure cast. Apply and unapply both copy geometry
					// from this same object, not from the decorator's current figure.
					oldAxialFigure = (ThreadFigureAxialUV)figure;
					decorator.setFigure(new ThreadFigureAxialUV((com.renvonix.geometry.LineUV) oldAxialFigure.getLocator(), oldAxialFigure.getMinorDiameter(), oldAxialFigure.getMajorDiameter(), oldAxialFigure.getChamferDiameter(), oldAxialFigure.getChamferHeight(), newAxialSetting));
					properties = new com.renvonix.engineering.EntityHeaderProperties(newAxialHeader, null);
				}
				else if (figure is ThreadFigureEndUV)
				{
					properties = new com.renvonix.engineering.EntityHeaderProperties(newEndHeader, null);
				}
				else if (figure is ThreadFigureRadialUV)
				{
					oldRadialFigure = (ThreadFigureRadialUV)figure;
					decorator.setFigure(new ThreadFigureRadialUV((com.renvonix.geometry.NodeUV) oldRadialFigure.getLocator(), oldRadialFigure.getMinorDiameter(), newFirstAngle, newSecondAngle));
					properties = new com.renvonix.engineering.EntityHeaderProperties(newRadialHeader, null);
				}
                // If figure matches none of the three thread types, properties is still null here
                // and null is what setHeaderProperties receives.
                decorator.setHeaderProperties(properties);
				decorator.setOverriden(newIsDefault ^ faceFlag);
				// The stored view is passed as given; unlike the center line change there is no
				// active sheet fallback when it is null.
				session.getObservationContext().newModifyNote(decorator, view, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
				return null;
			}
			public override object implementUnapply()
			{
				// Reverse of implementApply, taking the same branches with the old values. For
				// axial and radial figures the decorator ends up holding a newly built figure
				// rather than the instance it had before the change.
				bool faceFlag = true;
				com.renvonix.engineering.EntityHeaderProperties properties = null;
				ThreadFigureAxialUV newAxialFigure;
				ThreadFigureRadialUV newRadialFigure;
				if (figure is ThreadFigureAxialUV)
				{
					newAxialFigure = (ThreadFigureAxialUV)figure;
					decorator.setFigure(new ThreadFigureAxialUV((com.renvonix.geometry.LineUV) newAxialFigure.getLocator(), newAxialFigure.getMinorDiameter(), newAxialFigure.getMajorDiameter(), newAxialFigure.getChamferDiameter(), newAxialFigure.getChamferHeight(), oldAxialSetting));
					properties = new com.renvonix.engineering.EntityHeaderProperties(oldAxialHeader, null);
				}
				else if (figure is ThreadFigureEndUV)
				{
					properties = new com.renvonix.engineering.EntityHeaderProperties(oldEndHeader, null);
				}
				else if (figure is ThreadFigureRadialUV)
				{
					newRadialFigure = (ThreadFigureRadialUV)figure;
					decorator.setFigure(new ThreadFigureRadialUV((com.renvonix.geometry.NodeUV) newRadialFigure.getLocator(), newRadialFigure.getMinorDiameter(), oldFirstAngle, oldSecondAngle));
					properties = new com.renvonix.engineering.EntityHeaderProperties(oldRadialHeader, null);
				}
                decorator.setHeaderProperties(properties);
				decorator.setOverriden(oldIsDefault ^ faceFlag);
				session.getObservationContext().newModifyNote(decorator, view, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
				return null;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			/// <summary>
			/// Parameters arrive as all new values, then view, then all old values, which is not
			/// the order of the field declarations. Several share the types int, bool and AngleUV,
			/// so a swapped argument would still compile.
			/// </summary>
			public ModifyExternalThreadPropertiesChange(DrawingSession session, com.renvonix.geometry.FigureUV figure, com.renvonix.engineering.server.DecoratorPrimitive decorator, bool newAxialSetting, int newAxialHeader, int newEndHeader, com.renvonix.geometry.AngleUV newFirstAngle, com.renvonix.geometry.AngleUV newSecondAngle, int newRadialHeader, bool newIsDefault, DrawingView view, bool oldAxialSetting, int oldAxialHeader, int oldEndHeader, com.renvonix.geometry.AngleUV oldFirstAngle, com.renvonix.geometry.AngleUV oldSecondAngle, int oldRadialHeader, bool oldIsDefault):base()
			{
				this.session = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				this.figure = figure;
				this.decorator = decorator;
				this.newAxialSetting = newAxialSetting;
				this.newAxialHeader = newAxialHeader;
				this.newEndHeader = newEndHeader;
				this.newFirstAngle = newFirstAngle;
				this.newSecondAngle = newSecondAngle;
				this.newRadialHeader = newRadialHeader;
				this.newIsDefault = newIsDefault;
				this.view = view;
				this.oldAxialSetting = oldAxialSetting;
				this.oldAxialHeader = oldAxialHeader;
				this.oldEndHeader = oldEndHeader;
				this.oldFirstAngle = oldFirstAngle;
				this.oldSecondAngle = oldSecondAngle;
				this.oldRadialHeader = oldRadialHeader;
				this.oldIsDefault = oldIsDefault;
			}
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Internal thread counterpart built on tapped figures. It has no axial setting and no end
		/// header, so an axial tapped figure changes only its header value.
		/// </summary>
		public class ModifyInternalThreadPropertiesChange:com.renvonix.utils.ChangeItem
		{
			public readonly com.renvonix.engineering.server.DecoratorPrimitive decorator;
			public readonly com.renvonix.geometry.AngleUV newSecondAngle;
			public readonly com.renvonix.geometry.FigureUV figure;
			public readonly int newAxialHeader;
			public readonly int newRadialHeader;
			public readonly com.renvonix.geometry.AngleUV oldSecondAngle;
			public readonly int oldAxialHeader;
			public readonly int oldRadialHeader;
			public readonly com.renvonix.geometry.AngleUV oldFirstAngle;
			public readonly bool oldIsDefault;
			public readonly DrawingView view;
			public readonly com.renvonix.geometry.AngleUV newFirstAngle;
			public readonly bool newIsDefault;
			public override object implementApply()
			{
				// As with external threads, setOverriden receives the negation of the default
				// flag.
				bool faceFlag = true;
				com.renvonix.engineering.EntityHeaderProperties properties = null;
				com.renvonix.geometry.TappedFigureRadialUV oldRadialFigure;
				if (figure is com.renvonix.geometry.TappedFigureAxialUV)
				{
					properties = new com.renvonix.engineering.EntityHeaderProperties(newAxialHeader, null);
				}
				else if (figure is com.renvonix.geometry.TappedFigureRadialUV)
				{
					// The radial rebuild keeps the stored figure's locator and tapped thread and
					// replaces only the two angles.
					oldRadialFigure = (com.renvonix.geometry.TappedFigureRadialUV)figure;
					decorator.setFigure(new com.renvonix.geometry.TappedFigureRadialUV((com.renvonix.geometry.NodeUV) oldRadialFigure.getLocator(), oldRadialFigure.getTappedThread(), newFirstAngle, newSecondAngle));
					properties = new com.renvonix.engineering.EntityHeaderProperties(newRadialHeader, null);
				}
                // Any other figure type leaves properties null, and null is passed on.
                decorator.setHeaderProperties(properties);
				decorator.setOverriden(newIsDefault ^ faceFlag);
				session.getObservationContext().newModifyNote(decorator, view, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
				return null;
			}
			/// <summary>
			/// Restores the old header and, for radial tapped figures, the old angles, again
			/// copying locator and tapped thread from the stored figure.
			/// </summary>
			public override object implementUnapply()
			{
				bool faceFlag = true;
				com.renvonix.engineering.EntityHeaderProperties properties = null;
				com.renvonix.geometry.TappedFigureRadialUV newRadialFigure;
				if (figure is com.renvonix.geometry.TappedFigureAxialUV)
				{
					properties = new com.renvonix.engineering.EntityHeaderProperties(oldAxialHeader, null);
				}
				else if (figure is com.renvonix.geometry.TappedFigureRadialUV)
				{
					newRadialFigure = (com.renvonix.geometry.TappedFigureRadialUV)figure;
					decorator.setFigure(new com.renvonix.geometry.TappedFigureRadialUV((com.renvonix.geometry.NodeUV) newRadialFigure.getLocator(), newRadialFigure.getTappedThread(), oldFirstAngle, oldSecondAngle));
					properties = new com.renvonix.engineering.EntityHeaderProperties(oldRadialHeader, null);
				}
                decorator.setHeaderProperties(properties);
				decorator.setOverriden(oldIsDefault ^ faceFlag);
				session.getObservationContext().newModifyNote(decorator, view, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
				return null;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			/// <summary>
			/// Here newAxialHeader comes before decorator, unlike the external thread constructor;
			/// callers must follow this positional order.
			/// </summary>
			public ModifyInternalThreadPropertiesChange(DrawingSession session, com.renvonix.geometry.FigureUV figure, int newAxialHeader, com.renvonix.engineering.server.DecoratorPrimitive decorator, com.renvonix.geometry.AngleUV newFirstAngle, com.renvonix.geometry.AngleUV newSecondAngle, int newRadialHeader, bool newIsDefault, DrawingView view, int oldAxialHeader, com.renvonix.geometry.AngleUV oldFirstAngle, com.renvonix.geometry.AngleUV oldSecondAngle, int oldRadialHeader, bool oldIsDefault):base()
			{
				this.session = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				this.figure = figure;
				this.newAxialHeader = newAxialHeader;
				this.decorator = decorator;
				this.newFirstAngle = newFirstAngle;
				this.newSecondAngle = newSecondAngle;
				this.newRadialHeader = newRadialHeader;
				this.newIsDefault = newIsDefault;
				this.view = view;
				this.oldAxialHeader = oldAxialHeader;
				this.oldFirstAngle = oldFirstAngle;
				this.oldSecondAngle = oldSecondAngle;
				this.oldRadialHeader = oldRadialHeader;
				this.oldIsDefault = oldIsDefault;
			}
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Rewrites a table cell's rich text by applying one property Pair to it.
		/// </summary>
		public class ModifyTableCellContentsChange:com.renvonix.utils.ChangeItem
		{
			public readonly TableCellContent cellContent;
			public readonly IDrawingTable table;
			public readonly System.String richText;
			public readonly com.fenvovio.jgl.Pair property;
			public override object implementApply()
			{
				// richText is the cell's text before the change. Apply recomputes the edited text
				// from it on every call with RichTextHelper.modifyPropertyOnRTF, and unapply
				// writes the stored richText back unchanged.
				session.implementSetTableCellContent((DrawingTable) table, cellContent, RichTextHelper.modifyPropertyOnRTF(richText, property));
				return null;
			}
			public override object implementUnapply()
			{
				session.implementSetTableCellContent((DrawingTable) table, cellContent, richText);
				return null;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			public ModifyTableCellContentsChange(DrawingSession session, IDrawingTable table, TableCellContent cellContent, System.String richText, com.fenvovio.jgl.Pair property):base()
			{
				this.session = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				this.table = table;
				this.cellContent = cellContent;
				this.richText = richText;
				this.property = property;
			}
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Same pattern as the contents change, with setFontOnRichText applying a WFC Font to the
		/// stored text.
		/// </summary>
		public class ModifyTableCellsFontChange:com.renvonix.utils.ChangeItem
		{
			public readonly TableCellContent cellContent;
			public readonly IDrawingTable table;
			public readonly com.ms.wfc.ui.Font font;
			public readonly System.String richText;
			public override object implementApply()
			{
				session.implementSetTableCellContent((DrawingTable) table, cellContent, RichTextHelper.setFontOnRichText(richText, font));
				return null;
			}
			public override object implementUnapply()
			{
				session.implementSetTableCellContent((DrawingTable) table, cellContent, richText);
				return null;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			public ModifyTableCellsFontChange(DrawingSession session, IDrawingTable table, TableCellContent cellContent, System.String richText, com.ms.wfc.ui.Font font):base()
			{
				this.session = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				this.table = table;
				this.cellContent = cellContent;
				this.richText = richText;
				this.font = font;
			}
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Switches one cell's vertical alignment between two int codes, which are passed unchanged
		/// to implementSetTableCellVerticalAlignment.
		/// </summary>
		public class ModifyTableCellVerticalAlignmentChange:com.renvonix.utils.ChangeItem
		{
			public readonly IDrawingTable table;
			public readonly int oldAlignment;
			public readonly TableCell cell;
			public readonly int newAlignment;
			public override object implementApply()
			{
				// The cast to DrawingTable throws InvalidCastException for any other IDrawingTable
				// implementation, as in the other table changes.
				session.implementSetTableCellVerticalAlignment(cell, (DrawingTable) table, newAlignment);
				return null;
			}
			public override object implementUnapply()
			{
				session.implementSetTableCellVerticalAlignment(cell, (DrawingTable) table, oldAlignment);
				return null;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			public ModifyTableCellVerticalAlignmentChange(DrawingSession session, TableCell cell, IDrawingTable table, int newAlignment, int oldAlignment):base()
			{
				this.session = session;
				if (session == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				this.cell = cell;
				this.table = table;
				this.newAlignment = newAlignment;
				this.oldAlignment = oldAlignment;
			}
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		public partial class MoveAnnotationChange:com.renvonix.utils.ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private DrawingSession session;
			/// <summary>
			/// annotation, holder and moveInfo are readonly, so only a constructor of this class
			/// can set them. The private fields below are writable and named for the annotation's
			/// state before the move: anchor, root point, header properties, owner, text offset,
			/// leader, and face and edge indices.
			/// </summary>
			public readonly com.renvonix.engineering.Annotation annotation;
			public readonly com.renvonix.engineering.server.AnnotationHolder holder;
			public readonly AnnotationMoveInfoHolder moveInfo;
			private TransformUV sectionAnnotationTransform;
			private IPointProducerXYZ oldAnchor;
			private IPointProducerXYZ oldRootPointProducer;
			private PointXYZ oldRootPoint;
			private com.renvonix.engineering.EntityHeaderProperties oldEntityHeaderProperites;
			private com.renvonix.engineering.EntityHeaderProperties oldCachedEntityHeaderProperties;
			private DraftingComponent previousOwner;
			private VectorUV oldTextOffset;
			private com.renvonix.geometry.AngleUV oldLeaderAngle;
			/// <summary>
			/// The double, bool and int fields cannot be null; they hold their default values of
			/// zero or false until assigned.
			/// </summary>
			private double oldLeaderLength;
			private bool oldIsDefaultPosition;
			private int oldMajorFaceIndex;
			private int oldMajorEdgeIndex;
			private int oldChamferFaceIndex;
			private int oldChamferEdgeIndex;
			private int oldStateID;
		}
	}
}
