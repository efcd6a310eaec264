/*
 * Keeps the constraint symbols shown on sketch primitives indexed so they can be regenerated,
 * looked up together and deleted together. Symbols with a key constraint are grouped under that
 * constraint in constraintsMap. Symbols of type 8192 with no key constraint are grouped under a
 * primitive or reference point in fixedItemsMap. regenerateSymbols fetches a primitive's external
 * constraints, drops the unhandled kinds and hands them to a figure-specific consort; each symbol
 * that is then passed to processConstraintSymbol is re-indexed and recorded in the shared
 * regeneratedSymbols list. getEquivalentConstraints walks from a constraint through its primitives
 * to their same-type constraints, and caches each connected group.
 */
namespace com.renvonix.engineering.client {
	using InputIterator = com.fenvovio.jgl.InputIterator;
	
	using LineUV = com.renvonix.geometry.LineUV;
	
	using LineXYZ = com.renvonix.geometry.LineXYZ;
	
	using NodeUV = com.renvonix.geometry.NodeUV;
	
	using NodeXYZ = com.renvonix.geometry.NodeXYZ;
	
	using BSplineCurveUV = com.renvonix.geometry.BSplineCurveUV;
	
	using BSplineCurveXYZ = com.renvonix.geometry.BSplineCurveXYZ;
	
	using CircleUV = com.renvonix.geometry.CircleUV;
	
	using CircularArcUV = com.renvonix.geometry.CircularArcUV;
	
	using CircularArcXYZ = com.renvonix.geometry.CircularArcXYZ;
	
	using CircleXYZ = com.renvonix.geometry.CircleXYZ;
	
	using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
	
	using EllipseUV = com.renvonix.geometry.EllipseUV;
	
	using EllipticalArcUV = com.renvonix.geometry.EllipticalArcUV;
	
	using TextFigureUV = com.renvonix.geometry.TextFigureUV;
	
	using SplineUV = com.renvonix.geometry.SplineUV;
	
	using PointUV = com.renvonix.geometry.PointUV;
	
	using Figure = com.renvonix.geometry.Figure;
	
	using FigureUV = com.renvonix.geometry.FigureUV;
	
	using FigureXYZ = com.renvonix.geometry.FigureXYZ;
	
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	
	
	using IBlockComponent = com.renvonix.engineering.IBlockComponent;
	
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	
	using IBlockDefinitionSession = com.renvonix.engineering.IBlockDefinitionSession;
	
	using ISketchXYZComponent = com.renvonix.design.sketchXYZ.ISketchXYZComponent;
	
	using IFigurePrimitiveXYZ = com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ;
	
	using IPrimitiveXYZ = com.renvonix.design.sketchXYZ.IPrimitiveXYZ;
	
	using IConstraint = com.renvonix.constraint.IConstraint;
	
	using IConstraintUV = com.renvonix.constraint.IConstraintUV;
	
	using IConstraintXYZ = com.renvonix.constraint.IConstraintXYZ;
	
	using IConstraintEqualDistanceUV = com.renvonix.constraint.IConstraintEqualDistanceUV;
	
	using IReferenceFigureUV = com.renvonix.constraint.IReferenceFigureUV;
	
	using IReferenceFigureXYZ = com.renvonix.constraint.IReferenceFigureXYZ;
	
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	
	using HashMap = com.fenvovio.jgl.HashMap;
	
	using HashMapIterator = com.fenvovio.jgl.HashMapIterator;
	
	using HashSet = com.fenvovio.jgl.HashSet;
	
	using Array = com.fenvovio.jgl.Array;
	
	using Pair = com.fenvovio.jgl.Pair;
	
	using Container = com.fenvovio.jgl.Container;
	
	using Sequence = com.fenvovio.jgl.Sequence;
	
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	
	using Copying = com.fenvovio.jgl.algorithms.Copying;
	
	using Integer = java.lang.Integer;
	
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	
	using Enumeration = java.util.Enumeration;
	
	/// <summary>
	/// Both the 2D (UV) and 3D (XYZ) cases are handled by overloads or by runtime type checks. The
	/// two index maps, the regenerated list and the equivalence cache are all instance state, so
	/// one instance should serve one sketch context.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
	public class ConstraintSymbolConsort : IConstraintSymbolConstants {
		/// <summary>
		/// Maps a key constraint to the Sequence of symbols that share it; an entry is removed once
		/// its Sequence becomes empty.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HashMap constraintsMap;
		
		/// <summary>
		/// Maps a fixed item (the primitive itself, or one of its reference points picked by
		/// placement zone) to the Sequence of type-8192 symbols placed on it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HashMap fixedItemsMap;
		
		/// <summary>
		/// The five figure consorts are created lazily by getFigureConsort, one instance per
		/// category, and reused for every later figure of that category.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ConstraintSymbolLineConsort lineConsort;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ConstraintSymbolSplineConsort splineConsort;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ConstraintSymbolBSplineConsort bSplineConsort;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ConstraintSymbolNodeConsort nodeConsort;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ConstraintSymbolArcConsort arcConsort;
		
		/// <summary>
		/// Source of the sketch constraint session used for constraint, primitive and axis queries.
		/// </summary>
		private ISketchConstraintContext context;
		
		/// <summary>
		/// Holds Pair(symbol, Integer visualPreference) entries; cleared at the start of each
		/// regenerateSymbols call and filled through processConstraintSymbol.
		/// </summary>
		private Sequence regeneratedSymbols;
		
