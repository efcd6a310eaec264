/*
 * Groups child figures into one figure. Edits reset cached data and mark the open/closed analysis
 * stale, and mirror, copy, transform, reverse and mesh generation are carried out on each child.
 * The open and closed lists are built lazily by analyzeFigureSet, which gathers the children's own
 * lists. analyzeOpenFigureSet then chains open pieces that share endpoints into new composites.
 * Signatures are pushed down through processPrimitives and numbered with a shared counter.
 */
namespace com.renvonix.geometry
{
	using com.fenvovio.jgl;
	using com.fenvovio.jgl.adapters;
	using com.fenvovio.jgl.algorithms;
	using java.util;

	public sealed class CompositeFigureXYZ : FigureXYZ {
		/// <summary>
		/// Child figures in insertion order; getStart reads the first entry and getEnd the last.
		/// </summary>
		private Sequence figures;
		/// <summary>
		/// True once closedFigures and openFigures match the current children. addFigure,
		/// addFigures, clearFigure and reverse set it false, and analyzeFigureSet rebuilds both
		/// lists whenever it is false.
		/// </summary>
		[System.NonSerialized]
		private bool isFigureSetReady;
		[System.NonSerialized]
		private Sequence closedFigures;
		[System.NonSerialized]
		private Sequence openFigures;

		public CompositeFigureXYZ() {
			this.figures = new Array();
			this.isFigureSetReady = false;
			this.closedFigures = new Array();
			this.openFigures = new Array();
		}

		public CompositeFigureXYZ(Sequence figures) {
			this.figures = new Array();
			this.isFigureSetReady = false;
			this.closedFigures = new Array();
			this.openFigures = new Array();
			addFigures(figures);
		}

		public void addFigure(FigureXYZ figure) {
			figures.add(figure);
			resetCachedData();
			isFigureSetReady = false;
		}

		/// <summary>
		/// Stores the given sequence object itself as the child list instead of appending its
		/// elements, so later changes to that sequence show up in this figure.
		/// </summary>
		public void addFigures(Sequence figures) {
			this.figures = figures;
			resetCachedData();
			isFigureSetReady = false;
		}

		public void clearFigure() {
			figures.clear();
			resetCachedData();
			isFigureSetReady = false;
		}

		public FigureXYZ getAt(int p) {
			return (FigureXYZ)figures.at(p);
		}

		public override FigureXYZ mirror(PlaneXYZ plane) {
			CompositeFigureXYZ compositeFigure = new CompositeFigureXYZ();

			// Null children are skipped, and each mirrored copy keeps its source's signature. A
			// composite child reports a null signature, which setSignature ignores, so nested
			// composites carry their signatures through their own mirror.
			Enumeration copyOfFigures = figures.elements();
			while (copyOfFigures.hasMoreElements()) {
				FigureXYZ figure = (FigureXYZ)copyOfFigures.nextElement();

				if (figure != null) {
					FigureXYZ figureCopy = figure.mirror(plane);
					string signature = figure.getSignature();
					figureCopy.setSignature(signature);
					compositeFigure.addFigure(figureCopy);
				}
			}

			compositeFigure.resetCachedData();

			return compositeFigure;
		}

		public override void applyTransform(TransformXYZ transform) {
			Enumeration @enum = figures.elements();
			while (@enum.hasMoreElements()) {
				FigureXYZ figure = (FigureXYZ)@enum.nextElement();
				figure.applyTransform(transform);
			} //next figure

			resetCachedData();
		}

		public int countFigures() {
			return figures.size();
		}

		public override PointXYZ getCentroid() {
			return PointXYZ.ORIGIN_XYZ;
		}

		public override PointXYZ getEnd() {
			return ((FigureXYZ)figures.back()).getEnd();
		}

