/*
 * Holds an editable, pending copy of the workspace's unit and dimension-format settings and keeps
 * a set of MeasurementFactory objects in step with it. updateProperties loads a local
 * DimensionStyle, the local factories and plain fields from the context and the workspace
 * properties, and cancelPendingChanges just reloads them. Most public setters compare against the
 * current value, write the style field and the matching factories, then call noteDataChanged;
 * unit-related setters also raise the unitsChanged flag, which commitPendingChanges clears after
 * the base commit. setPrefixedProperties writes the pending state into a Profile, and the nested
 * DistanceParser and AngleParser read the mediator's millimeter-distance and angle factories on
 * every call.
 */
using System;
using com.renvonix.utils;
using com.renvonix.client;



namespace com.renvonix.engineering.client
{

	using Profile = com.renvonix.utils.Profile;
	using DimensionStyle = com.renvonix.engineering.DimensionStyle;
	using ErrorHandling = com.renvonix.utils.ErrorHandling;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using StringBuffer = java.lang.StringBuffer;
	using Math = java.lang.Math;
	using Boolean = java.lang.Boolean;
	using Double = java.lang.Double;
	using Integer = java.lang.Integer;

	/// <summary>Concrete mediator for manipulating metric information.</summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/client/IParserProvider;")]
	public class UnitOptionsMediator : EngineeringPropertiesMediator, IParserProvider
	{
		private const double MINIMUM_SIZE = 0.0;
		private const double MINIMUM_TEXT_SIZE = 1.0;
		/// <summary>
		/// Static, so every instance of the mediator reads the same material list;
		/// getPhysicalMaterialIndex and setUseDensityMaterial index into it by position.
		/// </summary>
		private static readonly PhysicalMaterialManager physicalMaterialManager = new PhysicalMaterialManager();
		/// <summary>
		/// The factories and localDimStyle are assigned only in updateProperties, so it must have
		/// run before any getter or setter that reads them, or they are dereferenced while null.
		/// </summary>
		private MeasurementFactory localDistanceFactory;
		/// <summary>
		/// Follows the primary display format but keeps the millimeter delimiters it is built with;
		/// DistanceParser parses against this factory.
		/// </summary>
		private MeasurementFactory localMMDistanceFactory;
		private MeasurementFactory localDualDistanceFactory;
		private MeasurementFactory localAngleFactory;
		private MeasurementFactory localMassFactory;
		private MeasurementFactory localVolumeFactory;
		private MeasurementParser localDistanceParser;
		private MeasurementParser localAngleParser;
		/// <summary>
		/// Set by the unit-related setters through setUnitHasChanged and cleared by
		/// resetUnitChanged, which commitPendingChanges calls after the base commit.
		/// </summary>
		private bool unitsChanged;
		/// <summary>
		/// Kept as a unit string, not an index; getModelUnits converts it with getUnitsFromString
		/// and setModelUnits converts back.
		/// </summary>
		private string modelUnitString;
		private EngineeringContext context;
		private double autoExplodeDistance;
		/// <summary>
		/// Held in the internal units that setDensity converts to; getDensity(int, int) converts
		/// back out to the requested units.
		/// </summary>
		private double density;
		private int massUnits;
		private bool useDensityMaterial;
		private string densityMaterialName;
		/// <summary>
		/// Position in the shared material list, or -1 when the density was typed in or names a
		/// material that was not matched in the list.
		/// </summary>
		private int densityMaterialIndex;
		private int densityMassUnits;
		private int densityDistanceUnits;
		private double textSize;
		private bool isTextSizeInPoints;
		private double angleIncrements;
		private double distanceIncrements;
		private bool showEquations;
		private bool useAdaptiveMeshing;
		private double massPropertiesAccuracy;
		private int segmentsPerCircle;
		private DimensionStyle localDimStyle;
		private UnitOptions unitOptions;

		/// <exclude />
		public UnitOptionsMediator(EngineeringContext context) : base(context)
		{
			// The parsers hold this mediator and not a factory, so they keep working after
			// updateProperties replaces the factories.
			localDistanceParser = new DistanceParser(this);
			localAngleParser = new AngleParser(this);
			// These starting values are overwritten by updateProperties, which reads them from the
			// workspace properties.
			autoExplodeDistance = 0.1;
			density = 1.0;
			massPropertiesAccuracy = 0.01;
			this.context = context;
		}

		/// <exclude />
		public virtual MeasurementParser getAngleParser()
		{
			return getLocalAngleParser();
		}

		/// <exclude />
		public virtual MeasurementParser getDistanceParser()
		{
			return getLocalDistanceParser();
		}

		/// <exclude />
		public virtual MeasurementFormat getDistanceFormat()
		{
			// Returns a fresh format from the current pending distance factory, so it reflects
			// setter changes that have not been committed.
			return localDistanceFactory.newFormat();
		}

		/// <exclude />
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges()
		{
			base.commitPendingChanges();
			// Runs after the base commit so the unit-change flag stays visible to anything the
			// base commit triggers.
			resetUnitChanged();
		}

		/// <exclude />
		public virtual bool showDualDimensions()
		{
			return localDimStyle.showDualDimensions;
		}

		/// <exclude />
		public virtual int getDualDimToPrimaryDimPosition()
		{
			return localDimStyle.dualDimPosition;
		}

		/// <exclude />
		public virtual int getDualDenominator()
		{
			int precision = localDimStyle.dualLengthPrecision;
			// The dual precision is the exponent of a power-of-two fraction denominator: precision
			// 4 gives round(2^4) = 16, so values show in sixteenths.
			return (int) Math.round(Math.pow(2.0, precision));
		}

		/// <exclude />
		public virtual int getDualSegmentType()
		{
			return localDimStyle.dualLengthFormat;
		}

		/// <exclude />
		public virtual int getDualUnitPrecision()
		{
			return localDimStyle.dualLengthPrecision;
		}

		/// <exclude />
		public virtual bool getShowDualDimLeadingZeros()
		{
			return localDimStyle.showDualLeadingZero;
		}

		/// <exclude />
		public virtual int getShowDualDimTrailingZeroStatus()
		{
			// The trailing-zeros status uses 1 for shown and 2 for hidden, the same encoding the
			// factories and the setters use.
			return localDimStyle.showDualDimTrailingZeros ? 1 : 2;
		}

		/// <exclude />
		public virtual bool getShowEquations()
		{
			return showEquations;
		}

		/// <exclude />
		public virtual int getDualUnits()
		{
			// The boolean argument selects the dual (true) or primary (false) length units stored
			// in the style.
			return localDimStyle.getExternalLengthUnits(true);
		}

		/// <exclude />
		public virtual int getAngleUnits()
		{
			return localDimStyle.getExternalAngleUnits(false);
		}

		/// <exclude />
		public virtual MeasurementParser getLocalAngleParser()
		{
			return localAngleParser;
		}

		/// <exclude />
		public virtual MeasurementFormat getAngleFormat()
		{
			return localAngleFactory.newFormat();
		}