		/// <summary>
		/// Each key is a HashSet of mutually equivalent constraints, stored as its own value;
		/// findCachedEquivalentConstraints scans the values linearly.
		/// </summary>
		private HashMap equivalentConstraintCache;
		
		public ConstraintSymbolConsort(ISketchConstraintContext context) {
			this.constraintsMap = new HashMap();
			this.fixedItemsMap = new HashMap();
			this.regeneratedSymbols = new Array();
			this.equivalentConstraintCache = new HashMap();
			this.context = context;
		}
		
		/// <summary>
		/// Delegates to the consort for the figure's category and returns null for figure types
		/// with no consort.
		/// </summary>
		public virtual PointUV getAnchorPoint(FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone) {
			ConstraintSymbolFigureConsort figureConsort = this.getFigureConsort(figure);
			if (figureConsort != null) {
				return figureConsort.getAnchorPoint(this, figure, offset, placementParameter, flipNormal, placementZone);
			}
			return null;
		}
		
		public virtual PointXYZ getAnchorPoint(FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone) {
			ConstraintSymbolFigureConsort figureConsort = this.getFigureConsort(figure);
			if (figureConsort != null) {
				return figureConsort.getAnchorPoint(this, figure, offset, placementParameter, flipNormal, placementZone);
			}
			return null;
		}
		
		/// <summary>
		/// Returns the live Sequence stored in the index, not a copy, so changing it changes the
		/// index. When the symbol has no indexed group, it returns a new one-element Array holding
		/// just the symbol.
		/// </summary>
		public virtual Sequence getAssociatedSymbols(ConstraintSymbol symbol) {
			ConstraintSymbolConsort _this = this;
			IConstraint constraint;
			if ((constraint = symbol.getKeyConstraint()) != null) {
				HashMapIterator hmIter = this.constraintsMap.find(constraint);
				if (!hmIter.atEnd()) {
					return (Sequence) hmIter.value();
				}
			}
			else
			if (symbol.getConstraintType() == 8192) {
				object fixedItem;
				if ((fixedItem = _this.getFixedItemForSymbol(symbol)) != null) {
					HashMapIterator hmIter2 = this.fixedItemsMap.find(fixedItem);
					if (!hmIter2.atEnd()) {
						return (Sequence) hmIter2.value();
					}
				}
			}
			return new Array(1, symbol);
		}
		
		/// <summary>
		/// Returns -1 unless the constraint is an equal-distance UV constraint whose figures type
		/// is 1 or 2, in which case that same value is returned. getProperConstraintType passes it
		/// through for types 12 and 13.
		/// </summary>
		public virtual int getHorizontalVerticalContraint(IConstraint constraint) {
			int hv = - 1;
			if (constraint is IConstraintEqualDistanceUV) {
				IConstraintEqualDistanceUV edConstraint = (IConstraintEqualDistanceUV) constraint;
				switch (edConstraint.getFiguresType()) {
					case 1:
						hv = 1;
						break;
					
					case 2:
						hv = 2;
						break;
					}
			}
			return hv;
		}
		
		/// <summary>
		/// Returns null when the figure has no consort.
		/// </summary>
		public virtual double[] getPlacementParameters(Figure figure) {
			ConstraintSymbolFigureConsort figureConsort = this.getFigureConsort(figure);
			if (figureConsort != null) {
				return figureConsort.getPlacementParameters();
			}
			return null;
		}
		
		/// <summary>
		/// The checks run in order, and the first match wins: lines, then nodes/composite/text
		/// figures, then SplineUV, then B-spline curves, then circles, ellipses and their arcs. Any
		/// other figure type yields null, and every caller then quietly does nothing.
		/// </summary>
		public virtual ConstraintSymbolFigureConsort getFigureConsort(Figure inputFigure) {
			ConstraintSymbolConsort _this = this;
			ConstraintSymbolFigureConsort figureConsort;
			if (inputFigure is LineUV || inputFigure is LineXYZ) {
				if (this.lineConsort == null) {
					this.lineConsort = new ConstraintSymbolLineConsort();
				}
				figureConsort = this.lineConsort;
			}
			else
			if (inputFigure is NodeUV || inputFigure is NodeXYZ || inputFigure is CompositeFigureUV || inputFigure is TextFigureUV) {
				if (this.nodeConsort == null) {
					this.nodeConsort = new ConstraintSymbolNodeConsort();
				}
				figureConsort = this.nodeConsort;
			}
			else
			if (inputFigure is SplineUV) {
				if (this.splineConsort == null) {
					this.splineConsort = new ConstraintSymbolSplineConsort();
				}
				figureConsort = this.splineConsort;
			}
			else
			if (inputFigure is BSplineCurveUV || inputFigure is BSplineCurveXYZ) {
				if (this.bSplineConsort == null) {
					this.bSplineConsort = new ConstraintSymbolBSplineConsort();
				}
				figureConsort = this.bSplineConsort;
			}
			else
			if (_this.isArcFigure(inputFigure)) {
				if (this.arcConsort == null) {
					this.arcConsort = new ConstraintSymbolArcConsort();
				}
				figureConsort = this.arcConsort;
			}
			else {
				figureConsort = null;
			}
			return figureConsort;
		}
		