		public override AxisXYZ getEndTangent() {
			// Takes the first entry of the open list and falls back to the first closed entry. If
			// that entry is a composite, it descends one level and uses its last child. Returns
			// null when both lists are empty.
			Sequence openFigures = getOpenFigures();
			if (openFigures.size() > 0) {
				FigureXYZ lastFigure = (FigureXYZ)openFigures.front();
				if (lastFigure is CompositeFigureXYZ) {
					FigureXYZ subFigure = (FigureXYZ)((CompositeFigureXYZ)lastFigure).getFigures().back();
					return subFigure.getEndTangent();
				} else {
					return lastFigure.getEndTangent();
				}
			} else {
				Sequence closedFigures = getClosedFigures();
				if (closedFigures.size() > 0) {
					FigureXYZ lastFigure = (FigureXYZ)closedFigures.front();
					if (lastFigure is CompositeFigureXYZ) {
						FigureXYZ subFigure = (FigureXYZ)((CompositeFigureXYZ)lastFigure).getFigures().back();
						return subFigure.getEndTangent();
					} else {
						return lastFigure.getEndTangent();
					}
				}
			}

			return null;
		}

		public override IPointHolderXYZ getEndHolder() {
			return null;
		}

		public override IPointHolderXYZ getStartHolder() {
			return null;
		}

		public FigureXYZ getFigure(int index) {
			return (FigureXYZ)figures.at(index);
		}

		public Sequence getFigures() {
			return (Sequence)figures.MemberwiseClone();
		}

		public Sequence getPointHolders() {
			return null;
		}

		public override PointXYZ getStart() {
			return ((FigureXYZ)figures.front()).getStart();
		}

		public override AxisXYZ getStartTangent() {
			// Same lookup as getEndTangent, but a composite found here yields its first child's
			// start tangent.
			Sequence openFigures = getOpenFigures();
			if (openFigures.size() > 0) {
				FigureXYZ lastFigure = (FigureXYZ)openFigures.front();
				if (lastFigure is CompositeFigureXYZ) {
					FigureXYZ subFigure = (FigureXYZ)((CompositeFigureXYZ)lastFigure).getFigures().front();
					return subFigure.getStartTangent();
				} else {
					return lastFigure.getStartTangent();
				}
			} else {
				Sequence closedFigures = getClosedFigures();
				if (closedFigures.size() > 0) {
					FigureXYZ lastFigure = (FigureXYZ)closedFigures.front();
					if (lastFigure is CompositeFigureXYZ) {
						FigureXYZ subFigure = (FigureXYZ)((CompositeFigureXYZ)lastFigure).getFigures().front();
						return subFigure.getStartTangent();
					} else {
						return lastFigure.getStartTangent();
					}
				}
			}

			return null;
		}

		public sealed override string getSignature() {
			return null;
		}

		public override void processPrimitives(IFigureFunctionXYZ function) {
			// PrimitiveUnaryFunction hands the function to each child's processPrimitives, so
			// nested composites pass it down level by level.
			Applying.forEach(this.figures, new PrimitiveUnaryFunction(function));
		}

		public override void reverse() {
			// Reverses each child and then the child order, so the whole chain runs backwards:
			// [A(0→1), B(1→2)] becomes [B(2→1), A(1→0)].
			ForwardIterator @enum = figures.start();
			while (!@enum.atEnd()) {
				((FigureXYZ)@enum.nextElement()).reverse();
			}

			Reversing.reverse(figures);

			resetCachedData();

			isFigureSetReady = false;
		}

		public sealed override void setSignature(string signature) {
			if (signature != null) {
				// The single-element array is a counter shared across the whole traversal, so
				// primitives get signature.0, signature.1 and so on in traversal order. A null
				// signature leaves every child unchanged.
				int[] serial = new int[1];

				processPrimitives(new SignatureFunction(signature, serial));
			}
		}

		public override Sequence getOpenFigures() {
			this.analyzeFigureSet();

			return openFigures;
		}

		public override Sequence getClosedFigures() {
			this.analyzeFigureSet();

			return closedFigures;
		}
		public Sequence getClosedAndOpenFigures() {
			this.analyzeFigureSet();

			// New array with the closed figures first, then the open ones.
			Sequence figures = new Array();
			Copying.copy(closedFigures, figures);
			Copying.copy(openFigures, figures);
			return figures;
		}

		public override FigureXYZ copy() {
			CompositeFigureXYZ compositeFigure = new CompositeFigureXYZ();

			int figureCount = this.countFigures();

			for (int i = 0; i < figureCount; i++) {
				FigureXYZ figure = this.getFigure(i);

				if (figure != null) {
					FigureXYZ figureCopy = figure.copy();
					// Composite children return null here, which setSignature ignores.
					string signature = figure.getSignature();
					figureCopy.setSignature(signature);
					compositeFigure.addFigure(figureCopy);
				}
			} // next figure

			return compositeFigure;
		}