		/// <exclude />
		public virtual double getAngleIncrements()
		{
			return angleIncrements;
		}

		/// <exclude />
		public virtual int getAnglePrecision()
		{
			return localDimStyle.anglePrecision;
		}

		/// <exclude />
		public virtual int getDenominator()
		{
			int precision = localDimStyle.lengthPrecision;
			// Same power-of-two rule as getDualDenominator, on the primary precision: precision 3
			// gives 8.
			return (int) Math.round(Math.pow(2.0, precision));
		}

		/// <exclude />
		public virtual double getDensityCoversionFactor()
		{
			double distanceFactor = localDistanceFactory.getCurrentDisplayUnitConversionFactor();
			double massFactor = localMassFactory.getCurrentDisplayUnitConversionFactor();
			// Cube of the display length factor over the display mass factor: with a length factor
			// of 2 and a mass factor of 4 this gives 8 / 4 = 2.
			return distanceFactor * distanceFactor * distanceFactor / massFactor;
		}

		/// <exclude />
		public virtual int getDisplayUnits()
		{
			return localDimStyle.getExternalLengthUnits(false);
		}

		/// <exclude />
		public virtual string getDisplayUnitString()
		{
			// Turns the primary display unit integer into its unit string through UnitOptions.
			return UnitOptions.getUnitStringFromUnitInteger(localDimStyle.getExternalLengthUnits(false));
		}

		/// <exclude />
		public virtual MeasurementParser getLocalDistanceParser()
		{
			return localDistanceParser;
		}

		/// <exclude />
		public virtual double getDistanceIncrements()
		{
			return distanceIncrements;
		}

		/// <exclude />
		public virtual double getDistanceIncrementsInMM()
		{
			// Both units are looked up as DelimiterSet internal indices, so the display unit
			// string is used as the bridge between the two numbering schemes.
			int displayUnitIndex = DelimiterSet.getInternalUnitIndex(getDisplayUnitString());
			int millimeterIndex = DelimiterSet.getInternalUnitIndex(DelimiterSet.MILLIMETERS_STRING);
			double factor = DelimiterSet.getConversionFactor(displayUnitIndex, millimeterIndex);
			// The stored increment is in display units; multiplying by the display-to-millimeter
			// factor k turns an increment of 0.5 into 0.5 * k.
			return distanceIncrements * factor;
		}

		/// <exclude />
		public virtual int getDistancePrecision()
		{
			return localDimStyle.lengthPrecision;
		}

		/// <exclude />
		public virtual int getDistanceSegmentType()
		{
			return localDimStyle.lengthFormat;
		}

		/// <exclude />
		public virtual double getExplodeDistance()
		{
			return autoExplodeDistance;
		}

		/// <exclude />
		public virtual MeasurementFactory getDistanceFactory()
		{
			return localDistanceFactory;
		}

		/// <exclude />
		public virtual int getMassUnits()
		{
			return massUnits;
		}

		/// <exclude />
		public virtual MeasurementFormat getMassFormat()
		{
			return localMassFactory.newFormat();
		}

		/// <exclude />
		public virtual double getMassDisplayUnitConversionFactor()
		{
			return localMassFactory.getCurrentDisplayUnitConversionFactor();
		}

		/// <exclude />
		public virtual string getMassUnitString()
		{
			string unitString;
			// Mass units 0, 1 and 2 map to kilograms, grams and the LBM unit string; any other
			// value gives an empty string.
			switch (massUnits)
			{
				case 0:
					unitString = DelimiterSet.KILOGRAMS_STRING;
					break;

				case 1:
					unitString = DelimiterSet.GRAMS_STRING;
					break;

				case 2:
					unitString = DelimiterSet.LBM_STRING;
					break;

				default:
					unitString = "";
					break;
			}
			return unitString;
		}

		/// <exclude />
		public virtual double getDensity()
		{
			return density;
		}

		/// <summary>Computes the density value in the target file units.</summary>
		/// <returns>the computed density</returns>
		public virtual double getDensity(int targetMassUnit, int targetDistanceUnit)
		{
			// Converts from the requested mass unit to internal index 400, the index
			// setMassUnitsInternal pairs with mass unit 0.
			double massFactor = DelimiterSet.getConversionFactor(targetMassUnit, 400);
			double distanceFactor = localDistanceFactory.getDelimiters().getConversionFactor(targetDistanceUnit);
			// Density is mass over length cubed, so the length factor is cubed: a mass factor of 1
			// and a length factor of 10 give 1 / 1000.
			double toInternal = massFactor / Math.pow(distanceFactor, 3.0);
			double toTarget = 1.0 / toInternal;
			// Inverts the to-internal factor to go back out: with toInternal 0.001, a stored
			// density of 2 returns 2000.
			return density * toTarget;
		}

		/// <exclude />
		public virtual string getDensityMaterialName()
		{
			return densityMaterialName;
		}

		/// <exclude />
		public virtual int getDensityMaterialIndex()
		{
			return densityMaterialIndex;
		}

		/// <exclude />
		public virtual int getDensityMassUnits()
		{
			return densityMassUnits;
		}

		/// <exclude />
		public virtual int getDensityDistanceUnits()
		{
			return densityDistanceUnits;
		}

		/// <exclude />
		public virtual bool getUseDensityMaterial()
		{
			return useDensityMaterial;
		}

		/// <exclude />
		public virtual int getModelUnits()
		{
			// An unrecognized model unit string reads as 0; a null string would throw, since
			// getUnitsFromString calls Equals on it.
			return getUnitsFromString(modelUnitString);
		}

		/// <exclude />
		public virtual string getModelUnitString()
		{
			return modelUnitString;
		}

		/// <exclude />
		public virtual PhysicalMaterialManager getPhysicalMaterialManager()
		{
			return physicalMaterialManager;
		}

		private int getPhysicalMaterialIndex(double internalDensity, string densityMaterialName, int densityMassUnits, int densityDistanceUnits)
		{
			// Converts the stored internal density into the material's own mass and distance units
			// with the same arithmetic as getDensity(int, int), so it can be compared with the
			// list entries.
			double massFactor = DelimiterSet.getConversionFactor(densityMassUnits, 400);
			double distanceFactor = localDistanceFactory.getDelimiters().getConversionFactor(densityDistanceUnits);
			double toInternal = massFactor / Math.pow(distanceFactor, 3.0);
			double toTarget = 1.0 / toInternal;
			double materialDensity = internalDensity * toTarget;
			PhysicalMaterial target = new PhysicalMaterial(densityMaterialName, materialDensity, densityMassUnits, densityDistanceUnits);
			com.fenvovio.jgl.Sequence materials = physicalMaterialManager.getPhysicalMaterials();
			int index = 0;
			ForwardIterator iterator = materials.start();
			while (iterator.hasMoreElements())
			{
				PhysicalMaterial material = (PhysicalMaterial)iterator.get();
				// Matches with a tolerance of 0.000005 through PhysicalMaterial.equals rather than
				// exact equality, so rounding from the unit conversion does not stop a match.
				if (material.equals(target, 0.000005))
				{
					return index;
				}
				index++;
				iterator.advance();
			}
			// An empty list or no matching entry yields -1, the same value used for a density not
			// taken from the list.
			return -1;
		}

