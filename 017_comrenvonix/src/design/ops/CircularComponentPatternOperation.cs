/*
 * Repeats a seed set of components in a circular pattern around an axis, optionally stacked in
 * layers along that axis with a twist per layer. Element counts come from the circularNumber and
 * layerNumber parameters, and any value of zero or less is treated as 1, both for the active
 * configuration and for each stored configuration. executeWithRecord refreshes the pattern
 * dimensions and repopulates the pattern holder. It then recomputes currentAxis from the axis
 * proxy's target and member transform, and transforms the elements. getTransform derives each
 * element's rotation and layer offset from that axis. isGeometryOutOfDate repeats the axis
 * computation to detect when the stored axis no longer matches.
 */
using System;
namespace com.renvonix.design.ops
{
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ICircularComponentPatternOperation;")]
	public class CircularComponentPatternOperation:ComponentPatternOperation, ICircularComponentPatternOperation
	{
		private com.renvonix.parametrics.server.AngleParameter angle;
		private com.renvonix.parametrics.server.IntegerParameter circularNumber;
		private com.renvonix.parametrics.server.IntegerParameter layerNumber;
		private com.renvonix.parametrics.server.DoubleParameter layerSpacing;
		private com.renvonix.parametrics.server.AngleParameter layerTwist;
		/// <summary>
		/// The axis in effect after the last executeWithRecord or setAxis, and null until then.
		/// getTransform reads it for every element except the first of the first layer.
		/// </summary>
		private com.renvonix.geometry.AxisXYZ currentAxis;
		/// <summary>
		/// Points at the object that supplies the axis. It is also appended to the list returned by
		/// getTargetProxies.
		/// </summary>
		private OperationTargetProxy axisProxy;
		private bool angleDirectionReversed;
		private bool layerDirectionReversed;
		