		/// <summary>
		/// Only a type-8192 symbol whose fixed item is a reference point (placement zone 16, 32 or
		/// 64) produces results. From the primitives related to that point, only those whose
		/// primary reference figure reports isFixed are kept. Otherwise the result is an empty
		/// Array.
		/// </summary>
		public virtual Sequence getRelatedFixPrimitives(ConstraintSymbol symbol) {
			ConstraintSymbolConsort _this = this;
			Sequence relatedPrimitives = new Array();
			if (symbol.getConstraintType() == 8192) {
				object fixedItem = _this.getFixedItemForSymbol(symbol);
				if (fixedItem is IReferencePointUV) {
					Sequence primitives = this.context.getSketchConstraintSession().findPrimitivesRelatedTo((IReferenceFigureUV) fixedItem);
					ForwardIterator iter = primitives.start();
					while (!iter.atEnd()) {
						IBlockPrimitive primitive = (IBlockPrimitive) iter.nextElement();
						if (primitive.getPrimaryReferenceFigure().isFixed()) {
							relatedPrimitives.add(primitive);
						}
					}
				}
			}
			return relatedPrimitives;
		}
		
		/// <summary>
		/// Like getRelatedFixPrimitives, but without the isFixed test. For each related primitive,
		/// it appends every symbol indexed under that primitive in fixedItemsMap.
		/// </summary>
		public virtual Sequence getRelatedFixSymbols(ConstraintSymbol symbol) {
			ConstraintSymbolConsort _this = this;
			Sequence relatedSymbols = new Array();
			if (symbol.getConstraintType() == 8192) {
				object fixedItem = _this.getFixedItemForSymbol(symbol);
				if (fixedItem is IReferencePointUV) {
					Sequence primitives = this.context.getSketchConstraintSession().findPrimitivesRelatedTo((IReferenceFigureUV) fixedItem);
					ForwardIterator iter = primitives.start();
					while (!iter.atEnd()) {
						IBlockPrimitive primitive = (IBlockPrimitive) iter.nextElement();
						HashMapIterator hmIter;
						if (!(hmIter = this.fixedItemsMap.find(primitive)).atEnd()) {
							Copying.copy((Sequence) hmIter.value(), relatedSymbols);
						}
					}
				}
			}
			return relatedSymbols;
		}
		
		/// <summary>
		/// The returned Sequence is the regeneratedSymbols field itself, so the next
		/// regenerateSymbols call clears it. Copy it if it must outlive that call.
		/// </summary>
		public virtual Sequence regenerateSymbols(IBlockPrimitive primitive) {
			ConstraintSymbolConsort _this = this;
			this.regeneratedSymbols.clear();
			Sequence constraints = this.context.getSketchConstraintSession().findExternalConstraints(primitive);
			// Constraints of the unhandled types are removed before the consort sees them, so no
			// symbols are produced for those types.
			constraints = _this.filterUnhandledConstraints(constraints);
			FigureUV figure = primitive.getFigure();
			ConstraintSymbolFigureConsort figureConsort = this.getFigureConsort(figure);
			if (figureConsort != null) {
				figureConsort.processPrimitive(this, primitive, constraints);
			}
			return this.regeneratedSymbols;
		}
		
		/// <summary>
		/// XYZ counterpart of the UV overload, with the same shared return list.
		/// </summary>
		public virtual Sequence regenerateSymbols(IFigurePrimitiveXYZ primitive) {
			ConstraintSymbolConsort _this = this;
			this.regeneratedSymbols.clear();
			Sequence constraints = this.context.getSketchConstraintSession().findExternalConstraints(primitive);
			constraints = _this.filterUnhandledConstraints(constraints);
			FigureXYZ figure = primitive.getFigure();
			ConstraintSymbolFigureConsort figureConsort = this.getFigureConsort(figure);
			if (figureConsort != null) {
				figureConsort.processPrimitive(this, primitive, constraints);
			}
			return this.regeneratedSymbols;
		}
		