		/// <exclude />
		public virtual int getSegmentsPerCircle()
		{
			return segmentsPerCircle;
		}

		/// <exclude />
		public virtual bool getShowDimensionUnits()
		{
			return localDimStyle.showDimensionUnits;
		}

		/// <exclude />
		public virtual bool getShowLeadingZeros()
		{
			return localDimStyle.showPrimaryLeadingZero;
		}

		/// <exclude />
		public virtual double getTextSize()
		{
			return textSize;
		}

		/// <exclude />
		public virtual int getTrailingZerosStatus()
		{
			// Primary counterpart of getShowDualDimTrailingZeroStatus: 1 when trailing zeros show,
			// 2 when hidden.
			return localDimStyle.showPrimaryDimTrailingZeros ? 1 : 2;
		}

		/// <exclude />
		public virtual string getDiameterSymbol()
		{
			return localDimStyle.diameterSymbol;
		}

		/// <exclude />
		public virtual string getRadiusSymbol()
		{
			return localDimStyle.radiusSymbol;
		}

		/// <exclude />
		public virtual string getTHRUSymbol()
		{
			return localDimStyle.thruSymbol;
		}

		/// <exclude />
		public virtual string getMINSymbol()
		{
			return localDimStyle.minSymbol;
		}

		/// <exclude />
		public virtual string getMAXSymbol()
		{
			return localDimStyle.maxSymbol;
		}

		/// <exclude />
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public bool hasUnitsChanged()
		{
			return unitsChanged;
		}

		/// <exclude />
		public virtual void resetUnitChanged()
		{
			unitsChanged = false;
		}

