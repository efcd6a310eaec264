/*
 * Lays out copies of a seed component along up to three directions (row, column and layer), each
 * direction having its own count, spacing and reverse flag. The count and spacing parameters are
 * owned by this operation. The direction proxies resolve to axes that executeWithRecord caches in
 * the current axis fields. The constructor seeds a PatternHolder with per-configuration grid
 * dimensions. executeWithRecord repopulates that holder, refreshes the cached axes and then
 * transforms the elements. getTransform turns a grid index into a translation using those cached
 * axes, and isGeometryOutOfDate compares them against freshly resolved ones.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.parametrics.server;
using com.renvonix.parametrics;
using com.renvonix.utils;
using java.lang;
using java.util;

using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.ops {

	/// <summary>
	/// Linear grid pattern operation, exposed through ILinearComponentPatternOperation, whose grid
	/// dimensions are row count by column count by layer count.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ILinearComponentPatternOperation;")]
	public class LinearComponentPatternOperation : ComponentPatternOperation, ILinearComponentPatternOperation	{
      /// <summary>
      /// Distance between neighbouring copies along the row axis, applied after the axis is
      /// normalized in getTransform.
      /// </summary>
      private DoubleParameter rowSpacing = null;
      private DoubleParameter columnSpacing = null;
      private DoubleParameter layerSpacing = null;
      /// <summary>
      /// Number of copies along the row direction, seed included; any value of zero or below is
      /// treated as 1 wherever it is read.
      /// </summary>
      private IntegerParameter rowCount = null;
      private IntegerParameter columnCount = null;
      private IntegerParameter layerCount = null;
      /// <summary>
      /// Cached world-space row axis, null until executeWithRecord resolves it or setRowDirection
      /// assigns it.
      /// </summary>
      private AxisXYZ currentRowAxis = null;
      private AxisXYZ currentColumnAxis = null;
      private AxisXYZ currentLayerAxis = null;

      /// <summary>
      /// Reference to whatever defines the row direction; it is resolved against the owning
      /// workspace when needed.
      /// </summary>
      private OperationTargetProxy rowDirectionProxy = null;
      private OperationTargetProxy columnDirectionProxy = null;
      private OperationTargetProxy layerDirectionProxy = null;

      /// <summary>
      /// When true, getTransform negates the normalized row axis, so copies go the opposite way.
      /// </summary>
      private bool rowDirectionReversed = false;
      private bool columnDirectionReversed = false;
      private bool layerDirectionReversed = false;

		/// <summary>
		/// Leaves every parameter and proxy null, so getNumberOfElements returns 0 until the fields
		/// are filled in by other means.
		/// </summary>
		public LinearComponentPatternOperation(DesignWorkspace workspace)
		:
		base(workspace)
		{
		}

		/// <summary>
		/// Passes null for both the element and dimension sequences, which the main constructor
		/// reads as a fresh construction rather than deserialization.
		/// </summary>
		public LinearComponentPatternOperation(DesignWorkspace workspace, IPatternable patternSeed, OperationTargetProxy rowDirectionProxy, OperationTargetProxy columnDirectionProxy, OperationTargetProxy layerDirectionProxy,
         IntegerParameter rowCount, IntegerParameter columnCount, IntegerParameter layerCount, DoubleParameter rowSpacing, DoubleParameter columnSpacing, DoubleParameter layerSpacing,
         bool rowReverse, bool columnReverse, bool layerReverse
      )
		:
		this(workspace, patternSeed, rowDirectionProxy, columnDirectionProxy, layerDirectionProxy, rowCount, columnCount, layerCount, rowSpacing, columnSpacing, layerSpacing, rowReverse, columnReverse, layerReverse, null, null)
		{
		}

		/// <summary>
		/// All six count and spacing parameters must be non-null, because setOwner is called on
		/// each of them. When configIdDimValsPairs is null, getOwner must also lead to a Design,
		/// because the dimensions are then computed from its configuration context.
		/// </summary>
		public LinearComponentPatternOperation(DesignWorkspace workspace, IPatternable patternSeed, OperationTargetProxy rowDirectionProxy, OperationTargetProxy columnDirectionProxy, OperationTargetProxy layerDirectionProxy,
         IntegerParameter rowCount, IntegerParameter columnCount, IntegerParameter layerCount, DoubleParameter rowSpacing, DoubleParameter columnSpacing, DoubleParameter layerSpacing,
         bool rowReverse, bool columnReverse, bool layerReverse, Sequence patternElements, Sequence configIdDimValsPairs
      )
		:
		base(workspace, patternSeed)
		{
         this.rowDirectionProxy = rowDirectionProxy;
         this.columnDirectionProxy = columnDirectionProxy;
         this.layerDirectionProxy = layerDirectionProxy;

         this.rowCount = rowCount;
         this.columnCount = columnCount;
         this.layerCount = layerCount;

         this.rowSpacing = rowSpacing;
         this.columnSpacing = columnSpacing;
         this.layerSpacing = layerSpacing;

         // Registers this operation as the owner of every count and spacing parameter, so each
         // belongs to this pattern.
         this.rowCount.setOwner(this);
         this.columnCount.setOwner(this);
         this.layerCount.setOwner(this);

         this.rowSpacing.setOwner(this);
         this.columnSpacing.setOwner(this);
         this.layerSpacing.setOwner(this);

         currentRowAxis = null;
         currentColumnAxis = null;
         currentLayerAxis = null;

         rowDirectionReversed = rowReverse;
         columnDirectionReversed = columnReverse;
         layerDirectionReversed = layerReverse;

         if (configIdDimValsPairs == null)
         {
            // If our pair sequence is null, it means we were constructed in the normal way, not through deserialization
            configIdDimValsPairs = getPatternDimensionsForAllConfigs();
         }

         // Created only after the dimension pairs are known, since the holder takes them together
         // with the linear pattern type.
         patternHolder = new PatternHolder(this, this, LINEARPATTERNTYPE, configIdDimValsPairs);

         if (patternElements != null)
         {
            // If this is not null, then we have just been deserialized
            patternHolder.initializeAfterSerialization(patternElements);
         }

      }

      /// <summary>
      /// Counts the copies produced beyond the seed. Each count is clamped to at least 1, the
      /// seed's own slot is subtracted and the result is multiplied by the seed size. Example: 3
      /// rows, 2 columns, 1 layer and a two-component seed give (3*2*1 - 1) * 2 = 10.
      /// </summary>
      public override int getNumberOfElements()
      {
         // Any missing count parameter, as after the workspace-only constructor, gives zero
         // elements.
         if ((rowCount != null) && (columnCount != null) && (layerCount != null))
         {
            int rowNum = rowCount.getInteger().intValue();
            if (rowNum <= 0) { rowNum = 1; }
            int columnNum = columnCount.getInteger().intValue();
            if (columnNum <= 0) { columnNum = 1; }
            int layerNum = layerCount.getInteger().intValue();
            if (layerNum <= 0) { layerNum = 1; }

            return (((rowNum * columnNum * layerNum) - 1) * getPatternSeedSize());
         }
         else
         {
            return 0;
         }

       }   

      /// <summary>
      /// Getters from here on return the stored fields unchanged, typed as their interfaces.
      /// </summary>
      public virtual IIntegerParameter getColumnCount()
		{
         IIntegerParameter dummy = columnCount;
	      return dummy;
      }

      public virtual IDoubleParameter getColumnSpacing()
		{
         IDoubleParameter dummy = columnSpacing;
	      return dummy;
      }

      public virtual AxisXYZ getColumnDirection()
		{
         AxisXYZ val = currentColumnAxis;
	      return val;
      }

      public virtual IMember getColumnDirectionMember()
		{
         // Yields null when no column direction proxy is set, instead of failing.
         IMember val = (columnDirectionProxy != null) ? columnDirectionProxy.getMember(true) : null;
	      return val;
      }

      public virtual OperationTargetProxy getColumnDirectionProxy()
		{
         OperationTargetProxy val = columnDirectionProxy;
	      return val;
      }

      public virtual object getColumnDirectionTarget()
		{
         // Resolves the proxy against the owning workspace each time it is called; nothing is
         // cached.
         object val = (columnDirectionProxy != null) ? columnDirectionProxy.findSimpleTarget(getOwner()) : null;
	      return val;
      }

      public virtual bool getColumnDirectionReversed()
		{
         bool val = columnDirectionReversed;
	      return val;
      }

		/**
       * This fn for when we don't have configID info
		 */
		public override Sequence getInclusionsForActiveConfig()
		{
         // Uses the parameters' current values, so all three count parameters must be set. The
         // same clamp to at least 1 keeps the grid from collapsing to zero copies.
         int rowNum = rowCount.getInteger().intValue();
         if (rowNum <= 0) { rowNum = 1; }
         int columnNum = columnCount.getInteger().intValue();
         if (columnNum <= 0) { columnNum = 1; }
         int layerNum = layerCount.getInteger().intValue();
         if (layerNum <= 0) { layerNum = 1; }

         Sequence val = getInclusions(rowNum, columnNum, layerNum);
	
	      return val;
      }    
		         
		public override Sequence getInclusionsForConfiguration(Integer configID)
		{
         // The order row, column, layer must match the indices read back from dimVals below.
         Sequence dims = new Array();
         dims.add(rowCount);
         dims.add(columnCount);
         dims.add(layerCount);

         Design design = (Design)getOwner().getOwnedDesign();
         DesignConfigurationContext configContext = design.getConfigurationContext();
         // Asks the configuration context for the values the three counts take in the given
         // configuration, which may differ from their active values.
         Sequence dimVals = configContext.getParameterValuesForConfiguration(dims, configID);

	      // A count of zero or less for this configuration is raised to 1, matching
	      // getInclusionsForActiveConfig.
	      int rowNum = ((Integer)dimVals.at(0)).intValue();
         if (rowNum <= 0) { rowNum = 1; }
         int columnNum = ((Integer)dimVals.at(1)).intValue();
         if (columnNum <= 0) { columnNum = 1; }
         int layerNum = ((Integer)dimVals.at(2)).intValue();
         if (layerNum <= 0) { layerNum = 1; }

         return getInclusions(rowNum, columnNum, layerNum);
		}

      public virtual IIntegerParameter getLayerCount()
		{
         IIntegerParameter val = layerCount;
	      return val;
      }

      public virtual AxisXYZ getLayerDirection()
		{
         AxisXYZ val = currentLayerAxis;
	      return val;
      }
	 
      public virtual IMember getLayerDirectionMember()
		{
         IMember val = (layerDirectionProxy != null) ? layerDirectionProxy.getMember(true) : null;
	      return val;
      }

      public virtual OperationTargetProxy getLayerDirectionProxy()
		{
         OperationTargetProxy val = layerDirectionProxy;
	      return val;
      }

      public virtual object getLayerDirectionTarget()
		{
         object val = (layerDirectionProxy != null) ? layerDirectionProxy.findSimpleTarget(getOwner()) : null;
	      return val;
      }

      public virtual bool getLayerDirectionReversed()
		{
         bool val = layerDirectionReversed;
	      return val;
      }

      public virtual IDoubleParameter getLayerSpacing()
		{
         IDoubleParameter dummy = layerSpacing;
	      return dummy;
		}

      /*
       * Returns the parameters involved in the design
       *
       * Overrides ComponentPatternOperation to include dims
       *
       */
      public override Sequence getParameters()
      {
         // Appends the three counts and then the three spacings after whatever the base operation
         // reports, so they are included with its parameters.
         Sequence paramSeq = base.getParameters();
         paramSeq.add(rowCount);
         paramSeq.add(columnCount);
         paramSeq.add(layerCount);
         paramSeq.add(rowSpacing);
         paramSeq.add(columnSpacing);
         paramSeq.add(layerSpacing);

         return paramSeq;
      }

      public virtual IIntegerParameter getRowCount()
		{
         IIntegerParameter dummy = rowCount;
	      return dummy;
      }

		public virtual IDoubleParameter getRowSpacing()
		{
         IDoubleParameter dummy = rowSpacing;
	      return dummy;
		}

      public virtual AxisXYZ getRowDirection()
		{
	      return currentRowAxis;
      }

      public virtual IMember getRowDirectionMember()
		{
         IMember dummy = (rowDirectionProxy != null) ? rowDirectionProxy.getMember(true) : null;
	      return dummy;
      }

      public virtual OperationTargetProxy getRowDirectionProxy()
		{
         OperationTargetProxy val = rowDirectionProxy;
	      return val;
      }

      public virtual object getRowDirectionTarget()
		{
         object val = (rowDirectionProxy != null) ? rowDirectionProxy.findSimpleTarget(getOwner()) : null;
	      return val;
		}

		public virtual bool getRowDirectionReversed()
		{
         bool val = rowDirectionReversed;
	      return val;
      }

      /*
       * This is to be called once only during deserialization. Each of the operation targets refers to some set of
       * proxies that are needed to maintain the references.
       */
      public override Sequence getTargetProxies()
      {
         // The three direction proxies are appended only when the base returns a sequence; a null
         // from the base is passed through unchanged.
         Sequence dummy = base.getTargetProxies();
         if (dummy != null)
         {
            dummy.add(rowDirectionProxy);
            dummy.add(columnDirectionProxy);
            dummy.add(layerDirectionProxy);
         }
         return dummy;
      }

      public override Sequence getPatternDimensionsForAllConfigs()
      {
         // The three count parameters, in row, column, layer order, are the only values that vary
         // per configuration here.
         Sequence dims = new Array();
         dims.add(rowCount);
         dims.add(columnCount);
         dims.add(layerCount);

         Design design = (Design)getOwner().getOwnedDesign();
         DesignConfigurationContext configContext = design.getConfigurationContext();
         // Each element is a Pair whose second item holds the count values for one configuration,
         // in the same row, column, layer order.
         Sequence pairs = configContext.getParameterValuesForAllConfigurations(dims);

         // In the pattern holder minimum value for a dimension is 1, so if the value
         // from the count parameter is <= 0 we need to make it 1
         Enumeration e = pairs.elements();
         while (e.hasMoreElements())
         {
            Pair cp = (Pair)e.nextElement();
            Sequence vals = (Sequence)cp.second;
            Array newVals = new Array();
            Enumeration nve = vals.elements();
            while (nve.hasMoreElements())
            {
               Integer i = (Integer)nve.nextElement();
               if (i.intValue() <= 0)
               {
                  newVals.add(new Integer(1));
               }
               else
               {
                  newVals.add(i);
               }
            }
            // The Pair is changed in place, swapping in the clamped copy. Example: values [0, 3,
            // -2] become [1, 3, 1].
            cp.second = newVals;
         }

         return pairs;
      }

      public override Restorer executeWithRecord(Restorer previousRestorer)
      {
         // Recomputed on every execution so that count changes in any configuration reach the
         // holder.
         Sequence dims = getPatternDimensionsForAllConfigs();
         // The restorer returned here is passed back to the caller, allowing the repopulation to
         // be undone.
         Restorer restorer = patternHolder.repopulate(dims, previousRestorer);

         DesignWorkspace design = (DesignWorkspace)getOwner();
         // A direction yields an axis only when its target produces axes; otherwise it stays null.
         // All three proxies are dereferenced here, so they must be set before execution.
         AxisXYZ rowAxis = (rowDirectionProxy.findSimpleTarget(design) is IRemoteAxisProducerXYZ) ? ((IRemoteAxisProducerXYZ)rowDirectionProxy.findSimpleTarget(design)).getAxis() : null;
         AxisXYZ columnAxis = (columnDirectionProxy.findSimpleTarget(design) is IRemoteAxisProducerXYZ) ? ((IRemoteAxisProducerXYZ)columnDirectionProxy.findSimpleTarget(design)).getAxis() : null;
         AxisXYZ layerAxis = (layerDirectionProxy.findSimpleTarget(design) is IRemoteAxisProducerXYZ) ? ((IRemoteAxisProducerXYZ)layerDirectionProxy.findSimpleTarget(design)).getAxis() : null;

         // The member's transform carries the axis from the member's local space into the
         // workspace; with no member the identity transform leaves it unchanged.
         TransformXYZ rowTransform = (rowDirectionProxy.getMemberLocal(true) != null) ? rowDirectionProxy.getMemberLocal(true).getTransform() : TransformXYZ.IDENTITY_TRANSFORM;
         TransformXYZ columnTransform = (columnDirectionProxy.getMemberLocal(true) != null) ? columnDirectionProxy.getMemberLocal(true).getTransform() : TransformXYZ.IDENTITY_TRANSFORM;
         TransformXYZ layerTransform = (layerDirectionProxy.getMemberLocal(true) != null) ? layerDirectionProxy.getMemberLocal(true).getTransform() : TransformXYZ.IDENTITY_TRANSFORM;

         // The cached axis is replaced only when the target resolved. An unresolvable target keeps
         // the previous axis or the one assigned through setRowDirection.
         if (rowAxis != null)
         {
            currentRowAxis = rowTransform.transform(rowAxis);
         }
         if (columnAxis != null)
         {
            currentColumnAxis = columnTransform.transform(columnAxis);
         }
         if (layerAxis != null)
         {
            currentLayerAxis = layerTransform.transform(layerAxis);
         }

	      // Runs after the cached axes are refreshed, so the elements are transformed against the
	      // current directions.
	      patternHolder.transformElements();
         wasExecutedFlag = true;
         return restorer;
      }

      /// <summary>
      /// Overrides the cached axis directly; the next executeWithRecord replaces it whenever the
      /// row target resolves to an axis.
      /// </summary>
      public virtual void setRowDirection(AxisXYZ rowAxis)
		{
         currentRowAxis = rowAxis;
	   }

      public virtual void setRowDirectionProxy(OperationTargetProxy newRowDirectionProxy)
		{
         rowDirectionProxy = newRowDirectionProxy;
	   }

		public virtual void setRowDirectionReversed(bool targetVal)
		{
         rowDirectionReversed = targetVal;
	   }

      public virtual void setColumnDirection(AxisXYZ columnAxis)
		{
         currentColumnAxis = columnAxis;
		}

      public virtual void setColumnDirectionProxy(OperationTargetProxy newColumnDirectionProxy)
		{
         columnDirectionProxy = newColumnDirectionProxy;
		}

		public virtual void setColumnDirectionReversed(bool targetVal)
		{
         columnDirectionReversed = targetVal;
	   }

      public virtual void setLayerDirection(AxisXYZ layerAxis)
		{
         currentLayerAxis = layerAxis;
		}

      public virtual void setLayerDirectionProxy(OperationTargetProxy newLayerDirectionProxy)
		{
         layerDirectionProxy = newLayerDirectionProxy;
		}

		public virtual void setLayerDirectionReversed(bool targetVal)
		{
         layerDirectionReversed = targetVal;
	   }

      /// <summary>
      /// Adds nothing to the base termination.
      /// </summary>
      public override void terminate()
      {
         base.terminate();
      }

      /// <summary>
      /// Maps grid indices to the offset of one copy: each index is multiplied by its spacing and
      /// by its normalized, optionally negated axis, and the three vectors are summed.
      /// </summary>
      [com.ms.vjsharp.cor.JavaFlags(0x4)]
      public override TransformXYZ getTransform(int rowNum, int columnNum, int layerNum)
      {
         double convFactor = getOwner().getDefaultUnitConversionFactor();


         VectorXYZ rowAxis, columnAxis, layerAxis;
         // Index (0,0,0) is the seed's own position, so it stays untouched.
         if ((rowNum == 0) && (columnNum == 0) && (layerNum == 0))
         {
            return TransformXYZ.IDENTITY_TRANSFORM;
         }

         // Standard operating procedure for normalizing the axis member is to check that both the axis and its
         // direction are not null. A direction can only be null if the axis itself is null, but that is not true
         // for the user specified axis so other checks are performed.
			rowAxis = (currentRowAxis != null) && (currentRowAxis.direction != null) ? currentRowAxis.direction.normalize() : new VectorXYZ(0.0, 0.0, 0.0);
			columnAxis = (currentColumnAxis != null) && (currentColumnAxis.direction != null) ? currentColumnAxis.direction.normalize() : new VectorXYZ(0.0, 0.0, 0.0);
			layerAxis = (currentLayerAxis != null) && (currentLayerAxis.direction != null) ? currentLayerAxis.direction.normalize() : new VectorXYZ(0.0, 0.0, 0.0);

         // Reversal happens after normalization, so it flips direction without changing distance.
         if (rowDirectionReversed)
         {
            rowAxis = rowAxis.negate();
         }
	      if (columnDirectionReversed)
	      {
	         columnAxis = columnAxis.negate();
	      }
	      if (layerDirectionReversed)
	      {
            layerAxis = layerAxis.negate();
  	      }
         // Example: row axis direction (2,0,0), not reversed, spacing 5, row index 3, with the
         // other indices 0, normalizes to (1,0,0) and gives a translation of (15,0,0).
         VectorXYZ translation = rowAxis.scale(rowNum * rowSpacing.getDoubleValue()).add(
                                 columnAxis.scale(columnNum * columnSpacing.getDoubleValue()).add(
                                 layerAxis.scale(layerNum * layerSpacing.getDoubleValue())));

         return TransformXYZ.newTranslation(translation);
      }

      /// <summary>
      /// Resolves each direction exactly as executeWithRecord does and reports true if any cached
      /// axis no longer matches.
      /// </summary>
      [com.ms.vjsharp.cor.JavaFlags(0x4)]
      public override bool isGeometryOutOfDate()
      {
         DesignWorkspace work = (DesignWorkspace)getOwner();

			AxisXYZ row = (this.rowDirectionProxy.findSimpleTarget(work) is IRemoteAxisProducerXYZ) ? ((IRemoteAxisProducerXYZ)this.rowDirectionProxy.findSimpleTarget(work)).getAxis() : null;
			AxisXYZ column = (this.columnDirectionProxy.findSimpleTarget(work) is IRemoteAxisProducerXYZ) ? ((IRemoteAxisProducerXYZ)this.columnDirectionProxy.findSimpleTarget(work)).getAxis() : null;
			AxisXYZ layer = (this.layerDirectionProxy.findSimpleTarget(work) is IRemoteAxisProducerXYZ) ? ((IRemoteAxisProducerXYZ)this.layerDirectionProxy.findSimpleTarget(work)).getAxis() : null;

         TransformXYZ rowTransform    = (this.rowDirectionProxy.getMemberLocal(true) != null)    ? this.rowDirectionProxy.getMemberLocal(true).getTransform() : TransformXYZ.IDENTITY_TRANSFORM;
	      TransformXYZ columnTransform = (this.columnDirectionProxy.getMemberLocal(true) != null) ? this.columnDirectionProxy.getMemberLocal(true).getTransform() : TransformXYZ.IDENTITY_TRANSFORM;
	      TransformXYZ layerTransform  = (this.layerDirectionProxy.getMemberLocal(true) != null)  ? this.layerDirectionProxy.getMemberLocal(true).getTransform() : TransformXYZ.IDENTITY_TRANSFORM;

         bool rowDiffers    = false;
	      bool columnDiffers = false;
	      bool layerDiffers  = false;

         // A direction counts as changed only when both the fresh and the cached axis exist, so an
         // unresolved target or a never-set cache reports no change.
         if ((row != null) && (currentRowAxis != null) && (!currentRowAxis.Equals(rowTransform.transform(row))))
         {
            rowDiffers = true;
         }
         if ((column != null) && (currentColumnAxis != null) && (!currentColumnAxis.Equals(columnTransform.transform(column))))
         {
            columnDiffers = true;
         }
         if ((layer != null) && (currentLayerAxis != null) && (!currentLayerAxis.Equals(layerTransform.transform(layer))))
         {
            layerDiffers = true;
         }
         // Only the axes are compared; changes to counts, spacings or reverse flags are not
         // detected here.
         return ((rowDiffers != false) || (columnDiffers != false) || (layerDiffers != false));
      }

	}
}
