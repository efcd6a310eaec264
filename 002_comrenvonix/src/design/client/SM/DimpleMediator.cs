/*
 * Holds the inputs of a sheet metal dimple built from a sketch: five parameters (depth, draft
 * angle, die, punch and profile radius) and four flags. onActivate fills them, either from the
 * dimple operation being edited or from defaults derived from the sheet metal anchor's thickness
 * and minimum bend radius. The setters route parameter edits through modifyParameterValue and flag
 * edits through noteChanges. canCommit checks the sketch plane and each value that the current
 * flags make relevant, and newOperation passes the whole set to the sheet metal operation factory,
 * so onActivate has to run before the parameter fields are read.
 */
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;

using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.SM;
namespace com.renvonix.design.client.SM
{
	public class DimpleMediator: SketchOperationMediator
	{
		public static readonly com.renvonix.utils.InterestArea SET_DIMPLE_DEPTH = new com.renvonix.utils.InterestArea("SET_DIMPLE_DEPTH");
		private com.renvonix.parametrics.IDoubleParameter depthParameter;
		private com.renvonix.parametrics.IAngleParameter draftAngleParameter;
		private com.renvonix.parametrics.IDoubleParameter dieRadiusParameter;
		private com.renvonix.parametrics.IDoubleParameter punchRadiusParameter;
		private com.renvonix.parametrics.IDoubleParameter profileRadiusParameter;
		/// <summary>
		/// Unlike the parameter fields, these flags change by direct assignment, so their setters
		/// call noteChanges themselves.
		/// </summary>
		private bool isMaterialCutOut;
		private bool includeRounding;
		private bool roundProfileCorners;
		private bool alignmentInside;

		/// <summary>
		/// Binds this mediator to the IDimpleOperation type through the base constructor.
		/// </summary>
		public DimpleMediator(com.renvonix.design.client.DesignContext context): base(context, java.lang.Class.FromType(typeof(IDimpleOperation)))
		{
		}

		/// <summary>
		/// Returns false at the first failed check: no sketch, an unsuitable plane, or a required
		/// parameter that is missing, invalid or out of range. Only after all of these pass does it
		/// consult the base check and require a positive depth.
		/// </summary>
		public override bool canCommit()
		{
			IDesignSketch sketch = base.getSketch();
			bool result;
			if (sketch == null)
			{
				result = false;
			}
			else
			{
				com.renvonix.geometry.IRemotePlaneProducerXYZ planeProducerXYZ = sketch.getPlaneProducer();
				bool isFace = true;
				// The plane passes as a layer face not on a bend, as a catalog feature plane lying
				// on a local face, or as any other producer when the workspace subType is 16 or 8.
				if (!(planeProducerXYZ is com.renvonix.topology.IFace))
				{
					isFace = false;
					if (planeProducerXYZ is com.renvonix.design.ICatalogFeaturePlaneProducer)
					{
						com.renvonix.design.ICatalogFeaturePlaneProducer catalogFeaturePlaneProducer = (com.renvonix.design.ICatalogFeaturePlaneProducer)planeProducerXYZ;
						if (!catalogFeaturePlaneProducer.isOnLocalFace())
						{
							result = false;
							return result;
						}
					}
					else
					{
						object property = base.getSession().getWorkspace().getProperty("subType");
						if (((java.lang.Integer)property).intValue() != 16 && ((java.lang.Integer)property).intValue() != 8)
						{
							result = false;
							return result;
						}
					}
				}
				if (isFace)
				{
					com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)planeProducerXYZ;
					if (!face.isLayerFace())
					{
						result = false;
						return result;
					}
					if (face.isOnBend())
					{
						result = false;
						return result;
					}
				}
				if (this.depthParameter == null || !this.depthParameter.isValid())
				{
					result = false;
				}
				else
				{
					// A draft angle of exactly zero passes; only negative angles are rejected.
					if (this.draftAngleParameter == null || !this.draftAngleParameter.isValid() || this.draftAngleParameter.getAngle().isLessThan(com.renvonix.geometry.AngleUV.ZERO))
					{
						result = false;
					}
					else
					{
						// Die radius is required whenever rounding is on, but punch radius only
						// when material is not cut out. For example, rounding on with cut out set
						// and a punch radius of 0 still passes this block.
						if (this.includeRounding)
						{
							if (this.dieRadiusParameter == null || !this.dieRadiusParameter.isValid() || this.dieRadiusParameter.getDoubleValue() <= 0.0)
							{
								result = false;
								return result;
							}
							if (!this.isMaterialCutOut)
							{
								if (this.punchRadiusParameter == null || !this.punchRadiusParameter.isValid() || this.punchRadiusParameter.getDoubleValue() <= 0.0)
								{
									result = false;
									return result;
								}
							}
						}
						// Profile radius matters only when profile corners are rounded; otherwise
						// its value is ignored.
						if (this.roundProfileCorners)
						{
							if (this.profileRadiusParameter == null || !this.profileRadiusParameter.isValid() || this.profileRadiusParameter.getDoubleValue() <= 0.0)
							{
								result = false;
								return result;
							}
						}
						// Depth validity was checked earlier, but its sign is checked only here: a
						// valid depth of 0.0 still fails.
						bool cannotCommit = !base.canCommit() || !(this.depthParameter.getDoubleValue() > 0.0);
						result = !cannotCommit;
					}
				}
			}
			return result;
		}