		/// <exclude />
		public virtual void setDualDimToPrimaryDimPosition(int dualDimToPrimaryDimPosition)
		{
			// Only the style changes here; the dual factory is not touched and unitsChanged is not
			// raised.
			if (dualDimToPrimaryDimPosition != localDimStyle.dualDimPosition)
			{
				localDimStyle.dualDimPosition = dualDimToPrimaryDimPosition;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDualUnitPrecision(int precision)
		{
			// The precision is passed through UnitOptions.getValidPrecision first, so the compare
			// and the stored value use the adjusted precision, not the raw argument.
			precision = UnitOptions.getValidPrecision(precision);
			if (precision != localDimStyle.dualLengthPrecision)
			{
				localDimStyle.dualLengthPrecision = precision;
				// The dual factory is updated alongside the style so formats created from it right
				// away already use the new precision.
				localDualDistanceFactory.setCurrentPrecision(precision);
				setUnitHasChanged();
				setDataHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDualUnits(int units)
		{
			if (localDimStyle.getExternalLengthUnits(true) != units)
			{
				// setDualDisplayUnitsInternal also resets the dual leading and trailing zero
				// choices and, for some units, forces decimals.
				setDualDisplayUnitsInternal(units);
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setShowDualLeadingZero(bool showDualLeadingZero)
		{
			if (localDimStyle.showDualLeadingZero != showDualLeadingZero)
			{
				setDualShowLeadingZeroInternal(showDualLeadingZero);
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setShowDualDimTrailingZeros(bool showDualDimTrailingZeros)
		{
			if (localDimStyle.showDualDimTrailingZeros != showDualDimTrailingZeros)
			{
				// Converts the boolean into the 1/2 status code that
				// setDualTrailingZerosStatusInternal and the factory expect.
				int status = showDualDimTrailingZeros ? 1 : 2;
				setDualTrailingZerosStatusInternal(status);
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setShowEquations(bool targetVal)
		{
			if (showEquations != targetVal)
			{
				showEquations = targetVal;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setShowDualDimensions(bool showDualDimensions)
		{
			if (localDimStyle.showDualDimensions != showDualDimensions)
			{
				localDimStyle.showDualDimensions = showDualDimensions;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setAngleUnits(int angleUnits)
		{
			if (angleUnits != localDimStyle.getExternalAngleUnits(false))
			{
				// Updates the style, unitOptions and the angle factory format together.
				setAngleUnitsInternal(angleUnits);
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setAngleIncrements(double angleIncrements)
		{
			if (this.angleIncrements != angleIncrements)
			{
				this.angleIncrements = angleIncrements;
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setAnglePrecision(int precision)
		{
			// Adjusted by getValidPrecision before the compare, the same as setDualUnitPrecision.
			precision = UnitOptions.getValidPrecision(precision);
			if (localDimStyle.anglePrecision != precision)
			{
				localDimStyle.anglePrecision = precision;
				localAngleFactory.setCurrentPrecision(precision);
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDenominator(int denominator)
		{
			// Turns the denominator back into a power-of-two exponent: 16 gives log2(16) = 4, and
			// 12 rounds log2(12) = 3.58 up to 4.
			int precision = (int) Math.round(Math.log(denominator) / Math.log(2.0));
			if (precision != localDimStyle.lengthPrecision)
			{
				localDimStyle.lengthPrecision = precision;
				// The factory receives the denominator as passed, while the style stores the
				// rounded exponent.
				localDistanceFactory.setDenominator(denominator);
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDensity(double targetDensity, int targetMassUnit, int targetDistanceUnit)
		{
			setDensity(targetDensity, targetMassUnit, targetDistanceUnit, false);
		}

		private void setDensity(double targetDensity, int targetMassUnit, int targetDistanceUnit, bool useMaterial)
		{
			// The material flag is always overwritten, even when the density and units turn out
			// unchanged and the rest is skipped.
			useDensityMaterial = useMaterial;
			if (!useMaterial)
			{
				// A density set without a material loses any list position, so updateProperties
				// and the getters no longer report a material.
				densityMaterialIndex = -1;
			}
			// The stored value is recomputed only when the density or either of its units differs
			// from what is held.
			if (density != targetDensity || densityMassUnits != targetMassUnit || densityDistanceUnits != targetDistanceUnit)
			{
				densityMassUnits = targetMassUnit;
				densityDistanceUnits = targetDistanceUnit;
				double massFactor = DelimiterSet.getConversionFactor(targetMassUnit, 400);
				double distanceFactor = localDistanceFactory.getDelimiters().getConversionFactor(targetDistanceUnit);
				double toInternal = massFactor / Math.pow(distanceFactor, 3.0);
				// Stored in internal units: with a mass factor of 1 and a distance factor of 10,
				// toInternal is 0.001 and a density of 2000 is stored as 2.
				density = targetDensity * toInternal;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setUseDensityMaterial(int materialIndex)
		{
			// The index and name are set before setDensity, which keeps them because it is called
			// with useMaterial true.
			densityMaterialIndex = materialIndex;
			com.fenvovio.jgl.Sequence materials = physicalMaterialManager.getPhysicalMaterials();
			// Takes the material by its position in the shared list, so the index must come from
			// that same list.
			PhysicalMaterial material = (PhysicalMaterial)materials.at(materialIndex);
			densityMaterialName = material.getName();
			int massUnitIndex = material.getMassUnitIndex();
			int distanceUnitIndex = material.getDistanceUnitIndex();
			setDensity(material.getDensity(), massUnitIndex, distanceUnitIndex, true);
		}

		/// <exclude />
		public virtual void setUseDensityMaterial(string targetMaterialName, double targetDensity, int targetMassUnit, int targetDistanceUnit)
		{
			// A named material passed in by value is not tied to a list position, so the index is
			// -1.
			densityMaterialIndex = -1;
			densityMaterialName = targetMaterialName;
			setDensity(targetDensity, targetMassUnit, targetDistanceUnit, true);
		}

		/// <exclude />
		public virtual void setDistancePrecision(int precision)
		{
			precision = UnitOptions.getValidPrecision(precision);
			if (localDimStyle.lengthPrecision != precision)
			{
				localDimStyle.lengthPrecision = precision;
				// Volume, distance and millimeter-distance factories all take the same precision;
				// the dual factory keeps its own, set by setDualUnitPrecision.
				localVolumeFactory.setCurrentPrecision(precision);
				localDistanceFactory.setCurrentPrecision(precision);
				localMMDistanceFactory.setCurrentPrecision(precision);
				setUnitHasChanged();
				setDataHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDistanceIncrements(double distanceIncrements)
		{
			if (this.distanceIncrements != distanceIncrements)
			{
				this.distanceIncrements = distanceIncrements;
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void synchronizeWithDimStyle(DimensionStyle dimStyle)
		{
			// Captured before setEqualTo overwrites the style, so the distance increment can be
			// converted from the old units to the new ones.
			int previousUnits = localDimStyle.getExternalLengthUnits(false);
			// Marks data and units as changed on every call, even when the incoming style matches
			// the local one.
			setDataHasChanged();
			setUnitHasChanged();
			localDimStyle.setId(dimStyle.getId());
			localDimStyle.setName(dimStyle.getName());
			localDimStyle.setEqualTo(dimStyle);
			// After the style copy, each style value is pushed into the factories that format with
			// it, since setEqualTo only updates the style.
			localDistanceFactory.setCurrentShowLeadingZero(localDimStyle.showPrimaryLeadingZero);
			localMMDistanceFactory.setCurrentShowLeadingZero(localDimStyle.showPrimaryLeadingZero);
			localDistanceFactory.setCurrentTrailingZerosStatus(localDimStyle.showPrimaryDimTrailingZeros ? 1 : 2);
			localMMDistanceFactory.setCurrentTrailingZerosStatus(localDimStyle.showPrimaryDimTrailingZeros ? 1 : 2);
			localAngleFactory.setCurrentTrailingZerosStatus(localDimStyle.showPrimaryDimTrailingZeros ? 1 : 2);
			localVolumeFactory.setCurrentPrecision(localDimStyle.lengthPrecision);
			localDistanceFactory.setCurrentPrecision(localDimStyle.lengthPrecision);
			localMMDistanceFactory.setCurrentPrecision(localDimStyle.lengthPrecision);
			localAngleFactory.setCurrentPrecision(localDimStyle.anglePrecision);
			// Length format 0 means decimals; format 1 means fractions, and only then is a
			// power-of-two denominator applied.
			bool primaryUsesDecimals = localDimStyle.lengthFormat == 0;
			localDistanceFactory.setUseDecimals(primaryUsesDecimals);
			localMMDistanceFactory.setUseDecimals(primaryUsesDecimals);
			if (localDimStyle.lengthFormat == 1)
			{
				localDistanceFactory.setDenominator(getDenominator());
			}
			localDualDistanceFactory.setCurrentTrailingZerosStatus(localDimStyle.showDualDimTrailingZeros ? 1 : 2);
			localDualDistanceFactory.setCurrentShowLeadingZero(localDimStyle.showDualLeadingZero);
			bool dualUsesDecimals = localDimStyle.dualLengthFormat == 0;
			localDualDistanceFactory.setUseDecimals(dualUsesDecimals);
			if (dimStyle.dualLengthFormat == 1)
			{
				localDualDistanceFactory.setDenominator(getDualDenominator());
			}
			localDualDistanceFactory.setCurrentPrecision(localDimStyle.dualLengthPrecision);
			// Rescales the increment from the previous display units into the style's current
			// ones.
			distanceIncrements = DimensionStyle.convertDistanceIncrements(previousUnits, localDimStyle.getExternalLengthUnits(false), distanceIncrements);
			unitOptions.setCurrentUnitMode(getUnitMode(localDimStyle.getExternalLengthUnits(false)));
			// The WithoutZerosChange variants apply the new units but keep the zero settings just
			// copied from the incoming style.
			setDisplayUnitsWithoutZerosChange(localDimStyle.getExternalLengthUnits(false));
			updateAngleFactory();
			setDualDisplayUnitsWithoutZerosChange(localDimStyle.getExternalLengthUnits(true));
		}

		/// <exclude />
		public virtual void setDisplayUnits(int displayUnits)
		{
			if (displayUnits != localDimStyle.getExternalLengthUnits(false))
			{
				// Also converts the distance increment and resets zeros and decimals for the new
				// units.
				setDisplayUnitsInternal(displayUnits);
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDualDenominator(int denominator)
		{
			// Same exponent rule as setDenominator, applied to the dual precision and the dual
			// factory.
			int precision = (int) Math.round(Math.log(denominator) / Math.log(2.0));
			if (precision != localDimStyle.dualLengthPrecision)
			{
				localDimStyle.dualLengthPrecision = precision;
				localDualDistanceFactory.setDenominator(denominator);
				setUnitHasChanged();
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setExplodeDistance(double autoExplodeDistance)
		{
			if (this.autoExplodeDistance != autoExplodeDistance)
			{
				// Negative distances are stored as 0.0.
				this.autoExplodeDistance = autoExplodeDistance < 0.0 ? 0.0 : autoExplodeDistance;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setMassUnits(int massUnits)
		{
			if (massUnits != this.massUnits)
			{
				setMassUnitsInternal(massUnits);
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setModelUnits(int modelUnits)
		{
			if (modelUnits != getModelUnits())
			{
				// The inverse of getUnitsFromString: 0 to 4 are millimeters, centimeters, meters,
				// inches and feet.
				modelUnitString = new string[] { DelimiterSet.MILLIMETERS_STRING, DelimiterSet.CENTIMETERS_STRING, DelimiterSet.METERS_STRING, DelimiterSet.STANDARD_INCHES_STRING, DelimiterSet.STANDARD_FEET_STRING }[modelUnits];
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual double getMassPropertiesAccuracy()
		{
			return massPropertiesAccuracy;
		}

		/// <exclude />
		public virtual void setMassPropertiesAccuracy(double massPropertiesAccuracy)
		{
			if (this.massPropertiesAccuracy != massPropertiesAccuracy)
			{
				this.massPropertiesAccuracy = massPropertiesAccuracy;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setShowDimensionUnits(bool showDimensionUnits)
		{
			if (localDimStyle.showDimensionUnits != showDimensionUnits)
			{
				localDimStyle.showDimensionUnits = showDimensionUnits;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setShowLeadingZero(bool showLeadingZero)
		{
			if (localDimStyle.showPrimaryLeadingZero != showLeadingZero)
			{
				setShowLeadingZeroInternal(showLeadingZero);
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setTextSize(double textSize)
		{
			if (this.textSize != textSize)
			{
				// Sizes below 1.0 are raised to 1.0.
				this.textSize = textSize < 1.0 ? 1.0 : textSize;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setTrailingZerosStatus(int trailingZerosStatus)
		{
			// Compared against the current 1/2 status code, so the argument must use the same
			// encoding.
			if (getTrailingZerosStatus() != trailingZerosStatus)
			{
				setTrailingZerosStatusInternal(trailingZerosStatus);
				noteDataChanged();
			}
		}

		/// <exclude />
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void setUnitHasChanged()
		{
			unitsChanged = true;
		}

		/// <exclude />
		public virtual void setDualUseDecimals(bool useDecimals)
		{
			MeasurementFactory factory = localDualDistanceFactory;
			// No change and no notification when the factory already has the requested setting.
			if (useDecimals != factory.useDecimals())
			{
				// Decimals can always be chosen; fractions are accepted only for dual units 3 and
				// 5, and otherwise the request is ignored without any notice.
				if (allowFractions(localDimStyle.getExternalLengthUnits(true)) || useDecimals)
				{
					localDimStyle.dualLengthFormat = useDecimals ? 0 : 1;
					factory.setUseDecimals(useDecimals);
					setUnitHasChanged();
					noteDataChanged();
				}
			}
		}

		/// <exclude />
		public virtual void setUseDecimals(bool useDecimals)
		{
			MeasurementFactory factory = localDistanceFactory;
			if (useDecimals != factory.useDecimals())
			{
				// Same rule for the primary units: fractions only for units 3 and 5.
				if (allowFractions(localDimStyle.getExternalLengthUnits(false)) || useDecimals)
				{
					localDimStyle.lengthFormat = useDecimals ? 0 : 1;
					// Both the distance and the millimeter-distance factories switch, so parsing
					// and formatting keep the same decimal or fraction mode.
					localDistanceFactory.setUseDecimals(useDecimals);
					localMMDistanceFactory.setUseDecimals(useDecimals);
					setUnitHasChanged();
					noteDataChanged();
				}
			}
		}

		/// <exclude />
		public virtual void setSegmentsPerCircle(int segmentsPerCircle)
		{
			// Values outside 3 to 360 are ignored and nothing is marked as changed.
			if (segmentsPerCircle >= 3 && segmentsPerCircle <= 360)
			{
				java.lang.System.@out.println(new StringBuffer().append("UnitOptionsMediator.setSegmentsPerCircle(").append(segmentsPerCircle).append(")").ToString());
				this.segmentsPerCircle = segmentsPerCircle;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setDiameterSymbol(string diameterSymbol)
		{
			// Each symbol setter compares with Equals on the current style value before replacing
			// it and notifying.
			if (!localDimStyle.diameterSymbol.Equals((object)diameterSymbol))
			{
				localDimStyle.diameterSymbol = diameterSymbol;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setRadiusSymbol(string radiusSymbol)
		{
			if (!localDimStyle.radiusSymbol.Equals((object)radiusSymbol))
			{
				localDimStyle.radiusSymbol = radiusSymbol;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setTHRUSymbol(string thruSymbol)
		{
			if (!localDimStyle.thruSymbol.Equals((object)thruSymbol))
			{
				localDimStyle.thruSymbol = thruSymbol;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setMINSymbol(string minSymbol)
		{
			if (!localDimStyle.minSymbol.Equals((object)minSymbol))
			{
				localDimStyle.minSymbol = minSymbol;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual void setMAXSymbol(string maxSymbol)
		{
			if (!localDimStyle.maxSymbol.Equals((object)maxSymbol))
			{
				localDimStyle.maxSymbol = maxSymbol;
				noteDataChanged();
			}
		}

		/// <exclude />
		public virtual bool useDualDecimals()
		{
			return localDualDistanceFactory.useDecimals();
		}

		/// <exclude />
		public virtual bool useDecimals()
		{
			return localDistanceFactory.useDecimals();
		}

		/// <summary>Reloads the pending values from the workspace: the style and factories are copies, so edits stay local until commit.</summary>
		public override void updateProperties()
		{
			// unitOptions is read first because every factory below is built from one of its
			// current factories.
			unitOptions = context.getUnitOptions();
			DimensionStyle style = context.getDefaultDimensionStyle();
			localDimStyle = new DimensionStyle(style.getId(), style.getName());
			localDimStyle.setEqualTo(style);
			localDistanceFactory = new MeasurementFactory(unitOptions.getCurrentDistanceFactory());
			localDualDistanceFactory = new MeasurementFactory(unitOptions.getCurrentDualDistanceFactory());
			localVolumeFactory = new MeasurementFactory(unitOptions.getCurrentVolumeFactory());
			localAngleFactory = new MeasurementFactory(unitOptions.getCurrentAngleFactory());
			localMassFactory = new MeasurementFactory(unitOptions.getCurrentMassFactory());
			// The MM factory keeps millimeter delimiters and only follows the display format.
			localMMDistanceFactory = new MeasurementFactory(new DistanceDelimiterSet(DelimiterSet.MILLIMETERS_STRING));
			// The millimeter factory takes its format from the style's primary length settings,
			// but no copy of another factory.
			localMMDistanceFactory.setCurrentFormat(DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(localDimStyle.getExternalLengthUnits(false)), localDimStyle.lengthFormat, localDimStyle.lengthPrecision, getTrailingZerosStatus(), localDimStyle.showPrimaryLeadingZero);
			modelUnitString = getWorkspacePropertyString(UnitOptions.DEFAULT_UNITS, UnitOptions.RENVONIX_STARTUP_MODEL_UNITS);
			massUnits = getWorkspacePropertyIntValue(UnitOptions.MASS_UNIT, UnitOptions.DEFAULT_MASS_UNIT);
			density = getWorkspacePropertyDoubleValue(UnitOptions.DENSITY, UnitOptions.DEFAULT_DENSITY);
			densityMassUnits = getWorkspacePropertyIntValue(UnitOptions.DENSITY_MASS_UNIT, UnitOptions.DEFAULT_DENSITY_MASS_UNIT);
			densityDistanceUnits = getWorkspacePropertyIntValue(UnitOptions.DENSITY_DISTANCE_UNIT, UnitOptions.DEFAULT_DENSITY_DISTANCE_UNIT);
			useDensityMaterial = getWorkspacePropertyBooleanValue(UnitOptions.USE_DENSITY_MATERIAL, UnitOptions.DEFAULT_USE_DENSITY_MATERIAL);
			// Material name defaults to null when the property is absent.
			densityMaterialName = getWorkspacePropertyString(UnitOptions.DENSITY_MATERIAL_NAME, null);
			// Runs after density, its units and localDistanceFactory are loaded, since
			// getPhysicalMaterialIndex converts with all of them.
			densityMaterialIndex = useDensityMaterial ? getPhysicalMaterialIndex(density, densityMaterialName, densityMassUnits, densityDistanceUnits) : -1;
			autoExplodeDistance = getWorkspacePropertyDoubleValue(UnitOptions.AUTO_EXPLODE_DISTANCE, UnitOptions.DEFAULT_AUTO_EXPLODE_DISTANCE);
			textSize = unitOptions.getDefaultTextSize();
			isTextSizeInPoints = unitOptions.getDefaultTextSizeInPoints();
			angleIncrements = unitOptions.getDefaultAngleIncrement();
			distanceIncrements = unitOptions.getDefaultDistanceIncrement();
			showEquations = unitOptions.getShowEquations();
			useAdaptiveMeshing = getWorkspacePropertyBooleanValue(UnitOptions.USE_ADAPTIVE_MESHING, UnitOptions.DEFAULT_USE_ADAPTIVE_MESHING);
			segmentsPerCircle = getWorkspacePropertyIntValue(UnitOptions.SEGMENTS_PER_CIRCLE, UnitOptions.DEFAULT_SEGMENTS_PER_CIRCLE);
			massPropertiesAccuracy = getWorkspacePropertyDoubleValue(UnitOptions.MASS_PROPERTIES_ACCURACY, UnitOptions.DEFAULT_MASS_PROPERTIES_ACCURACY);
			// Cleared last so loading these values is not reported as an edit.
			resetDataChanged();
		}

		/// <exclude />
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void cancelPendingChanges()
		{
			// Pending edits are discarded by reloading everything from the context and workspace
			// properties.
			updateProperties();
		}

		private bool allowFractions(int distanceUnit)
		{
			bool allowed;
			// Only distance units 3 and 5 may be shown as fractions.
			if (distanceUnit == 3 || distanceUnit == 5)
			{
				allowed = true;
			}
			else
			{
				allowed = false;
			}
			return allowed;
		}

		private int getUnitMode(int distanceUnit)
		{
			// Mode 1 for English units (3 to 5), mode 0 for all other values.
			return !isEnglishMode(distanceUnit) ? 0 : 1;
		}

		private static int getUnitsFromString(string unitString)
		{
			int units;
			// Unit strings map to 0 millimeters, 1 centimeters, 2 meters, 3 inches, 4 feet,
			// matching the array in setModelUnits.
			if (unitString.Equals((object)DelimiterSet.MILLIMETERS_STRING))
			{
				units = 0;
			}
			else if (unitString.Equals((object)DelimiterSet.CENTIMETERS_STRING))
			{
				units = 1;
			}
			else if (unitString.Equals((object)DelimiterSet.METERS_STRING))
			{
				units = 2;
			}
			else if (unitString.Equals((object)DelimiterSet.STANDARD_INCHES_STRING) || unitString.Equals((object)"\""))
			{
				units = 3;
			}
			else if (unitString.Equals((object)DelimiterSet.STANDARD_FEET_STRING) || unitString.Equals((object)"'"))
			{
				units = 4;
			}
			else
			{
				// Any other string falls back to 0, the millimeter index.
				units = 0;
			}
			return units;
		}

		private bool isEnglishMode(int distanceUnit)
		{
			bool english;
			// Units 0 to 2 count as metric and 3 to 5 as English; unknown values count as metric.
			switch (distanceUnit)
			{
				case 0:
				case 1:
				case 2:
					english = false;
					break;

				case 3:
				case 4:
				case 5:
					english = true;
					break;

				default:
					english = false;
					break;
			}
			return english;
		}

		private void setAngleUnitsInternal(int angleUnits)
		{
			// The style, unitOptions and the angle factory are updated in that order; the factory
			// step reads the angle precision back from the style.
			localDimStyle.setAngleUnits(angleUnits, false);
			unitOptions.setCurrentAngleUnits(angleUnits);
			int precision = getAnglePrecision();
			MeasurementFactory factory = localAngleFactory;
			// Angle units 0 to 3 select internal indices 100 to 103 with segment type 0; any other
			// value leaves the factory format as it was.
			switch (angleUnits)
			{
				case 3:
					factory.setCurrentFormat(103, 0, precision);
					break;

				case 0:
					factory.setCurrentFormat(100, 0, precision);
					break;

				case 1:
					factory.setCurrentFormat(101, 0, precision);
					break;

				case 2:
					factory.setCurrentFormat(102, 0, precision);
					break;
			}
		}

		private void updateAngleFactory()
		{
			// Same unit-to-index mapping as setAngleUnitsInternal, but the units are read from the
			// style and neither the style nor unitOptions is changed.
			int precision = getAnglePrecision();
			MeasurementFactory factory = localAngleFactory;
			int angleUnits = localDimStyle.getExternalAngleUnits(false);
			switch (angleUnits)
			{
				case 3:
					factory.setCurrentFormat(103, 0, precision);
					break;

				case 0:
					factory.setCurrentFormat(100, 0, precision);
					break;

				case 1:
					factory.setCurrentFormat(101, 0, precision);
					break;

				case 2:
					factory.setCurrentFormat(102, 0, precision);
					break;
			}
		}

		private MeasurementFormat setDefaultUnits(MeasurementFactory factory, int internalUnitIndex)
		{
			// Delimiters are reset to the model unit string before the display format is applied,
			// so the factory reads and writes relative to model units.
			factory.resetDelimiters(modelUnitString);
			// The primary format, precision, trailing-zero status and leading-zero flag all come
			// from the style.
			factory.setCurrentFormat(internalUnitIndex, localDimStyle.lengthFormat, localDimStyle.lengthPrecision, localDimStyle.showPrimaryDimTrailingZeros ? 1 : 2, localDimStyle.showPrimaryLeadingZero);
			return factory.newFormat();
		}

		private void setMassUnitsInternal(int massUnits)
		{
			this.massUnits = massUnits;
			// Mass formats reuse the primary distance precision rather than a separate mass
			// precision.
			int precision = getDistancePrecision();
			MeasurementFactory factory = localMassFactory;
			// Mass units 0 to 2 select internal indices 400 to 402; other values change only the
			// field.
			switch (massUnits)
			{
				case 0:
					factory.setCurrentFormat(400, 0, precision);
					break;

				case 1:
					factory.setCurrentFormat(401, 0, precision);
					break;

				case 2:
					factory.setCurrentFormat(402, 0, precision);
					break;
			}
		}

		private void setDualDisplayUnitsInternal(int dualUnits)
		{
			// Skips all work when the dual units already match, so zero and decimal settings are
			// reset only on a real unit change.
			if (localDimStyle.getExternalLengthUnits(true) != dualUnits)
			{
				// The style is updated before the switch, so an invalid value is stored in the
				// style before the error is reported.
				localDimStyle.setLengthUnits(dualUnits, true);
				switch (dualUnits)
				{
					// Metric units (0 to 2) show a leading zero, hide trailing zeros (status 2)
					// and force decimals.
					case 0:
						setDualDistanceDefaultUnits(200);
						setDualLeadingTrailingZeros(true, 2);
						setDualUseDecimals(true);
						break;

					case 1:
						setDualDistanceDefaultUnits(201);
						setDualLeadingTrailingZeros(true, 2);
						setDualUseDecimals(true);
						break;

					case 2:
						setDualDistanceDefaultUnits(202);
						setDualLeadingTrailingZeros(true, 2);
						setDualUseDecimals(true);
						break;

					// Units 3 and 5, which allow fractions, keep the current decimal or fraction
					// choice; unit 4 forces decimals.
					case 3:
						setDualDistanceDefaultUnits(203);
						setDualLeadingTrailingZeros(false, 1);
						break;

					case 4:
						setDualDistanceDefaultUnits(204);
						setDualLeadingTrailingZeros(false, 1);
						setDualUseDecimals(true);
						break;

					case 5:
						setDualDistanceDefaultUnits(205);
						setDualLeadingTrailingZeros(false, 1);
						break;

					default:
						ErrorHandling.errorFound(new StringBuffer().append("Invalid display units setting: ").append(dualUnits).ToString());
						break;
				}
			}
		}

		private void setDualDisplayUnitsWithoutZerosChange(int dualUnits)
		{
			{
				// Unlike setDualDisplayUnitsInternal, this applies the units with no equality
				// check and keeps the current leading and trailing zero settings.
				localDimStyle.setLengthUnits(dualUnits, true);
				switch (dualUnits)
				{
					case 0:
						setDualDistanceDefaultUnits(200);
						setDualUseDecimals(true);
						break;

					case 1:
						setDualDistanceDefaultUnits(201);
						setDualUseDecimals(true);
						break;

					case 2:
						setDualDistanceDefaultUnits(202);
						setDualUseDecimals(true);
						break;

					case 3:
						setDualDistanceDefaultUnits(203);
						break;

					case 4:
						setDualDistanceDefaultUnits(204);
						setDualUseDecimals(true);
						break;

					case 5:
						setDualDistanceDefaultUnits(205);
						break;

					default:
						ErrorHandling.errorFound(new StringBuffer().append("Invalid display units setting: ").append(dualUnits).ToString());
						break;
				}
			}
		}

		private void setDualDistanceDefaultUnits(int internalUnitIndex)
		{
			MeasurementFactory factory = localDualDistanceFactory;
			// Segment type and precision are read back from the style, so callers must update the
			// style first.
			int segmentType = getDualSegmentType();
			int precision = getDualUnitPrecision();
			// Resets delimiters to the model unit string before the dual format is set, the same
			// as setDefaultUnits does for the primary factories.
			factory.resetDelimiters(modelUnitString);
			// The style's trailing-zero flag becomes status 1 when shown and 2 when hidden.
			factory.setCurrentFormat(internalUnitIndex, segmentType, precision, !localDimStyle.showDualDimTrailingZeros ? 2 : 1, localDimStyle.showDualLeadingZero);
			noteChanges(factory.newFormat());
		}

		private void setDualLeadingTrailingZeros(bool showLeadingZero, int trailingZerosStatus)
		{
			// Each half keeps the style field and the dual factory in step.
			setDualShowLeadingZeroInternal(showLeadingZero);
			setDualTrailingZerosStatusInternal(trailingZerosStatus);
		}

		private void setDualShowLeadingZeroInternal(bool showLeadingZero)
		{
			localDimStyle.showDualLeadingZero = showLeadingZero;
			localDualDistanceFactory.setCurrentShowLeadingZero(showLeadingZero);
		}

		private void setDualTrailingZerosStatusInternal(int trailingZerosStatus)
		{
			// Any status other than 1 is stored in the style as hidden.
			localDimStyle.showDualDimTrailingZeros = trailingZerosStatus == 1 ? true : false;
			localDualDistanceFactory.setCurrentTrailingZerosStatus(trailingZerosStatus);
		}

		private void setDisplayUnitsInternal(int newDisplayUnitsIndex)
		{
			// The single-argument form always converts the distance increment.
			setDisplayUnitsInternal(newDisplayUnitsIndex, true);
		}

		private void setDisplayUnitsInternal(int newDisplayUnitsIndex, bool updateDistanceIncrement)
		{
			// The old units are read before the style is overwritten so the increment conversion
			// and the change check use them.
			int previousUnits = localDimStyle.getExternalLengthUnits(false);
			localDimStyle.setLengthUnits(newDisplayUnitsIndex, false);
			// The style is written even when the units are equal; everything else runs only on a
			// real change.
			if (previousUnits != newDisplayUnitsIndex)
			{
				if (updateDistanceIncrement)
				{
					distanceIncrements = DimensionStyle.convertDistanceIncrements(previousUnits, newDisplayUnitsIndex, distanceIncrements);
					unitOptions.setCurrentUnitMode(getUnitMode(newDisplayUnitsIndex));
					switch (newDisplayUnitsIndex)
					{
						// Same per-unit scheme as the dual path: metric units show a leading zero,
						// hide trailing zeros and force decimals, while units 3 and 5 keep the
						// fraction choice.
						case 0:
							setDistanceAndVolumeDefaultUnits(200);
							setLeadingTrailingZeros(true, 2);
							setUseDecimals(true);
							break;

						case 1:
							setDistanceAndVolumeDefaultUnits(201);
							setLeadingTrailingZeros(true, 2);
							setUseDecimals(true);
							break;

						case 2:
							setDistanceAndVolumeDefaultUnits(202);
							setLeadingTrailingZeros(true, 2);
							setUseDecimals(true);
							break;

						case 3:
							setDistanceAndVolumeDefaultUnits(203);
							setLeadingTrailingZeros(false, 1);
							break;

						case 4:
							setDistanceAndVolumeDefaultUnits(204);
							setLeadingTrailingZeros(false, 1);
							setUseDecimals(true);
							break;

						case 5:
							setDistanceAndVolumeDefaultUnits(205);
							setLeadingTrailingZeros(false, 1);
							break;

						// Invalid units are reported through ErrorHandling after the style has
						// already been set.
						default:
							ErrorHandling.errorFound(new StringBuffer().append("Invalid display units setting: ").append(newDisplayUnitsIndex).ToString());
							break;
					}
				}
			}
		}

		private void setDisplayUnitsWithoutZerosChange(int newDisplayUnitsIndex)
		{
			// Applies the units with no equality check and no increment conversion;
			// synchronizeWithDimStyle converts the increment itself.
			localDimStyle.setLengthUnits(newDisplayUnitsIndex, false);
			unitOptions.setCurrentUnitMode(getUnitMode(newDisplayUnitsIndex));
			switch (newDisplayUnitsIndex)
			{
				case 0:
					setDistanceAndVolumeDefaultUnits(200);
					setUseDecimals(true);
					break;

				case 1:
					setDistanceAndVolumeDefaultUnits(201);
					setUseDecimals(true);
					break;

				case 2:
					setDistanceAndVolumeDefaultUnits(202);
					setUseDecimals(true);
					break;

				case 3:
					setDistanceAndVolumeDefaultUnits(203);
					break;

				case 4:
					setDistanceAndVolumeDefaultUnits(204);
					setUseDecimals(true);
					break;

				case 5:
					setDistanceAndVolumeDefaultUnits(205);
					break;

				default:
					ErrorHandling.errorFound(new StringBuffer().append("Invalid display units setting: ").append(newDisplayUnitsIndex).ToString());
					break;
			}
		}

		private void setDistanceAndVolumeDefaultUnits(int internalUnitIndex)
		{
			// The millimeter factory only takes the new format and keeps its millimeter
			// delimiters, while distance and volume are reset to model units.
			localMMDistanceFactory.setCurrentFormat(internalUnitIndex, getDistanceSegmentType(), getDistancePrecision(), getTrailingZerosStatus(), getShowLeadingZeros());
			noteChanges(setDefaultUnits(localDistanceFactory, internalUnitIndex));
			noteChanges(setDefaultUnits(localVolumeFactory, internalUnitIndex));
		}

		private void setLeadingTrailingZeros(bool showLeadingZero, int trailingZerosStatus)
		{
			setShowLeadingZeroInternal(showLeadingZero);
			setTrailingZerosStatusInternal(trailingZerosStatus);
		}

		/// <exclude />
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void setPrefixedProperties(Profile properties, string prefix)
		{
			// Writes the pending style first, then each pending value under the prefix plus a
			// fixed key name.
			localDimStyle.setPrefixedProperties(properties, prefix, 14259685670912L);
			properties.setValue(new StringBuffer().append(prefix).append("Default Units").ToString(), modelUnitString);
			properties.setValue(new StringBuffer().append(prefix).append("Volume Format").ToString(), localVolumeFactory.newFormat());
			properties.setValue(new StringBuffer().append(prefix).append("Distance Format").ToString(), localDistanceFactory.newFormat());
			properties.setValue(new StringBuffer().append(prefix).append("Angle Format").ToString(), localAngleFactory.newFormat());
			properties.setValue(new StringBuffer().append(prefix).append("Mass Units").ToString(), massUnits);
			properties.setValue(new StringBuffer().append(prefix).append("Density").ToString(), density);
			properties.setValue(new StringBuffer().append(prefix).append("Use Density Material").ToString(), useDensityMaterial);
			properties.setValue(new StringBuffer().append(prefix).append("Density Material Name").ToString(), densityMaterialName);
			properties.setValue(new StringBuffer().append(prefix).append("Density Mass Units").ToString(), densityMassUnits);
			properties.setValue(new StringBuffer().append(prefix).append("Density Distance Units").ToString(), densityDistanceUnits);
			properties.setValue(new StringBuffer().append(prefix).append("Auto Explode Distance").ToString(), autoExplodeDistance);
			properties.setValue(new StringBuffer().append(prefix).append("Text Size").ToString(), textSize);
			properties.setValue(new StringBuffer().append(prefix).append("Angle Increments").ToString(), angleIncrements);
			// The distance increment is saved under its own key, separate from the Default Units
			// and format keys.
			properties.setValue(new StringBuffer().append(prefix).append("Distance Increment V7").ToString(), distanceIncrements);
			properties.setValue(new StringBuffer().append(prefix).append("Text Size In Points").ToString(), isTextSizeInPoints);
			properties.setValue(new StringBuffer().append(prefix).append("Use Adaptive Meshing").ToString(), new Boolean(useAdaptiveMeshing));
			properties.setValue(new StringBuffer().append(prefix).append("Segments Per Circle").ToString(), new Integer(segmentsPerCircle));
			properties.setValue(new StringBuffer().append(prefix).append("Mass Properties Accuracy").ToString(), new Double(massPropertiesAccuracy));
			properties.setValue(new StringBuffer().append(prefix).append("Mass Format").ToString(), localMassFactory.newFormat());
			properties.setValue(new StringBuffer().append(prefix).append("Dual Distance Format").ToString(), localDualDistanceFactory.newFormat());
			properties.setValue(new StringBuffer().append(prefix).append("Show Equations").ToString(), showEquations);
		}

		private void setShowLeadingZeroInternal(bool showLeadingZero)
		{
			localDimStyle.showPrimaryLeadingZero = showLeadingZero;
			// The primary leading-zero flag reaches the distance and millimeter factories only;
			// volume and angle are left as they are.
			localDistanceFactory.setCurrentShowLeadingZero(showLeadingZero);
			localMMDistanceFactory.setCurrentShowLeadingZero(showLeadingZero);
		}

		private void setTrailingZerosStatusInternal(int trailingZerosStatus)
		{
			localDimStyle.showPrimaryDimTrailingZeros = trailingZerosStatus == 1 ? true : false;
			// The primary trailing-zero status also applies to the angle factory, not only to the
			// distance ones.
			localDistanceFactory.setCurrentTrailingZerosStatus(trailingZerosStatus);
			localMMDistanceFactory.setCurrentTrailingZerosStatus(trailingZerosStatus);
			localAngleFactory.setCurrentTrailingZerosStatus(trailingZerosStatus);
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DistanceParser : MeasurementParser
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private UnitOptionsMediator mediator;

			public override MeasurementFactory getFactory()
			{
				// Reads the field on every call, so after updateProperties replaces the millimeter
				// factory the parser uses the new one.
				return mediator.localMMDistanceFactory;
			}

			public DistanceParser(UnitOptionsMediator mediator)
			{
				// The mediator reference is stored before the null check, which hands a null
				// mediator to ObjectImpl.getClass.
				this.mediator = mediator;
				if (mediator == null)
				{
					ObjectImpl.getClass(mediator);
				}
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				// Calls ObjectImpl.clone before the shallow MemberwiseClone copy, so the clone
				// shares the same mediator.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AngleParser : MeasurementParser
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private UnitOptionsMediator mediator;

			public override MeasurementFactory getFactory()
			{
				// Returns the mediator's current angle factory on each call, so angle unit and
				// precision changes take effect without rebuilding the parser.
				return mediator.localAngleFactory;
			}

			public AngleParser(UnitOptionsMediator mediator)
			{
				this.mediator = mediator;
				if (mediator == null)
				{
					ObjectImpl.getClass(mediator);
				}
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				// Same clone path as DistanceParser: ObjectImpl.clone, then a shallow copy sharing
				// the mediator.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
