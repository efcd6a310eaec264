/*
 * Places a 2D FigureUV into 3D space on a base plane. Mesh queries, emptiness and reversal are
 * forwarded to the UV figure unchanged. Start, end and centroid are mapped from UV to XYZ through
 * the base plane. Transforms and mirroring act only on the plane, not on the UV figure, and a null
 * transform is treated as the identity. Splitting into open or closed pieces wraps each UV piece
 * with the current base plane.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
namespace com.renvonix.geometry
{
	
	public class PlanarPathXYZ : PathXYZ
	{
		private FigureUV figure;
		
		private PlaneXYZ basePlane;
		
		public PlanarPathXYZ(FigureUV figure, PlaneXYZ basePlane)
		{
			this.figure = figure;
			this.basePlane = basePlane;
		}
		
		public override void generateMeshData()
		{
			// The vertex, normal and face data below are returned straight from the UV figure
			// after it builds them here.
			figure.generateMeshData();
		}
		
		public override bool isFigureEmpty()
		{
			return figure.isFigureEmpty();
		}
		
		public override IntArray getFaceData()
		{
			return figure.getFaceData();
		}
		
		public override int getFaceDataSize()
		{
			return figure.getFaceDataSize();
		}
		
		public override int getNormalCount()
		{
			return figure.getNormalCount();
		}
		
		public override FloatArray getNormalData()
		{
			return figure.getNormalData();
		}
		
		public override int getVertexCount()
		{
			return figure.getVertexCount();
		}
		
		public override FloatArray getVertexData()
		{
			return figure.getVertexData();
		}

		public override FigureXYZ mirror(PlaneXYZ plane)
		{
			// The mirrored path shares the same FigureUV instance; only the plane is mirrored.
			return new PlanarPathXYZ(figure, basePlane.mirror(plane));
		}

		public override FigureXYZ copyTransform(TransformXYZ transform)
		{
			if (transform == null)
			{
				transform = TransformXYZ.IDENTITY_TRANSFORM;
			}
			
			PlaneXYZ newBase = transform.transform(basePlane);
			return new PlanarPathXYZ(figure, newBase);
		}
		
		public override FigureXYZ copy()
		{
			// Unlike mirror and copyTransform, this copies the UV figure while reusing the base
			// plane reference.
			return new PlanarPathXYZ(figure.copy(), basePlane);
		}
		
		public override void  applyTransform(TransformXYZ transform)
		{
			if (transform == null)
			{
				transform = TransformXYZ.IDENTITY_TRANSFORM;
			}
			
			basePlane = transform.transform(basePlane);
		}

		public override PointXYZ getCentroid()
		{
			PointXYZ centroidXYZ = null;
			PointUV centroidUV = figure.getCentroid();
			
			// A null UV centroid gives a null result rather than a mapped point.
			if (centroidUV != null)
			{
				centroidXYZ = getBasePlane().mapUVtoXYZ(centroidUV);
			}
			
			return centroidXYZ;
		}
		
		public override PointXYZ getEnd()
		{
			PointXYZ endXYZ = null;
			PointUV endUV = figure.getEnd();
			
			if (endUV != null)
			{
				endXYZ = getBasePlane().mapUVtoXYZ(endUV);
			}
			
			return endXYZ;
		}
		
		public override PointXYZ getStart()
		{
			PointXYZ startXYZ = null;
			PointUV startUV = figure.getStart();
			
			if (startUV != null)
			{
				startXYZ = getBasePlane().mapUVtoXYZ(startUV);
			}
			
			return startXYZ;
		}
		
		public virtual FigureUV getFigure()
		{
			return figure;
		}
		
		public virtual PlaneXYZ getBasePlane()
		{
			return basePlane;
		}
		
		public virtual VectorXYZ getNormal()
		{
			return getBasePlane().normal;
		}
		
		public virtual void  setBasePlane(PlaneXYZ basePlane)
		{
			this.basePlane = basePlane;
		}
		
		public virtual void  setNormal(VectorXYZ normal)
		{
			setBasePlane(new PlaneXYZ(getBasePlane().origin, normal));
		}
		
		
		public override Sequence getOpenFigures()
		{
			Sequence openFigs = new com.fenvovio.jgl.Array();
			Sequence someUVFigs = figure.getOpenFigures();
			ForwardIterator buFigs = someUVFigs.start();
			
            while (!buFigs.atEnd())
            {
                // nextElement returns the current piece and advances the iterator, which lets the
                // loop end; each piece is wrapped with this path's base plane.
                PlanarPathXYZ xyzPath = new PlanarPathXYZ((FigureUV) buFigs.nextElement(), getBasePlane());
                openFigs.add(xyzPath);
            }
			
			return openFigs;
		}
		
		public override Sequence getClosedFigures()
		{
			Sequence closedFigs = new com.fenvovio.jgl.Array();
			
			Sequence someUVFigs = figure.getClosedFigures();
			ForwardIterator buFigs = someUVFigs.start();

            while (!buFigs.atEnd())
            {
                PlanarPathXYZ xyzPath = new PlanarPathXYZ((FigureUV) buFigs.nextElement(), getBasePlane());
                closedFigs.add(xyzPath);
            } 

			return closedFigs;
		}
		
		public override void reverse()
		{
			// A path produced by mirror or copyTransform holds the same FigureUV, so it sees this
			// reversal too.
			figure.reverse();
		}
}
}