		public override void generateMeshData() {
			// The first pass sizes the buffers. Each child's face data is read as runs of a count
			// followed by that many vertex indices, ended by 0. Dropping each child's terminator
			// and adding one shared terminator gives polyhedralSize.
			int size = 0;
			int polyhedralSize = 0;

			Enumeration @enum = figures.elements();
			while (@enum.hasMoreElements()) {
				FigureXYZ figureTemp = (FigureXYZ)@enum.nextElement();
				size += figureTemp.getVertexCount();
				polyhedralSize += figureTemp.getFaceDataSize()-1;
			} // next figure

			polyhedralSize++;
			float[] vertices = new float[size*3];
			int[] polyhedral = new int[polyhedralSize];

			int indexTotal = 0;
			int indexPolyhedral = 0;

			int indexVertices = 0;
			@enum = figures.elements();
			while (@enum.hasMoreElements()) {
				FigureXYZ figure = (FigureXYZ)@enum.nextElement();
				FloatArray vertexData = figure.getVertexData();
				IntArray faceData = figure.getFaceData();

				for (int i = 0; i < faceData.size(); i++)
					polyhedral[indexPolyhedral+i] = faceData.intAt(i) + indexTotal;

				// The copy above shifted the counts along with the indices. This walk restores
				// each raw count and leaves indexPolyhedral on the child's terminator slot, which
				// the next child overwrites.
				int i2 = 0;
				int temp;
				while ((temp = faceData.intAt(i2)) > 0) {
					polyhedral[indexPolyhedral] = temp;
					indexPolyhedral += temp + 1;
					i2 += temp + 1;
				}

				int vertexDataSize = vertexData.size();

				for (int i = 0; i < (vertexDataSize); i++) {
					vertices[indexVertices+i] = vertexData.floatAt(i);
				} // next coord

				// indexTotal counts vertices (three floats each) and is the offset added to the
				// next child's indices.
				indexTotal += vertexDataSize / 3;
				indexVertices += vertexDataSize;
			}

			// Example: two triangles, each with face data [3,0,1,2,0] and three vertices, give
			// size 9. The array is [3,0,1,2,3,3,4,5,3] before this line and [3,0,1,2,3,3,4,5,0]
			// after it.
			polyhedral[polyhedralSize-1]=0;
			setMeshData(vertices, polyhedral);
		}