		/// <summary>
		/// Bare constructor that leaves every parameter and the axis proxy null and does not assign
		/// patternHolder.
		/// </summary>
		public CircularComponentPatternOperation(com.renvonix.design.server.DesignWorkspace workspace):base(workspace)
		{
			angle = null;
			circularNumber = null;
			layerNumber = null;
			layerSpacing = null;
			layerTwist = null;
			axisProxy = null;
			angleDirectionReversed = false;
			layerDirectionReversed = false;
		}
		
		
		/// <summary>
		/// Delegates with null pattern elements and null dimensions, so the dimensions are computed
		/// fresh and no saved elements are restored.
		/// </summary>
		public CircularComponentPatternOperation(com.renvonix.design.server.DesignWorkspace workspace, IPatternable patternSeed, OperationTargetProxy axisProxy, com.renvonix.parametrics.server.AngleParameter circularAngle, com.renvonix.parametrics.server.IntegerParameter circularNumber, com.renvonix.parametrics.server.IntegerParameter layerNumber, com.renvonix.parametrics.server.DoubleParameter layerSpacing, com.renvonix.parametrics.server.AngleParameter layerTwist, bool angleDirectionReversed, bool layerDirectionReversed):this(workspace, patternSeed, axisProxy, circularAngle, circularNumber, layerNumber, layerSpacing, layerTwist, angleDirectionReversed, layerDirectionReversed, null, null)
		{
		}
		
		
		/// <summary>
		/// circularAngle may be null, in which case getTransform splits 360 degrees evenly by
		/// circularNumber. The other four parameters are claimed with setOwner and must be
		/// non-null.
		/// </summary>
		public CircularComponentPatternOperation(com.renvonix.design.server.DesignWorkspace workspace, IPatternable patternSeed, OperationTargetProxy axisProxy, com.renvonix.parametrics.server.AngleParameter circularAngle, com.renvonix.parametrics.server.IntegerParameter circularNumber, com.renvonix.parametrics.server.IntegerParameter layerNumber, com.renvonix.parametrics.server.DoubleParameter layerSpacing, com.renvonix.parametrics.server.AngleParameter layerTwist, bool angleDirectionReversed, bool layerDirectionReversed, com.fenvovio.jgl.Sequence currentPatternElements, com.fenvovio.jgl.Sequence configIdDimValsPairs):base(workspace, patternSeed)
		{
			angle = null;
			this.circularNumber = null;
			this.layerNumber = null;
			this.layerSpacing = null;
			this.layerTwist = null;
			this.axisProxy = null;
			this.angleDirectionReversed = false;
			this.layerDirectionReversed = false;
			this.axisProxy = axisProxy;
			angle = circularAngle;
			this.circularNumber = circularNumber;
			this.layerNumber = layerNumber;
			this.layerSpacing = layerSpacing;
			this.layerTwist = layerTwist;
			currentAxis = null;
			this.angleDirectionReversed = angleDirectionReversed;
			this.layerDirectionReversed = layerDirectionReversed;
			if (angle != null)
			{
				angle.setOwner(this);
			}
			circularNumber.setOwner(this);
			layerNumber.setOwner(this);
			layerSpacing.setOwner(this);
			layerTwist.setOwner(this);
			
			// When no dimensions are supplied, they are read from every configuration before the
			// holder is built.
			if (configIdDimValsPairs == null)
			{
				configIdDimValsPairs = getPatternDimensionsForAllConfigs();
			}
			patternHolder = new ComponentPatternOperation.PatternHolder(this, this, ComponentPatternOperation.CIRCULARPATTERNTYPE, configIdDimValsPairs);
			// Saved elements, when given, are restored into the newly built holder.
			if (currentPatternElements != null)
			{
				patternHolder.initializeAfterSerialization(currentPatternElements);
			}
		}
		
		
		/// <summary>
		/// Example: circularNumber 6, layerNumber 0 (treated as 1) and a seed of 2 components give
		/// 6 * 1 * 2 = 12 elements. The method returns 0 when either count parameter is missing.
		/// </summary>
		public override int getNumberOfElements()
		{
			if (circularNumber == null || layerNumber == null)
				return 0;
			
			int cNum = circularNumber.getInteger().intValue();
			if (cNum <= 0)
				cNum = 1;
			
			int layerNum = layerNumber.getInteger().intValue();
			if (layerNum <= 0)
				layerNum = 1;
			
			return cNum * layerNum * getPatternSeedSize();
		}
		
		
		public virtual com.renvonix.parametrics.IAngleParameter getCircularAngle()
		{
			com.renvonix.parametrics.IAngleParameter result = angle;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IIntegerParameter getCircularNumber()
		{
			com.renvonix.parametrics.IIntegerParameter result = circularNumber;
			
			return result;
		}
		
		
		public virtual bool getAngleDirectionReversed()
		{
			bool result = angleDirectionReversed;
			
			return result;
		}
		
		
		public override com.fenvovio.jgl.Sequence getInclusionsForActiveConfig()
		{
			int cNum = circularNumber.getInteger().intValue();
			if (cNum <= 0)
				cNum = 1;
			
			int lNum = layerNumber.getInteger().intValue();
			if (lNum <= 0)
				lNum = 1;
			
			// The third pattern dimension is not used by this pattern and is fixed at 1.
			int dummyParam = 1;
			return getInclusions(cNum, lNum, dummyParam);
		}
		
		
		public override com.fenvovio.jgl.Sequence getInclusionsForConfiguration(java.lang.Integer configID)
		{
			com.fenvovio.jgl.Sequence seed = new com.fenvovio.jgl.Array();
			seed.add(circularNumber);
			seed.add(layerNumber);
			com.renvonix.design.server.Design design = (com.renvonix.design.server.Design) (getOwner().getOwnedDesign());
			com.renvonix.design.server.DesignConfigurationContext configContext = design.getConfigurationContext();
			// Values come back in seed order, so index 0 is the circular count and index 1 is the
			// layer count.
			com.fenvovio.jgl.Sequence issueValPair = configContext.getParameterValuesForConfiguration(seed, configID);
			int cNum = ((java.lang.Integer) issueValPair.at(0)).intValue();
			if (cNum <= 0)
				cNum = 1;
			int lNum = ((java.lang.Integer) issueValPair.at(1)).intValue();
			if (lNum <= 0)
				lNum = 1;
			int dummyParam = 1;
			return getInclusions(cNum, lNum, dummyParam);
		}
		
		
		public virtual com.renvonix.parametrics.IIntegerParameter getLayerNumber()
		{
			com.renvonix.parametrics.IIntegerParameter result = layerNumber;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IDoubleParameter getLayerSpacing()
		{
			com.renvonix.parametrics.IDoubleParameter result = layerSpacing;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IAngleParameter getLayerTwist()
		{
			return layerTwist;
		}
		
		
		public virtual bool getLayerDirectionReversed()
		{
			bool result = layerDirectionReversed;
			
			return result;
		}
		
		
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			com.fenvovio.jgl.Sequence result = base.getParameters();
			if (angle != null)
			{
				result.add(angle);
			}
			result.add(circularNumber);
			result.add(layerNumber);
			result.add(layerSpacing);
			result.add(layerTwist);
			return result;
		}
		
		
		public virtual com.renvonix.geometry.AxisXYZ getAxis()
		{
			com.renvonix.geometry.AxisXYZ result = currentAxis;
			
			return result;
		}
		
		
		public virtual IMember getAxisMember()
		{
			IMember result;
			if (axisProxy != null)
			{
				result = axisProxy.getMember(true);
			}
			else
			{
				result = null;
			}
			
			return result;
		}
		
		
		public virtual OperationTargetProxy getAxisProxy()
		{
			OperationTargetProxy result = axisProxy;
			
			return result;
		}
		
		
		public virtual System.Object getAxisTarget()
		{
			System.Object result;
			if (axisProxy != null)
			{
				result = axisProxy.findSimpleTarget(getOwner());
			}
			else
			{
				result = null;
			}
			
			return result;
		}
		
		
		public override com.fenvovio.jgl.Sequence getTargetProxies()
		{
			com.fenvovio.jgl.Sequence result = base.getTargetProxies();
			
			// The axis proxy is added after the base class's proxies whenever the base returns a
			// list.
			if (result != null)
			{
				result.add(axisProxy);
			}
			return result;
		}
		
		
		/// <summary>
		/// Rewrites each configuration's pair in place so that its second element holds the clamped
		/// counts. For example, values [0, 4] become [1, 4], matching the clamping in
		/// getNumberOfElements and the inclusion methods.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getPatternDimensionsForAllConfigs()
		{
			com.fenvovio.jgl.Sequence seed = new com.fenvovio.jgl.Array();
			seed.add(circularNumber);
			seed.add(layerNumber);
			com.renvonix.design.server.Design design = (com.renvonix.design.server.Design) (getOwner().getOwnedDesign());
			com.renvonix.design.server.DesignConfigurationContext configContext = design.getConfigurationContext();
			com.fenvovio.jgl.Sequence allConfigIssuesVals = configContext.getParameterValuesForAllConfigurations(seed);
			java.util.Enumeration allIssVals = allConfigIssuesVals.elements();
			
			while (allIssVals.hasMoreElements())
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) (allIssVals.nextElement());
				com.fenvovio.jgl.Sequence issVal = (com.fenvovio.jgl.Sequence) pair.second;
				com.fenvovio.jgl.Array validPair = new com.fenvovio.jgl.Array();
				java.util.Enumeration elems = issVal.elements();
				while (elems.hasMoreElements())
				{
					java.lang.Integer val = (java.lang.Integer) elems.nextElement();
					if (val.intValue() <= 0)
					{
						validPair.add(new java.lang.Integer(1));
					}
					else
					{
						validPair.add(val);
					}
				}
				
				pair.second = validPair;
			}
			
			return allConfigIssuesVals;
		}
		
		
		public  override com.renvonix.utils.Restorer executeWithRecord(com.renvonix.utils.Restorer previousRestorer)
		{
			com.fenvovio.jgl.Sequence dims = getPatternDimensionsForAllConfigs();
			
			// Dimensions are recomputed on every execution, so count changes in any configuration
			// reach the holder.
			com.renvonix.utils.Restorer thisRestorer = patternHolder.repopulate(dims, previousRestorer);
			
			// The axis is taken from the proxy's target when that target produces one. It is then
			// moved by the transform of the owning member, or left unchanged when there is no
			// member.
			System.Object axis = axisProxy.findSimpleTarget(getOwner());
			com.renvonix.geometry.AxisXYZ from = axis is com.renvonix.geometry.IRemoteAxisProducerXYZ ? ((com.renvonix.geometry.IRemoteAxisProducerXYZ) axis).getAxis() : null;
			com.renvonix.geometry.TransformXYZ toTransform = axisProxy.getMemberLocal(true) != null ? axisProxy.getMemberLocal(true).getTransform() : com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			
			// If the target yields no axis, the previous currentAxis is kept.
			if (from != null)
			{
				currentAxis = toTransform.transform(from);
			}
			// currentAxis is settled before transformElements runs, so any placement derived from
			// it during that call sees the new value.
			wasExecutedFlag = true;
			patternHolder.transformElements();
			
			return thisRestorer;
		}
		
		
		public virtual void  setAxis(com.renvonix.geometry.AxisXYZ newAxis)
		{
			currentAxis = newAxis;
		}
		
		
		public virtual void  setAxisProxy(OperationTargetProxy newAxisProxy)
		{
			axisProxy = newAxisProxy;
		}
		
		
		public virtual void  setLayerDirectionReversed(bool targetVal)
		{
			layerDirectionReversed = targetVal;
		}
		
		
		public virtual void  setAngleParamter(com.renvonix.parametrics.server.AngleParameter targetVal)
		{
			angle = targetVal;
		}
		
		
		public virtual void  setAngleDirectionReversed(bool targetVal)
		{
			angleDirectionReversed = targetVal;
		}
		
		
		public  override void  terminate()
		{
			base.terminate();
		}
		
		
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.geometry.TransformXYZ getTransform(int circleNum, int layerNum, int dummyParam)
		{
			double unitConvFactor = (getOwner().getDefaultUnitConversionFactor());
			
			// The first element of the first layer stays in place, and this check comes before any
			// use of currentAxis.
			if (circleNum == 0 && layerNum == 0)
			{
				return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			}
			
			com.renvonix.geometry.AngleUV ang = null;
			if (angle != null)
			{
				ang = angle.getAngle();
			}
			else
			{
				// Without an explicit angle, the full turn is split evenly: circularNumber 4 gives
				// 90 degrees per step. Values below 1 are treated as 1, giving a 360-degree step.
				double cNum = circularNumber.getDoubleValue();
				if (cNum < 1.0)
				{
					cNum = 1.0;
				}
				ang = com.renvonix.geometry.AngleUV.fromDegrees(360.0 / (cNum));
			}
			
			com.renvonix.geometry.AngleUV layerAng = layerTwist.getAngle();
			
			// Reversing the angle direction flips both the per-step angle and the per-layer twist.
			// Layer spacing is flipped separately, by layerDirectionReversed.
			if (angleDirectionReversed)
			{
				ang = ang.reverse();
				layerAng = layerAng.reverse();
			}
			
			// Example: a 90-degree step, a 10-degree twist, circleNum 2 and layerNum 1 give 2 * 90
			// + 1 * 10 = 190 degrees about currentAxis.
			com.renvonix.geometry.AngleUV totalRotation = com.renvonix.geometry.AngleUV.fromRadians(circleNum * ang.getRadians() + layerNum * layerAng.getRadians());
			
			com.renvonix.geometry.TransformXYZ layerTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			// Only elements in layers other than 0 are shifted, by spacing times layerNum along
			// the unit axis direction. For example, spacing 5 and layerNum 2 move the element 10
			// units.
			if (layerNum != 0)
			{
				double spacing = layerSpacing.getDoubleValue();
				if (layerDirectionReversed)
				{
					spacing =  - spacing;
				}
				com.renvonix.geometry.VectorXYZ offsetDir = currentAxis.direction.normalize();
				layerTransform = com.renvonix.geometry.TransformXYZ.newTranslation(offsetDir.scale(spacing * layerNum));
			}
			
			// The rotation about currentAxis and the layer translation are combined in this array
			// order.
			return com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(totalRotation, currentAxis), layerTransform});
		}
		
		
		
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override bool isGeometryOutOfDate()
		{
			System.Object from = axisProxy.findSimpleTarget(getOwner());
			com.renvonix.geometry.AxisXYZ fromAxis = from is com.renvonix.geometry.IRemoteAxisProducerXYZ ? ((com.renvonix.geometry.IRemoteAxisProducerXYZ) from).getAxis() : null;
			com.renvonix.geometry.TransformXYZ toTransform = axisProxy.getMemberLocal(true) != null ? axisProxy.getMemberLocal(true).getTransform() : com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			// Reports out of date only when both the freshly derived axis and currentAxis exist
			// and they differ. If either is missing, the result is false.
			return fromAxis != null && currentAxis != null && !currentAxis.Equals(toTransform.transform(fromAxis));
		}
	}
}
