/*
 * Dispatches a geometry figure to a handler for its kind and returns whatever that handler
 * produces. In this base class every typed execute overload just calls executeDefault, which
 * returns null. A subclass therefore overrides only the kinds it handles, and may override
 * executeDefault to give one result for all other kinds. execute(Figure) picks the overload from
 * the figure's runtime type, while the internalExecute overloads pass an already typed figure to
 * the same virtual overloads. The class declares no fields, so a result depends only on the figure
 * passed in and on the subclass's overrides.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.renvonix.geometry {
	public class FigureRouter {
		/// <summary>
		/// Declared public virtual under the same name as Object's protected MemberwiseClone, so it
		/// hides that method rather than overriding it, and callers outside the class can reach it.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone() {
			// The value returned by ObjectImpl.clone is dropped, so this call matters only for its
			// side effects or exceptions. The copy actually returned is the shallow field copy
			// made by base.MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override string ToString() {
			// Text comes from the runtime helper jloToString rather than from Object.ToString, so
			// a subclass that wants its own text must override this method.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Each typed overload defaults to executeDefault, so a subclass that overrides none of
		/// them gets the default result (null here) for every kind. Overloads are bound by the
		/// argument's static type: a caller holding a CircleXYZ reaches this method directly,
		/// without going through the Figure switch.
		/// </summary>
		[JavaFlags(4)]
		public virtual object execute(CircleXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CircularArcXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(EllipseXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(EllipticalArcXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CompositeFigureXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(LineXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(NodeXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(PolyLineXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(BSplineCurveXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(SplineXYZ figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CircleUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CircularArcUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CircularArrayFigureUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CircularFigureUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(CompositeFigureUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(EllipseUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(EllipticalArcUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(EqualPolygonUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(LineUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(MirrorFigureUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(NodeUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(PolyLineUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(RectangleUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(SplineUV figure) {
			return executeDefault(figure);
		}
		
		[JavaFlags(4)]
		public virtual object execute(BSplineCurveUV figure) {
			return executeDefault(figure);
		}
		
		/// <summary>
		/// Routes a figure to the overload of its runtime kind (subclasses before their bases); a
		/// kind with no overload goes to executeDefault.
		/// </summary>
		public object execute(Figure figure) {
			// In each case the pattern variable has the case's type, so execute(f) binds to that
			// type's own overload rather than calling execute(Figure) again. A null figure matches
			// none of the type patterns and falls through to the default branch.
			switch (figure) {
				case CircleXYZ f: return execute(f);
				case CircularArcXYZ f: return execute(f);
				case EllipseXYZ f: return execute(f);
				case EllipticalArcXYZ f: return execute(f);
				case CompositeFigureXYZ f: return execute(f);
				case LineXYZ f: return execute(f);
				case NodeXYZ f: return execute(f);
				case PolyLineXYZ f: return execute(f);
				case BSplineCurveXYZ f: return execute(f);
				case SplineXYZ f: return execute(f);
				case CircleUV f: return execute(f);
				case CircularArcUV f: return execute(f);
				case CircularArrayFigureUV f: return execute(f);
				case CircularFigureUV f: return execute(f);
				case CompositeFigureUV f: return execute(f);
				case EllipseUV f: return execute(f);
				case EllipticalArcUV f: return execute(f);
				case EqualPolygonUV f: return execute(f);
				case LineUV f: return execute(f);
				case MirrorFigureUV f: return execute(f);
				case NodeUV f: return execute(f);
				case PolyLineUV f: return execute(f);
				case RectangleUV f: return execute(f);
				case SplineUV f: return execute(f);
				case BSplineCurveUV f: return execute(f);
				// Reached for any runtime type not listed above, and for null. In this base class
				// both cases give null, because executeDefault returns null.
				default: return executeDefault(figure);
			}
		}
		
		/// <summary>
		/// Shared fallback for every typed overload that a subclass leaves alone, and for the
		/// unmatched branch of execute(Figure). It can receive null, so an override must cope with
		/// a null figure.
		/// </summary>
		[JavaFlags(4)]
		public virtual object executeDefault(Figure figure) {
			return default(object);
		}
		
		/// <summary>
		/// Non-virtual entry point that forwards to the virtual typed execute, so a subclass
		/// override still runs. It is hidden from editor completion by the EditorBrowsable
		/// attribute but stays public.
		/// </summary>
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CircleXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CircularArcXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(EllipseXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(EllipticalArcXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CompositeFigureXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(LineXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(NodeXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(PolyLineXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(BSplineCurveXYZ figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(SplineXYZ figure) {
			return execute(figure);
		}
		
		/// <summary>
		/// Returns null directly without calling executeDefault, so overriding executeDefault does
		/// not change this method's result.
		/// </summary>
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecuteDefault(FigureXYZ figure) {
			return default(object);
		}
		
		/// <summary>
		/// The UV forwarders work like the XYZ ones above: each hands the figure to the matching
		/// virtual execute overload.
		/// </summary>
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CircleUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CircularArcUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CircularArrayFigureUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CircularFigureUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(CompositeFigureUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(EllipseUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(EllipticalArcUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(EqualPolygonUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(LineUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(MirrorFigureUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(NodeUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(PolyLineUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(RectangleUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(SplineUV figure) {
			return execute(figure);
		}
		
		[JavaFlags(17), EditorBrowsable(EditorBrowsableState.Never)]
		public object internalExecute(BSplineCurveUV figure) {
			return execute(figure);
		}
		
		/// <summary>
		/// No state to set up. A router is ready to use as soon as it is constructed, and one
		/// instance can handle any number of figures.
		/// </summary>
		public FigureRouter() {
		}
	}
}