		private void analyzeFigureSet() {
			if (!isFigureSetReady) {
				// The flag is set before the rebuild. The children's open and closed lists are
				// gathered (composites supply their own analyzed lists), and then the open ones
				// are chained.
				isFigureSetReady = true;

				closedFigures = new Array();
				openFigures = new Array();

				ForwardIterator @enum = figures.start();
				while(!@enum.atEnd() ) {
					FigureXYZ figure = (FigureXYZ)@enum.nextElement();

					Copying.copy(figure.getClosedFigures(), closedFigures);
					Copying.copy(figure.getOpenFigures(), openFigures);
				}

				analyzeOpenFigureSet();
			}
		}
		/// <summary>
		/// Greedily chains open figures by shared endpoints. A seed is popped, then each pass adds
		/// at most one neighbour at each end, reversing a neighbour in place so it meets the chain.
		/// A chain ends when its ends coincide or nothing touches either end. Chains of two or more
		/// become a composite, closed if the ends coincide and open otherwise; a lone figure stays
		/// open. Example: A(0→1), B(2→1), C(2→0) gives C, A and reversed B, ending at 2 and 2, so
		/// one closed composite.
		/// </summary>
		private void analyzeOpenFigureSet() {
			Sequence closedFigures = new Array();
			Sequence openFigures = new Array();

			DList figures = new DList();
			FigureXYZ f;

			PointXYZ sharedPointStart = PointXYZ.ORIGIN_XYZ;
			PointXYZ sharedPointEnd = PointXYZ.ORIGIN_XYZ;

			bool isFigureSetComplete = true;
			bool isConnectingStarts = true;
			bool isConnectingEnds = true;

			while (!this.openFigures.isEmpty() ) {
				if (isFigureSetComplete) {
					f = (FigureXYZ)this.openFigures.popFront();
					figures.clear();
					figures.add(f);

					isFigureSetComplete = false;

					sharedPointStart = f.getStart();
					sharedPointEnd = f.getEnd();

					isConnectingStarts = true;
					isConnectingEnds = true;
				}

				if (isConnectingStarts) {
					f = (FigureXYZ)Finding.detect(this.openFigures, new ContinuityUnaryPredicate(sharedPointStart));

					if (f != null) {
						figures.insert(0, f);
						this.openFigures.remove(f);

						// A neighbour whose start touches the chain's start points the wrong way;
						// reversing it makes its end meet the chain.
						if (sharedPointStart.Equals(f.getStart())) {
							f.reverse();
						}

						sharedPointStart = f.getStart();

						// Both ends meeting means a loop, so growth stops in both directions.
						if (sharedPointStart.Equals(sharedPointEnd)) {
							isConnectingStarts = false;
							isConnectingEnds = false;
						}
					} else {
						isConnectingStarts = false;
					}
				}

				if (isConnectingEnds) {
					f = (FigureXYZ)Finding.detect(this.openFigures, new ContinuityUnaryPredicate(sharedPointEnd));

					if (f != null) {
						figures.add(f);
						this.openFigures.remove(f);

						// A neighbour whose end touches the chain's end is reversed so that its
						// start meets the chain.
						if (sharedPointEnd.Equals(f.getEnd())) {
							f.reverse();
						}

						sharedPointEnd = f.getEnd();

						if (sharedPointStart.Equals(sharedPointEnd)) {
							isConnectingStarts = false;
							isConnectingEnds = false;
						}
					} else {
						isConnectingEnds = false;
					}
				}

				// Emits the chain when the pool is empty or neither end can grow, and the next
				// pass starts a new seed.
				if ( this.openFigures.isEmpty() || (!isConnectingEnds  && !isConnectingStarts)) {

						if (figures.size() > 1) {
		 				CompositeFigureXYZ compositeFigure = new CompositeFigureXYZ();
		 				compositeFigure.addFigures((Sequence)figures.MemberwiseClone());
		 				if (sharedPointEnd.Equals(sharedPointStart)) {
		 					closedFigures.add(compositeFigure);
		 				}
		 				else {
		 					openFigures.add(compositeFigure);
		 				}
					}
					else
						openFigures.add(figures.at(0));

					isFigureSetComplete = true;
				}

			}

			// The open results replace the pool, while closed chains are appended after the closed
			// figures gathered from the children.
			this.openFigures = openFigures;

			Enumeration @enum = closedFigures.elements();
			while (@enum.hasMoreElements()) {
				this.closedFigures.add(@enum.nextElement());
			}
		}

		/// <summary>
		/// Matches a figure whose start or end equals the given point, with PointXYZ.Equals
		/// deciding equality.
		/// </summary>
		private class ContinuityUnaryPredicate : UnaryPredicate {
			private PointXYZ sharedPoint;
			public ContinuityUnaryPredicate(PointXYZ sharedPoint) {
				this.sharedPoint = sharedPoint;
			}

			public virtual bool execute(object _object) {
				FigureXYZ figure = (FigureXYZ)_object;
				return (sharedPoint.Equals(figure.getStart()) || sharedPoint.Equals(figure.getEnd()));
			}
		}

		private class PrimitiveUnaryFunction : UnaryFunction {
			private readonly IFigureFunctionXYZ function;
			public PrimitiveUnaryFunction(IFigureFunctionXYZ function) {
				this.function = function;
			}

			public virtual object execute(object _object) {
				object @object = _object;
				if (@object is FigureXYZ) {
					((FigureXYZ)@object).processPrimitives(function);
				}

				return @object;
			}
		}

		/// <summary>
		/// Gives each figure the base signature plus the current counter value, then increments the
		/// counter; the return value is ignored.
		/// </summary>
		private class SignatureFunction : IFigureFunctionXYZ {
			private readonly string signature;
			private readonly int[] serial;
			public SignatureFunction(string signature, int[] serial) {
				this.signature = signature;
				this.serial = serial;
			}

			public virtual object execute(FigureXYZ figure) {
				figure.setSignature(signature + "." + serial[0]++);

				return null;
			}
		}
	}
}