		/// <summary>
		/// Removes the symbol and any twin from the group it is indexed under, and deletes the map
		/// entry once the group is empty. With a key constraint, a twin has the same primitive and
		/// the same constraint. For a fixed item, a twin has the same primitive and the same
		/// constraint type.
		/// </summary>
		public virtual void removeEntriesForSymbol(ConstraintSymbol symbol) {
			ConstraintSymbolConsort _this = this;
			IConstraint keyConstraint;
			if ((keyConstraint = symbol.getKeyConstraint()) != null) {
				Sequence symbols = _this.getSymbolsAtConstraintKey(keyConstraint);
				Enumeration symbolsEnum = symbols.elements();
				while (symbolsEnum.hasMoreElements()) {
					ConstraintSymbol item = (ConstraintSymbol) symbolsEnum.nextElement();
					if (item == symbol) {
						symbols.remove(item);
					}
					else
					if (item.getPrimitive().Equals(symbol.getPrimitive()) && item.getConstraint().Equals(symbol.getConstraint())) {
						symbols.remove(item);
					}
				}
				// When no group existed, getSymbolsAtConstraintKey returns a fresh empty Array, so
				// this removes a key that is not there.
				if (symbols.size() == 0) {
					this.constraintsMap.remove(keyConstraint);
				}
			}
			else {
				object fixedItem;
				if ((fixedItem = _this.getFixedItemForSymbol(symbol)) != null) {
					Sequence symbols = null;
					// The fixed item is either the primitive itself (zone 8) or a reference point,
					// which is why both key kinds are tried. If the item matches none of the four
					// interfaces, symbols stays null.
					if (fixedItem is IBlockPrimitive || fixedItem is IReferenceFigureUV) {
						symbols = fixedItem is IBlockPrimitive?_this.getSymbolsAtPrimitiveKey((IBlockPrimitive) fixedItem):fixedItem is IReferenceFigureUV?_this.getSymbolsAtFigureKey((IReferenceFigureUV) fixedItem):new Array();
					}
					else
					if (fixedItem is IFigurePrimitiveXYZ || fixedItem is IReferenceFigureXYZ) {
						symbols = fixedItem is IFigurePrimitiveXYZ?_this.getSymbolsAtPrimitiveKey((IFigurePrimitiveXYZ) fixedItem):fixedItem is IReferenceFigureXYZ?_this.getSymbolsAtFigureKey((IReferenceFigureXYZ) fixedItem):new Array();
					}
					Enumeration symbolsEnum = symbols.elements();
					while (symbolsEnum.hasMoreElements()) {
						ConstraintSymbol item = (ConstraintSymbol) symbolsEnum.nextElement();
						if (item == symbol) {
							symbols.remove(item);
						}
						else
						if (item.getPrimitive().Equals(symbol.getPrimitive()) && item.getConstraintType() == symbol.getConstraintType()) {
							symbols.remove(item);
						}
					}
					if (symbols.size() == 0) {
						this.fixedItemsMap.remove(fixedItem);
					}
					// When the primitive itself was the fixed item, the whole entry for each of
					// its reference figures is also dropped from fixedItemsMap, not only the
					// matching symbols.
					if (fixedItem is IBlockPrimitive) {
						ForwardIterator iter = ((IBlockPrimitive) fixedItem).getReferenceFigures().start();
						while (!iter.atEnd()) {
							IReferenceFigureUV figure = (IReferenceFigureUV) iter.nextElement();
							if (!this.fixedItemsMap.find(figure).atEnd()) {
								this.fixedItemsMap.remove(figure);
							}
						}
					}
					else
					if (fixedItem is IFigurePrimitiveXYZ) {
						ForwardIterator iter = ((IFigurePrimitiveXYZ) fixedItem).getReferenceFigures().start();
						while (!iter.atEnd()) {
							IReferenceFigureXYZ figure = (IReferenceFigureXYZ) iter.nextElement();
							if (!this.fixedItemsMap.find(figure).atEnd()) {
								this.fixedItemsMap.remove(figure);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Clears only the two symbol indexes; the equivalence cache survives until resetCache is
		/// called.
		/// </summary>
		public virtual void reset() {
			this.constraintsMap.clear();
			this.fixedItemsMap.clear();
		}
		
		public virtual void resetCache() {
			this.equivalentConstraintCache.clear();
		}
		
		/// <summary>
		/// Items that are not ConstraintSymbols are copied through unchanged, without a duplicate
		/// check. Each symbol is replaced by its whole associated group, and contains() keeps a
		/// symbol reached through two groups from being added twice.
		/// </summary>
		public virtual Sequence collectAssociatedSymbolsToDelete(Container collection) {
			Sequence toBeDeleted = new Array();
			Enumeration collEnum = collection.elements();
			while (collEnum.hasMoreElements()) {
				object item;
				if (!((item = collEnum.nextElement()) is ConstraintSymbol)) {
					toBeDeleted.add(item);
					continue;
				}
				Sequence associatedSymbols = this.getAssociatedSymbols((ConstraintSymbol) item);
				Enumeration associatedSymbolsEnum = associatedSymbols.elements();
				while (associatedSymbolsEnum.hasMoreElements()) {
					ConstraintSymbol symbol = (ConstraintSymbol) associatedSymbolsEnum.nextElement();
					if (!toBeDeleted.contains(symbol)) {
						toBeDeleted.add(symbol);
					}
				}
			}
			return toBeDeleted;
		}
		
		/// <summary>
		/// True only for a NodeUV primitive whose primary reference figure is the same object as
		/// the session's snap reference point; this is an identity test, not Equals.
		/// </summary>
		public virtual bool isPrimitiveForSnapReferencePt(IBlockPrimitive blockPrimitive) {
			bool retVal;
			if (blockPrimitive.getFigure() is NodeUV && blockPrimitive.getPrimaryReferenceFigure() == this.context.getSketchConstraintSession().getSnapReferencePoint()) {
				retVal = true;
			}
			else {
				retVal = false;
			}
			return retVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual ISketchConstraintContext getContext() {
			return this.context;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getProperConstraintType(IConstraint constraint) {
			int reqRetVal;
			if (constraint is IConstraintUV) {
				reqRetVal = this.getProperConstraintType((IConstraintUV) constraint);
			}
			else {
				reqRetVal = this.getProperConstraintType((IConstraintXYZ) constraint);
			}
			return reqRetVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getProperConstraintType(IConstraintUV constraint) {
			ConstraintSymbolConsort _this = this;
			int constraintType = constraint.getType();
			int reqRetVal;
			switch (constraintType) {
				case 2:
					reqRetVal = 2 << 4;
					break;
				
				case 4:
					{
						// Type 4 becomes 1 when it matches the system horizontal axis, 2 (1 << 1)
						// when it matches the vertical axis, and otherwise 128 (1 << 7).
						reqRetVal = _this.isConstraintHorizontal(constraint) ? 1 : (_this.isConstraintVertical(constraint) ? 1 << 1 : 1 << 7);
						break;
					}
				
				case 5:
					reqRetVal = 1 << 6;
					break;
				
				case 6:
					reqRetVal = 1 << 4;
					break;
				
				case 7:
					reqRetVal = 1 << 8;
					break;
				
				case 9:
					reqRetVal = 1 << 12;
					break;
				
				case 12:
				case 13:
					{
						int horizVert = this.getHorizontalVerticalContraint(constraint);
						// An equal-distance constraint with figures type 1 or 2 reuses that value;
						// any other type 12 or 13 constraint gives 512 (1 << 9).
						reqRetVal = horizVert == -1?1 << 9:horizVert;
						break;
					}
				
				case 14:
					reqRetVal = 1 << 10;
					break;
				
				case 18:
					reqRetVal = 1 << 14;
					break;
				
				case 20:
					reqRetVal = 1 << 11;
					break;
				
				case 21:
					reqRetVal = 1 << 2;
					break;
				
				default:
					reqRetVal = -1;
					break;
				
			}
			return reqRetVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getProperConstraintType(IConstraintXYZ constraint) {
			int constraintType = constraint.getType();
			int reqRetVal;
			switch (constraintType) {
				case 2:
					reqRetVal = 1 << 2;
					break;
				
				case 4:
					reqRetVal = 1 << 4;
					break;
				
				case 5:
					reqRetVal = 1 << 5;
					break;
				
				case 6:
					reqRetVal = 1 << 6;
					break;
				
				case 7:
					reqRetVal = 1 << 7;
					break;
				
				case 50:
					reqRetVal = 1 << 17;
					break;
				
				case 12:
					reqRetVal = 1 << 10;
					break;
				
				case 1001:
					reqRetVal = 1 << 24;
					break;
				
				case 1002:
					reqRetVal = 1 << 25;
					break;
				
				case 1003:
					reqRetVal = 1 << 26;
					break;
				
				default:
					reqRetVal = -1;
					break;
				
			}
			return reqRetVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual Sequence getEquivalentConstraints(Sequence constraints) {
			ConstraintSymbolConsort _this = this;
			Sequence foundConstraints = new Array();
			if (constraints.size() > 0) {
				IConstraint constraint = (IConstraint) constraints.front();
				foundConstraints = _this.findCachedEquivalentConstraints(constraint);
				if (foundConstraints == null) {
					foundConstraints = _this.processPrimitivesFromConstraint(constraint, new Array(), new Array());
					HashSet allRelatedConstraints = new HashSet();
					ForwardIterator iter = foundConstraints.start();
					while (!iter.atEnd()) {
						allRelatedConstraints.add(iter.nextElement());
					}
					allRelatedConstraints.add(constraint);
					// The set is used as both key and value. Any later query for a member of this
					// set is answered from it until resetCache is called.
					this.equivalentConstraintCache.add(allRelatedConstraints, allRelatedConstraints);
				}
			}
			return foundConstraints;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual IBlockPrimitive getOtherPrimitiveInConstraintPair(IConstraintUV constraint, IBlockPrimitive firstPrimitive) {
			ConstraintSymbolConsort _this = this;
			Sequence primitives = _this.getPrimaryPrimitivesInConstraint(constraint);
			IBlockPrimitive reqRetVal;
			if (primitives.size() == 2) {
				IBlockPrimitive primitive1 = (IBlockPrimitive) primitives.at(0);
				IBlockPrimitive primitive2 = (IBlockPrimitive) primitives.at(1);
				if (firstPrimitive.Equals(primitive1)) {
					reqRetVal = primitive2;
				}
				else {
					reqRetVal = primitive1;
				}
			}
			else {
				reqRetVal = null;
			}
			return reqRetVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual IFigurePrimitiveXYZ getOtherPrimitiveInConstraintPair(IConstraintXYZ constraint, IFigurePrimitiveXYZ firstPrimitive) {
			return this.getOtherPrimitiveInConstraintPair(constraint, firstPrimitive, false);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual IFigurePrimitiveXYZ getOtherPrimitiveInConstraintPair(IConstraintXYZ constraint, IFigurePrimitiveXYZ firstPrimitive, bool ignoreNodes) {
			ConstraintSymbolConsort _this = this;
			Sequence primitives = _this.getPrimaryPrimitivesInConstraint(constraint, ignoreNodes);
			IFigurePrimitiveXYZ reqRetVal;
			if (primitives.size() == 2) {
				IFigurePrimitiveXYZ primitive1 = (IFigurePrimitiveXYZ) primitives.at(0);
				IFigurePrimitiveXYZ primitive2 = (IFigurePrimitiveXYZ) primitives.at(1);
				if (firstPrimitive.Equals(primitive1)) {
					reqRetVal = primitive2;
				}
				else {
					reqRetVal = primitive1;
				}
			}
			else {
				reqRetVal = null;
			}
			return reqRetVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isConstraintHorizontal(IConstraint constraint) {
			bool isHoriz = constraint.getType() == 4?true:false;
			bool retVal;
			if (context.getSketchConstraintSession() is IBlockDefinitionSession && constraint is IConstraintUV) {
				IReferenceFigureUV sysAxis = ((IBlockDefinitionSession) context.getSketchConstraintSession()).getSystemHorizontalReferenceAxis();
				retVal = isHoriz && ((IConstraintUV) constraint).matches(sysAxis)?true:false;
			}
			else {
				retVal = false;
			}
			return retVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isConstraintParallel(IConstraint constraint) {
			bool retVal;
			if (constraint is IConstraintUV) {
				retVal = constraint.getType() == 4 && !this.isConstraintHorizontal(constraint) && !this.isConstraintVertical(constraint)?true:false;
			}
			else {
				retVal = constraint.getType() == 4 && !this.isConstraintHorizontal(constraint) && !this.isConstraintVertical(constraint)?true:false;
			}
			return retVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isConstraintVertical(IConstraint constraint) {
			bool isVert = constraint.getType() == 4?true:false;
			bool retVal;
			if (context.getSketchConstraintSession() is IBlockDefinitionSession && constraint is IConstraintUV) {
				IReferenceFigureUV sysAxis = ((IBlockDefinitionSession) context.getSketchConstraintSession()).getSystemVerticalReferenceAxis();
				retVal = isVert && ((IConstraintUV) constraint).matches(sysAxis)?true:false;
			}
			else {
				retVal = false;
			}
			return retVal;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isPointAtExtremityOfFigure(PointUV point, FigureUV figure) {
			return point.Equals(figure.getStart()) || point.Equals(figure.getEnd())?true:false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isPointAtExtremityOfFigure(PointXYZ point, FigureXYZ figure) {
			return point.Equals(figure.getStart()) || point.Equals(figure.getEnd())?true:false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual ConstraintSymbol newConstraintSymbol(IBlockPrimitive primitive, int nodeIndex, IConstraintUV keyConstraint, IConstraintUV constraint, double placementParameter, bool flipNormal, int placementZone, int constraintType) {
			return new ConstraintSymbol(primitive, nodeIndex, keyConstraint, constraint, placementParameter, flipNormal, placementZone, constraintType);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual ConstraintSymbol newConstraintSymbol(IFigurePrimitiveXYZ primitive, int nodeIndex, IConstraintXYZ keyConstraint, IConstraintXYZ constraint, double placementParameter, bool flipNormal, int placementZone, int constraintType) {
			return new ConstraintSymbol(primitive, nodeIndex, keyConstraint, constraint, placementParameter, flipNormal, placementZone, constraintType);
		}
		
		/// <summary>
		/// Removing before adding keeps the symbol, and any stale twin of it, from appearing twice
		/// in its group.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void processConstraintSymbol(ConstraintSymbol symbol, int visualPreference) {
			ConstraintSymbolConsort _this = this;
			_this.removeEntriesForSymbol(symbol);
			this.regeneratedSymbols.add(new Pair(symbol, new Integer(visualPreference)));
			_this.addEntriesForSymbol(symbol);
		}
		
		/// <summary>
		/// Adds the symbol to the group under its key constraint or its fixed item, creating a
		/// one-element Array when the key is new. A type-8192 symbol whose zone maps to no fixed
		/// item is not indexed at all.
		/// </summary>
		private void  addEntriesForSymbol(ConstraintSymbol symbol) {
			ConstraintSymbolConsort _this = this;
			IConstraint keyConstraint;
			if ((keyConstraint = symbol.getKeyConstraint()) != null) {
				HashMapIterator hmIter = this.constraintsMap.find(keyConstraint);
				if (hmIter.atEnd()) {
					this.constraintsMap.add(keyConstraint, new Array(1, symbol));
				}
				else {
					Sequence symbols = (Sequence) hmIter.value();
					symbols.add(symbol);
				}
			}
			else {
				object fixedItem;
				if ((fixedItem = _this.getFixedItemForSymbol(symbol)) != null) {
					HashMapIterator hmIter = this.fixedItemsMap.find(fixedItem);
					if (hmIter.atEnd()) {
						this.fixedItemsMap.add(fixedItem, new Array(1, symbol));
					}
					else {
						Sequence symbols = (Sequence) hmIter.value();
						symbols.add(symbol);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns null on a miss, which is how getEquivalentConstraints detects that the group
		/// still has to be computed. On a hit, it returns the rest of the group without the query
		/// constraint, compared by reference.
		/// </summary>
		private Sequence findCachedEquivalentConstraints(IConstraint constraint) {
			Sequence constraints = null;
			Enumeration constraintsEnum = this.equivalentConstraintCache.elements();
			while (constraintsEnum.hasMoreElements()) {
				HashSet relatedConstraints = (HashSet) constraintsEnum.nextElement();
				if (relatedConstraints.get(constraint) != null) {
					constraints = new Array();
					ForwardIterator iter = relatedConstraints.start();
					while (!iter.atEnd()) {
						IConstraint item = (IConstraint) iter.nextElement();
						if (item != constraint) {
							constraints.add(item);
						}
					}
					break;
				}
			}
			return constraints;
		}
		
		/// <summary>
		/// Dropped UV types are 0, 1, 3, 8, 10, 11, 15, 16 and 17. Dropped XYZ types are 0, 1, 2
		/// and 50. An item that is neither a UV nor an XYZ constraint is also left out.
		/// </summary>
		private Sequence filterUnhandledConstraints(Sequence constraints) {
			Sequence handledConstraints = new Array();
			ForwardIterator iter = constraints.start();
			while (!iter.atEnd()) {
				object item;
				if ((item = iter.nextElement()) is IConstraintUV) {
					int type = ((IConstraintUV) item).getType();
					switch (type) {
						case 0:
						case 1:
						case 3:
						case 8:
						case 10:
						case 11:
						case 15:
						case 16:
						case 17:
						break;
						
						default:
						handledConstraints.add(item);
						break;
						
					}
					continue;
				}
				if (item is IConstraintXYZ) {
					int type = ((IConstraintXYZ) item).getType();
					switch (type) {
						case 0:
						case 1:
						case 50:
						case 2:
						break;
						
						default:
						handledConstraints.add(item);
						break;
						
					}
				}
			}
			return handledConstraints;
		}
		
		/// <summary>
		/// Compares by the derived symbol code from getProperConstraintType, not by the raw type.
		/// Every constraint with code -1 therefore matches a request for -1.
		/// </summary>
		private Sequence getConstraintsByType(Sequence constraints, int constraintType) {
			Sequence ofType = new Array();
			ForwardIterator iter = constraints.start();
			while (!iter.atEnd()) {
				IConstraint constraint = (IConstraint) iter.nextElement();
				if (this.getProperConstraintType(constraint) == constraintType) {
					ofType.add(constraint);
				}
			}
			return ofType;
		}
		
		/// <summary>
		/// Valid only for type-8192 symbols with no key constraint. The placement zone picks the
		/// key: 8 gives the primitive itself, 16 the reference point at the figure start, 32 the
		/// one at the end, and 64 the one at the centroid. Any other zone gives null.
		/// </summary>
		private object getFixedItemForSymbol(ConstraintSymbol symbol) {
			if (symbol.getKeyConstraint() == null && symbol.getConstraintType() == 8192) {
				int activePlacementZone = symbol.getPlacementZone();
				object primitive = symbol.getPrimitive();
				if (primitive is IBlockPrimitive) {
					FigureUV figure = ((IBlockComponent) primitive).getFigure();
					return activePlacementZone == 8? primitive : activePlacementZone == 16?((IBlockPrimitive) primitive).getReferencePoint(figure.getStart()):activePlacementZone == 32?((IBlockPrimitive) primitive).getReferencePoint(figure.getEnd()):activePlacementZone == 64?((IBlockPrimitive) primitive).getReferencePoint(figure.getCentroid()):null;
				}
				else
				if (primitive is IFigurePrimitiveXYZ) {
					FigureXYZ figure = ((IFigurePrimitiveXYZ) primitive).getFigure();
					return activePlacementZone == 8? primitive : activePlacementZone == 16?((IFigurePrimitiveXYZ) primitive).getReferencePoint(figure.getStart()):activePlacementZone == 32?((IFigurePrimitiveXYZ) primitive).getReferencePoint(figure.getEnd()):activePlacementZone == 64?((IFigurePrimitiveXYZ) primitive).getReferencePoint(figure.getCentroid()):null;
				}
			}
			return null;
		}
		
		private Sequence getPrimaryPrimitivesInConstraint(IConstraint constraint) {
			ConstraintSymbolConsort _this = this;
			Sequence primitives;
			if (constraint is IConstraintUV) {
				primitives = _this.getPrimaryPrimitivesInConstraint((IConstraintUV) constraint);
			}
			else {
				primitives = _this.getPrimaryPrimitivesInConstraint((IConstraintXYZ) constraint);
			}
			return primitives;
		}
		
		private Sequence getPrimaryPrimitivesInConstraint(IConstraintUV constraint) {
			// The reference figure list is cloned because popBack below would otherwise change the
			// constraint's own list.
			Sequence constraintRefFigures = (Sequence) constraint.getReferenceFigures().MemberwiseClone();
			
			Sequence displayPrimitives = this.context.getSketchConstraintSession().getDisplayPrimitives();
			
			Sequence guidePrimitives = this.context.getSketchConstraintSession().getGuidePrimitives();
			// Guide primitives are appended to the Sequence returned by the session, so both kinds
			// are searched.
			Copying.copy(guidePrimitives, displayPrimitives);
			
			// For type 9, the last reference figure is dropped before matching, so it cannot
			// select a primitive.
			if (constraint.getType() == 9) {
				constraintRefFigures.popBack();
			}
			
			Sequence retVal = new Array();
			// Type 13 reads four reference figures as two ordered point pairs. A line is selected
			// when its start and end reference points equal (rf0, rf1) or (rf2, rf3) in that
			// order. Fewer than four reference figures would make at() fail.
			if (constraint.getType() == 13) {
				object rf0 = constraintRefFigures.at(0);
				object rf1 = constraintRefFigures.at(1);
				object rf2 = constraintRefFigures.at(2);
				object rf3 = constraintRefFigures.at(3);
				ForwardIterator iter = displayPrimitives.start();
				while (!iter.atEnd()) {
					IBlockPrimitive blockPrimitive = (IBlockPrimitive) iter.nextElement();
					if (blockPrimitive.getFigure() is LineUV) {
						IReferencePointUV pt1 = blockPrimitive.getReferencePoint(blockPrimitive.getFigure().getStart());
						IReferencePointUV pt2 = blockPrimitive.getReferencePoint(blockPrimitive.getFigure().getEnd());
						if ((pt1.Equals(rf0) && pt2.Equals(rf1)) || (pt1.Equals(rf2) && pt2.Equals(rf3))) {
							retVal.add(blockPrimitive);
						}
					}
				}
			}
			else {
				ForwardIterator iter = displayPrimitives.start();
				while (!iter.atEnd()) {
					IBlockPrimitive blockPrimitive = (IBlockPrimitive) iter.nextElement();
					// All other types select every primitive whose primary reference figure
					// appears in the constraint's reference figures.
					if (constraintRefFigures.contains(blockPrimitive.getPrimaryReferenceFigure())) {
						retVal.add(blockPrimitive);
					}
				}
			}
			return retVal;
		}
		
		private Sequence getPrimaryPrimitivesInConstraint(IConstraintXYZ constraint) {
			ConstraintSymbolConsort _this = this;
			return _this.getPrimaryPrimitivesInConstraint(constraint, false);
		}
		
		/// <summary>
		/// XYZ version of the matching. There is no pair form here; type 50 drops its last
		/// reference figure, just as UV type 9 does.
		/// </summary>
		private Sequence getPrimaryPrimitivesInConstraint(IConstraintXYZ constraint, bool ignoreNodes) {
			Sequence constraintRefFigures = (Sequence) constraint.getReferenceFigures().MemberwiseClone();
			
			Sequence displayPrimitives = this.context.getSketchConstraintSession().getDisplayPrimitives();
			
			Sequence guidePrimitives = this.context.getSketchConstraintSession().getGuidePrimitives();
			Copying.copy(guidePrimitives, displayPrimitives);
			
			if (ignoreNodes) {
				Sequence figuresNoNodes = new Array();
				ForwardIterator nodeIter = displayPrimitives.start();
				while (!nodeIter.atEnd()) {
					IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ) nodeIter.nextElement();
					if (!(primitive.getFigure() is NodeXYZ)) {
						figuresNoNodes.add(primitive);
					}
				}
				displayPrimitives = figuresNoNodes;
			}
			
			if (constraint.getType() == 50) {
				constraintRefFigures.popBack();
			}
			
			Sequence retVal = new Array();
			ForwardIterator iter = displayPrimitives.start();
			while (!iter.atEnd()) {
				IFigurePrimitiveXYZ figurePrimitive = (IFigurePrimitiveXYZ) iter.nextElement();
				if (constraintRefFigures.contains(figurePrimitive.getPrimaryReferenceFigure())) {
					retVal.add(figurePrimitive);
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// The three getSymbolsAt lookups return the live Sequence from the map, or a new empty
		/// Array for a null or missing key.
		/// </summary>
		private Sequence getSymbolsAtConstraintKey(IConstraint keyConstraint) {
			if (keyConstraint != null) {
				HashMapIterator hmIter = this.constraintsMap.find(keyConstraint);
				if (!hmIter.atEnd()) {
					return (Sequence) hmIter.value();
				}
			}
			return new Array();
		}
		
		private Sequence getSymbolsAtPrimitiveKey(com.renvonix.net.IRemote primitive) {
			if (primitive != null) {
				HashMapIterator hmIter = this.fixedItemsMap.find(primitive);
				if (!hmIter.atEnd()) {
					return (Sequence) hmIter.value();
				}
			}
			return new Array();
		}
		
		private Sequence getSymbolsAtFigureKey(com.renvonix.net.IRemote refFigure) {
			if (refFigure != null) {
				HashMapIterator hmIter = this.fixedItemsMap.find(refFigure);
				if (!hmIter.atEnd()) {
					return (Sequence) hmIter.value();
				}
			}
			return new Array();
		}
		
		/// <summary>
		/// Covers circles and circular arcs in both spaces, and ellipses and elliptical arcs in UV
		/// only.
		/// </summary>
		private bool isArcFigure(Figure figure) {
			return figure is CircleUV || figure is CircularArcUV || figure is EllipseUV || figure is EllipticalArcUV || figure is CircularArcXYZ || figure is CircleXYZ?true:false;
		}
		
		/// <summary>
		/// Adds each external constraint of the primitive that has the given symbol code, and
		/// recurses through each of them. The constraint list only dedupes stored entries; the
		/// recursion stops because each primitive is expanded at most once.
		/// </summary>
		private void  processConstraintsFromPrimitive(object primitive, int constraintType, Sequence primitivesArray, Sequence constraintsArray) {
			ConstraintSymbolConsort _this = this;
			Sequence constraints = null;
			if (primitive is IBlockPrimitive) {
				constraints = this.context.getSketchConstraintSession().findExternalConstraints((IBlockPrimitive) primitive);
			}
			else {
				constraints = this.context.getSketchConstraintSession().findExternalConstraints((IFigurePrimitiveXYZ) primitive);
			}
			constraints = _this.getConstraintsByType(constraints, constraintType);
			ForwardIterator iter = constraints.start();
			while (!iter.atEnd()) {
				IConstraint constraint = (IConstraint) iter.nextElement();
				if (!constraintsArray.contains(constraint)) {
					constraintsArray.add(constraint);
				}
				_this.processPrimitivesFromConstraint(constraint, primitivesArray, constraintsArray);
			}
		}
		
		/// <summary>
		/// Each primitive is expanded once, the first time it is seen. Example: C1 and C2 both have
		/// code 16; C1 joins primitives A and B, and C2 joins B and D. Starting from C1, A is
		/// expanded first and adds C1. Then B is expanded; it skips C1, adds C2 and reaches D,
		/// which finds only C2 again. The result is [C1, C2].
		/// </summary>
		private Sequence processPrimitivesFromConstraint(IConstraint constraint, Sequence primitivesArray, Sequence constraintsArray) {
			ConstraintSymbolConsort _this = this;
			Sequence primitives = _this.getPrimaryPrimitivesInConstraint(constraint);
			ForwardIterator iter = primitives.start();
			while (!iter.atEnd()) {
				object primitive;
				if (!primitivesArray.contains(primitive = iter.nextElement())) {
					primitivesArray.add(primitive);
					// The code of the constraint being followed is passed down, so only
					// constraints of the same kind are gathered into one group.
					_this.processConstraintsFromPrimitive(primitive, _this.getProperConstraintType(constraint), primitivesArray, constraintsArray);
				}
			}
			return constraintsArray;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
