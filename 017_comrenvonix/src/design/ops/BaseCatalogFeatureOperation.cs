namespace com.renvonix.design.ops
{
	using System;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.topology.server;
	
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;
	using com.renvonix.utils;
	using com.renvonix.design;
	using com.renvonix.design.server;
	using com.renvonix.design.SM;
	
	/// <summary> This class defines the base operation for a new catalog based
	/// part.  This base operation instantiates a UV box for an arbitrary
	/// distance and orients that box in space when it is first created.
	/// Subsequent operations will be done on the base to get the catalog
	/// desired shape to modify the part. </summary>
	[Serializable]
	public class BaseCatalogFeatureOperation:BooleanOperation, IBaseCatalogFeatureOperation
	{
		
		/// <summary>
		/// Stored as given and never reordered. Nothing checks that upper is actually greater than
		/// lower.
		/// </summary>
		private PointXYZ upperCorner;
		private PointXYZ lowerCorner;
		
		public BaseCatalogFeatureOperation(DesignWorkspace workspace, PointXYZ upper, PointXYZ lower):base(workspace, BooleanOperator.UNION_OPERATOR)
		{
			upperCorner = upper;
			lowerCorner = lower;
		}
		
		/// <summary>
		/// The base feature builds its own geometry, so it uses no sketch and returns an empty
		/// sequence.
		/// </summary>
		public override com.fenvovio.jgl.Sequence  getSketches()
		{
			com.fenvovio.jgl.Sequence sketches = new com.fenvovio.jgl.Array();
			
			return sketches;
		}
		
		public override com.fenvovio.jgl.Sequence  getTargetProxies()
		{
			com.fenvovio.jgl.Sequence proxies = base.getTargetProxies();
			
			return proxies;
		}
		
		public virtual PointXYZ getUpperCorner()
		{
			PointXYZ upper = upperCorner;
			
			return upper;
		}
		
		public virtual PointXYZ getLowerCorner()
		{
			PointXYZ lower = lowerCorner;
			
			return lower;
		}
		
		/// <summary> This method applies this feature to the given partstate.  This method will
		/// attempt to add the boolean to the part that is specified by the partState.
		/// The boolean that is added to the partState is dependent on the creation
		/// or modification state of this feature. </summary>
		/// <param name="partState">
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults")]
		/// <exception cref="TopologyException">  </exception>
		protected internal override void  applyBooleanToPart(DesignPartState state, TopologyTransaction transaction)
		{
			this.applyToolToPart(state, transaction, newToolBody(transaction));
		}
		
		/// <exception cref="TopologyException">  </exception>
		protected internal virtual SolidBody newToolBody(TopologyTransaction transaction)
		{
			SolidBody result;
			
			// Sheet metal parts get a tab built on the corner rectangle instead of a cube.
			if (((DesignPart) getDesign()).isSheetMetalPart())
			{
				// The tab outline lies in the world XY plane through the origin, with X as the U
				// direction. The corner z values are ignored.
				PlaneXYZ plane = new PlaneXYZ(new PointXYZ(0, 0, 0), new VectorXYZ(0, 0, 1), new VectorXYZ(1, 0, 0));
				com.fenvovio.jgl.Sequence list = new com.fenvovio.jgl.Array();
				// The four lines trace the rectangle corner to corner and close it. Example: upper
				// (2,1) and lower (0,0) give (2,1)→(0,1)→(0,0)→(2,0)→(2,1). The signatures "1" to
				// "4" label the edges.
				LineUV line1 = new LineUV(new PointUV(upperCorner.x, upperCorner.y), new PointUV(lowerCorner.x, upperCorner.y));
				line1.setSignature("1");
				list.add(line1);
				LineUV line2 = new LineUV(new PointUV(lowerCorner.x, upperCorner.y), new PointUV(lowerCorner.x, lowerCorner.y));
				line2.setSignature("2");
				list.add(line2);
				LineUV line3 = new LineUV(new PointUV(lowerCorner.x, lowerCorner.y), new PointUV(upperCorner.x, lowerCorner.y));
				line3.setSignature("3");
				list.add(line3);
				LineUV line4 = new LineUV(new PointUV(upperCorner.x, lowerCorner.y), new PointUV(upperCorner.x, upperCorner.y));
				line4.setSignature("4");
				list.add(line4);
				CompositeFigureUV cp = new CompositeFigureUV(list);
				com.renvonix.topology.server.SolidBody sBody;
				sBody = com.renvonix.topology.server.SolidBodyFactory.getSingleton().newPlanarBodyByFigures(transaction, plane, cp.getClosedFigures());
				// A null result means no planar face could be built. This is the case, for
				// example, when the corners share an x or y value, giving a degenerate rectangle.
				if (sBody == null)
				{
					throw new BaseCatalogFeatureException("Cannot Create Base Catalog Feature", false);
				}
				double solidThickness;
				solidThickness = ((DesignPart) getDesign()).getSheetMetalAnchor().getThickness().getDoubleValue();
				// The tab is thickened along -Z by the sheet-metal anchor thickness, so the
				// material lies below the XY plane.
				result = com.renvonix.topology.server.SolidBodyFactory.getSingleton().createTab(transaction, sBody, plane.normal.negate().scale(solidThickness), AngleUV.ZERO, null);
			}
			else
			{
				// Non-sheet-metal parts get a box spanning the two corners, so z is used here as
				// well.
				result = com.renvonix.topology.server.SolidBodyFactory.getSingleton().makeSolidCube(transaction, upperCorner, lowerCorner);
			}
			return result;
		}
		
		[Serializable]
		public class BaseCatalogFeatureException:com.renvonix.topology.TopologyException
		{
			
			/// <exception cref="TopologyException">  </exception>
			public BaseCatalogFeatureException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
			{
			}
			
			/// <exception cref="CloneNotSupportedException"> </exception>
			public override System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
		}
	}
}