		public virtual bool getAlignmentInside()
		{
			return this.alignmentInside;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getDieRadius()
		{
			return this.dieRadiusParameter;
		}

		public virtual com.renvonix.parametrics.IAngleParameter getDraftAngle()
		{
			return this.draftAngleParameter;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getDepth()
		{
			return this.depthParameter;
		}

		public virtual bool getIncludeRounding()
		{
			return this.includeRounding;
		}

		public virtual bool getMaterialCutOut()
		{
			return this.isMaterialCutOut;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getProfileRadius()
		{
			return this.profileRadiusParameter;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getPunchRadius()
		{
			return this.punchRadiusParameter;
		}

		public virtual bool getRoundProfileCorners()
		{
			return this.roundProfileCorners;
		}

		public virtual void setAlignmentInside(bool alignmentInside)
		{
			this.alignmentInside = alignmentInside;
			base.noteChanges();
		}

		/// <summary>
		/// Parameter setters hand the raw value to modifyParameterValue on the parameter object
		/// that onActivate assigned.
		/// </summary>
		public virtual void setDieRadius(object value)
		{
			base.modifyParameterValue(this.dieRadiusParameter, value);
		}

		public virtual void setDraftAngle(object value)
		{
			base.modifyParameterValue(this.draftAngleParameter, value);
		}

		/// <summary>
		/// Overrides the base depth setter so depth edits go to this mediator's own depth
		/// parameter.
		/// </summary>
		public override void setDepth(object value)
		{
			base.modifyParameterValue(this.depthParameter, value);
		}

		public virtual void setIncludeRounding(bool includeRounding)
		{
			this.includeRounding = includeRounding;
			base.noteChanges();
		}

		public virtual void setMaterialCutOut(bool isMaterialCutOut)
		{
			this.isMaterialCutOut = isMaterialCutOut;
			base.noteChanges();
		}

		public virtual void setProfileRadius(object value)
		{
			base.modifyParameterValue(this.profileRadiusParameter, value);
		}

		public virtual void setPunchRadius(object value)
		{
			base.modifyParameterValue(this.punchRadiusParameter, value);
		}

		public virtual void setRoundProfileCorners(bool roundProfileCorners)
		{
			this.roundProfileCorners = roundProfileCorners;
			base.noteChanges();
		}

		public override void onActivate()
		{
			base.onActivate();
			// The anchor supplies the thickness and bend radius names used by the defaults for a
			// new dimple.
			com.renvonix.design.ISheetMetalAnchor anchor = ((com.renvonix.design.IDesignSession)getContext().getEngineeringSession()).getSheetMetalAnchor();
			com.renvonix.design.SM.IDimpleOperation dimpleOperation = (com.renvonix.design.SM.IDimpleOperation)getCurrentOperation();
			// When editing, the mediator takes the operation's own parameter objects and flag
			// values, so later edits act on those parameters.
			if (dimpleOperation != null)
			{
				this.depthParameter = dimpleOperation.getDepth();
				this.draftAngleParameter = dimpleOperation.getDraftAngle();
				this.dieRadiusParameter = dimpleOperation.getDieRadius();
				this.punchRadiusParameter = dimpleOperation.getPunchRadius();
				this.profileRadiusParameter = dimpleOperation.getProfileRadius();
				this.alignmentInside = dimpleOperation.getSketchAlignmentInside();
				this.isMaterialCutOut = dimpleOperation.getMaterialCutOut();
				this.includeRounding = dimpleOperation.getIncludeRounding();
				this.roundProfileCorners = dimpleOperation.getRoundProfileCorners();
			}
			else
			{
				// For a new dimple the parameters are created inside a recording and observing
				// span; the finally block closes it even if a modify call throws.
				base.getSession().startRecordingAndObserving();
				try
				{
					this.depthParameter = base.newDoubleParameter(0.0);
					// Defaults are expressions over the anchor's parameter names. If the thickness
					// is named T, the depth becomes "T * 2" and the profile radius "T * 4". Both
					// halves of each Pair carry the same string.
					base.modifyParameterValue(this.depthParameter, new com.fenvovio.jgl.Pair(anchor.getThickness().getName() + " * 2", anchor.getThickness().getName() + " * 2"));
					this.draftAngleParameter = base.newAngleParameter(com.renvonix.geometry.AngleUV.ZERO);
					this.dieRadiusParameter = base.newDoubleParameter(0.0);
					// Die and punch radius both default to the anchor's minimum bend radius name.
					base.modifyParameterValue(this.dieRadiusParameter, new com.fenvovio.jgl.Pair(anchor.getMinimumBendRadius().getName(), anchor.getMinimumBendRadius().getName()));
					this.punchRadiusParameter = base.newDoubleParameter(0.0);
					base.modifyParameterValue(this.punchRadiusParameter, new com.fenvovio.jgl.Pair(anchor.getMinimumBendRadius().getName(), anchor.getMinimumBendRadius().getName()));
					this.profileRadiusParameter = base.newDoubleParameter(0.0);
					base.modifyParameterValue(this.profileRadiusParameter, new com.fenvovio.jgl.Pair(anchor.getThickness().getName() + " * 4", anchor.getThickness().getName() + " * 4"));
				}
				finally
				{
					base.getSession().stopRecordingAndObserving();
				}
				// Flag defaults are assigned after the recording span ends: no material cut out,
				// rounding on, profile corners square, and sketch alignment inside.
				this.isMaterialCutOut = false;
				this.includeRounding = true;
				this.roundProfileCorners = false;
				this.alignmentInside = true;
			}
		}

		/// <summary>
		/// Builds the dimple from the current sketch and every stored parameter and flag, in the
		/// order the factory method takes them.
		/// </summary>
		public override com.renvonix.design.ITopologyOperation newOperation()
		{
			com.renvonix.design.IDesignSketch sketch = base.getSketch();
			com.renvonix.design.ITopologyOperation topologyOperation = getContext().getSheetMetalOperationFactory().newDimpleOperation(sketch, this.depthParameter, this.draftAngleParameter, this.alignmentInside, this.isMaterialCutOut, this.includeRounding, this.dieRadiusParameter, this.punchRadiusParameter, this.roundProfileCorners, this.profileRadiusParameter);
			return topologyOperation;
		}

		/// <summary>
		/// Selects every sketch that the current dimple operation uses.
		/// </summary>
		public override void updateCurrentOperation()
		{
			com.renvonix.design.SM.IDimpleOperation dimpleOperation = (com.renvonix.design.SM.IDimpleOperation)getCurrentOperation();
			selectAll(dimpleOperation.getSketches());
		}
	}
}
