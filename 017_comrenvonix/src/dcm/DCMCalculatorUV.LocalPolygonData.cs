/*
 * Holds one spline mesh segment's sampled local polygon together with the mesh polygon it belongs
 * to. The spline search uses it to turn a hit on a local chord into a 0..1 parameter and to size
 * the search window around that hit.
 */
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV
	{
		private class LocalPolygonData
		{
			private readonly double alpha = 1.678;

			private int globalIndex;

			private double convergentFactor;

			private Sequence localPolygon;

			private Sequence globalPolygon;

			private DCMCalculatorUV _enclosingInstance;

			public LocalPolygonData(DCMCalculatorUV calculator, int globalIndex, Sequence localPolygon, Sequence globalPolygon, double convergentFactor)
			{
				_enclosingInstance = calculator;
				this.globalIndex = globalIndex;
				this.globalPolygon = globalPolygon;
				this.localPolygon = localPolygon;
				this.convergentFactor = convergentFactor;
			}

			public virtual int getGlobalIndex()
			{
				return globalIndex;
			}

			public virtual double getConvergentFactor()
			{
				// Returns the stored factor divided by alpha, so the initial 0.0625 comes back as
				// about 0.0372.
				return convergentFactor / alpha;
			}

			public virtual Sequence getPolygon()
			{
				return localPolygon;
			}

			/// <summary>
			/// With a mesh index, the result is a chord-length fraction along mesh points
			/// globalIndex..globalIndex+1. The numerator is the gap to the first local point, plus
			/// the local chords before localIndex, plus the point's distance from local vertex
			/// localIndex; the denominator is both gaps plus the local length. Example: mesh
			/// (0,0)-(2,0), local (0,0),(1,0),(2,0), localIndex 1 and point (1.5,0) give
			/// (0+1+0.5)/2 = 0.75.
			/// </summary>
			public virtual double getParameter(int localIndex, PointUV point)
			{
				double localLength = 0.0;
				double lengthBeforeIndex = 0.0;
				double result;
				if (!isCoincide())
				{
					for (int i = 0; i < localPolygon.size() - 1; i++)
					{
						PointUV pointUV = (PointUV)localPolygon.at(i);
						PointUV pointUV2 = (PointUV)localPolygon.at(i + 1);
						double chordLength = pointUV.distance(pointUV2);
						localLength += chordLength;
						if (i < localIndex)
						{
							lengthBeforeIndex += chordLength;
						}
					}
					PointUV pointUV3 = (PointUV)globalPolygon.at(globalIndex);
					PointUV pointUV4 = (PointUV)globalPolygon.at(globalIndex + 1);
					PointUV pointUV5 = (PointUV)localPolygon.at(0);
					PointUV pointUV6 = (PointUV)localPolygon.at(localPolygon.size() - 1);
					double startGap = pointUV3.distance(pointUV5);
					double endGap = pointUV6.distance(pointUV4);
					double totalLength = startGap + localLength + endGap;
					result = (startGap + lengthBeforeIndex + point.distance((PointUV)localPolygon.at(localIndex))) / totalLength;
				}
				else
				{
					// When globalIndex is negative, the result is the fraction along the single
					// local chord from localIndex to localIndex+1.
					PointUV pointUV7 = (PointUV)localPolygon.at(localIndex);
					PointUV pointUV8 = (PointUV)localPolygon.at(localIndex + 1);
					double right = pointUV7.distance(pointUV8);
					result = point.distance(pointUV7) / right;
				}
				return result;
			}

			private bool isCoincide()
			{
				return globalIndex < 0;
			}
		}
	}
}
