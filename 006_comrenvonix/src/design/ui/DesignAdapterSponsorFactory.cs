/*
 * Builds the DesignAdapterSelector that turns design-model objects into tree-view adapters, and
 * defines the adapters and category nodes that the sponsors produce. newSelector registers one
 * sponsor per model type on the selector and puts the feature-property sponsors into a separate
 * SponsoredFactory, which it hands to the design-state sponsor. Design, assembly, part, inclusion
 * and surface adapters build their child lists from category adapters, raw model objects and
 * forced adapters. Category objects supply sub-sources, and DesignCategoryTreeAdapter forces
 * adapters for them. Icons are localized integers looked up from string keys through per-class
 * maps with fixed fallback keys, and all adapters share the static fonts and the redline-grouping
 * predicate.
 */
using System;

namespace com.renvonix.design.ui
{
	using System.ComponentModel;
	using com.renvonix.design.server;

	using com.renvonix.design.SM;

	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;

	public partial class DesignAdapterSponsorFactory
	{
		/// <summary>
		/// Maps a java.lang.Class to the string key of its normal icon. getIconIndexForClass reads
		/// it, casts the stored value to string and resolves it with LInteger, so every value put
		/// here must be a key string.
		/// </summary>
		private static readonly com.renvonix.utils.LinearMap iconIndexMap;
		/// <summary>
		/// Same role as iconIndexMap, but for the icon shown when the item is suppressed. It is
		/// read only by getSuppressedIconIndexForClass.
		/// </summary>
		private static readonly com.renvonix.utils.LinearMap suppressedIconIndexMap;
		/// <summary>
		/// Same role as iconIndexMap, but for the icon shown when the item is hidden. It is read
		/// only by getHiddenIconIndexForClass.
		/// </summary>
		private static readonly com.renvonix.utils.LinearMap hiddenIconIndexMap;
		/// <summary>
		/// Equality test passed to the HashSet and HashMap in DesignTreeAdapter.initDescendants. It
		/// decides which redline orientations count as the same key when redlines are grouped.
		/// </summary>
		private static readonly com.fenvovio.jgl.BinaryPredicate predicate;
		/// <summary>
		/// Maps an orientation name returned by the custom orientation mediator to the text shown
		/// for a redline group. A name with no entry here is shown as returned.
		/// </summary>
		private static readonly com.fenvovio.jgl.HashMap defaultOrientationStrings;
		/// <summary>
		/// Shared by every adapter that asks for a plain font. BOLD_FONT, ITALICS_FONT and
		/// UNDERLINE_FONT are derived from it, so it must be assigned before them.
		/// </summary>
		public static readonly com.ms.wfc.ui.Font NORMAL_FONT;
		public static readonly com.ms.wfc.ui.Font BOLD_FONT;
		public static readonly com.ms.wfc.ui.Font ITALICS_FONT;
		/// <summary>
		/// Icon index read once, when the type is initialized, from the localized integer key
		/// FEATURE_ICON_SM_HOLE.
		/// </summary>
		public static readonly int SM_HOLE_INDEX;
		public static readonly com.ms.wfc.ui.Font UNDERLINE_FONT;

		static DesignAdapterSponsorFactory()
		{
			// The class-to-icon entries are not known: every class takes the fallback icons.
			iconIndexMap = new com.renvonix.utils.LinearMap();
			suppressedIconIndexMap = new com.renvonix.utils.LinearMap();
			hiddenIconIndexMap = new com.renvonix.utils.LinearMap();
			// An EqualTo predicate, so redline orientations are grouped by whatever equality the
			// orientation objects themselves define.
			predicate = new com.fenvovio.jgl.predicates.EqualTo();
			defaultOrientationStrings = new com.fenvovio.jgl.HashMap();
			NORMAL_FONT = com.ms.wfc.ui.Font.DEFAULT_GUI;
			// Each derived font copies NORMAL_FONT and changes one attribute: weight for bold, the
			// first flag for italics, the second flag for underline.
			BOLD_FONT = new com.ms.wfc.ui.Font(NORMAL_FONT, com.ms.wfc.ui.FontWeight.BOLD, false, false, false);
			ITALICS_FONT = new com.ms.wfc.ui.Font(NORMAL_FONT, com.ms.wfc.ui.FontWeight.NORMAL, true, false, false);
			UNDERLINE_FONT = new com.ms.wfc.ui.Font(NORMAL_FONT, com.ms.wfc.ui.FontWeight.NORMAL, false, true, false);
			SM_HOLE_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SM_HOLE");
		}

		/// <summary>
		/// Creates a selector bound to the given design context and registers a sponsor for each
		/// model type that the tree can show. The selector is passed to every sponsor factory, so
		/// each sponsor can reach the selector and, through it, the context. The returned selector
		/// is complete; the feature-property sponsors are reachable only through the design-state
		/// sponsor.
		/// </summary>
		public static DesignAdapterSelector newSelector(com.renvonix.design.client.DesignContext context)
		{
			// Second factory that holds the sponsors for operation property nodes. It is filled
			// after it has already been given to newStateSponsor, and the same object is passed,
			// so what the state sponsor holds is this factory once it is filled.
			com.renvonix.utils.SponsoredFactory dependentSponsors = new com.renvonix.utils.SponsoredFactory();
			DesignAdapterSelector selector = new DesignAdapterSelector();
			// The context is set before any sponsor is registered, because adapters later read
			// getContext() for show-status flags and the current design.
			selector.setContext(context);
			selector.registerSponsor(newRedlineSponsor(selector));
			selector.registerSponsor(newAnnotationSponsor(selector));
			selector.registerSponsor(newAxisSponsor(selector));
			selector.registerSponsor(newAssemblySponsor(selector));
			selector.registerSponsor(newAssemblyExplodedViewSponsor(selector));
			selector.registerSponsor(newConstraintMatingSponsor(selector));
			selector.registerSponsor(newConstraintMateTargetSponsor(selector));
			selector.registerSponsor(newDesignConfigurationSponsor(selector));
			selector.registerSponsor(newPartInstanceFullPathSponsor(selector));
			selector.registerSponsor(newEdgeSponsor(selector));
			selector.registerSponsor(newFaceSponsor(selector));
			selector.registerSponsor(newIDesignPlaneSponsor(selector));
			selector.registerSponsor(newVertexSponsor(selector));
			selector.registerSponsor(newInclusionSponsor(selector));
			selector.registerSponsor(newPartSponsor(selector));
			selector.registerSponsor(newPathSponsor(selector));
			selector.registerSponsor(newPatternMatingSponsor(selector));
			selector.registerSponsor(newPlaneSponsor(selector));
			selector.registerSponsor(newPointSponsor(selector));
			// Only the design-state sponsor receives dependentSponsors. Feature-property sponsors
			// registered below are therefore reached through design states, not through the
			// selector directly.
			selector.registerSponsor(newStateSponsor(selector, dependentSponsors));
			selector.registerSponsor(newSketchSponsor(selector));
			selector.registerSponsor(newSketchXYZSponsor(selector));
			selector.registerSponsor(newTimeLineSponsor(selector));
			selector.registerSponsor(newSectionViewSponsor(selector));
			selector.registerSponsor(newSurfaceSponsor(selector));
			selector.registerSponsor(newDesignBooleanToolSponsor(selector));
			// From here on, sponsors go into dependentSponsors rather than onto the selector. A
			// new operation property sponsor belongs in this block.
			dependentSponsors.registerSponsor(newChamferDDPropertySponsor(selector));
			dependentSponsors.registerSponsor(newExternalCosmeticThreadPropertySponsor(selector));
			dependentSponsors.registerSponsor(newChamferVertexPropertySponsor(selector));
			dependentSponsors.registerSponsor(newCircularPatternSponsor(selector));
			dependentSponsors.registerSponsor(newTopologyCircularPatternSponsor(selector));
			dependentSponsors.registerSponsor(newExtrudePropertySponsor(selector));
			dependentSponsors.registerSponsor(newHolePropertySponsor(selector));
			dependentSponsors.registerSponsor(newFilletPropertySponsor(selector));
			dependentSponsors.registerSponsor(newImportPropertySponsor(selector));
			dependentSponsors.registerSponsor(newInsertSurfacePropertySponsor(selector));
			dependentSponsors.registerSponsor(newLinearPatternSponsor(selector));
			dependentSponsors.registerSponsor(newTopologyLinearPatternSponsor(selector));
			dependentSponsors.registerSponsor(newLoftPropertySponsor(selector));
			dependentSponsors.registerSponsor(newMirrorPatternSponsor(selector));
			dependentSponsors.registerSponsor(newRevolvePropertySponsor(selector));
			dependentSponsors.registerSponsor(newShellPropertySponsor(selector));
			dependentSponsors.registerSponsor(newScalePropertySponsor(selector));
			dependentSponsors.registerSponsor(newSketchPropertySponsor(selector));
			dependentSponsors.registerSponsor(newSketchXYZPropertySponsor(selector));
			dependentSponsors.registerSponsor(newSolidPrimitivePropertySponsor(selector));
			dependentSponsors.registerSponsor(newSweepPropertySponsor(selector));
			dependentSponsors.registerSponsor(newHelixPropertySponsor(selector));
			dependentSponsors.registerSponsor(newBaseCatalogFeaturePropertySponsor(selector));
			dependentSponsors.registerSponsor(newTrimModelPropertySponsor(selector));
			dependentSponsors.registerSponsor(newThickenSurfacePropertySponsor(selector));
			dependentSponsors.registerSponsor(newDesignBooleanSponsor(selector));
			// SM Features
			dependentSponsors.registerSponsor(newCornerRoundPropertySponsor(selector));
			dependentSponsors.registerSponsor(newCornerChamferPropertySponsor(selector));
			dependentSponsors.registerSponsor(newTabPropertySponsor(selector));
			dependentSponsors.registerSponsor(newDimplePropertySponsor(selector));
			dependentSponsors.registerSponsor(newClosedCornerPropertySponsor(selector));
			dependentSponsors.registerSponsor(newPunchPropertySponsor(selector));
			dependentSponsors.registerSponsor(newFlangePropertySponsor(selector));
			dependentSponsors.registerSponsor(newUnbendPropertySponsor(selector));
			dependentSponsors.registerSponsor(newRebendPropertySponsor(selector));
			dependentSponsors.registerSponsor(newFlattenPropertySponsor(selector));
			dependentSponsors.registerSponsor(newContourFlangePropertySponsor(selector));
			dependentSponsors.registerSponsor(newLoftedFlangePropertySponsor(selector));
			dependentSponsors.registerSponsor(newEdgeDraftPropertySponsor(selector));
			dependentSponsors.registerSponsor(newFaceDraftPropertySponsor(selector));
			dependentSponsors.registerSponsor(newRemoveFacePropertySponsor(selector));
			dependentSponsors.registerSponsor(newOffsetFacePropertySponsor(selector));
			dependentSponsors.registerSponsor(newMoveFacePropertySponsor(selector));
			dependentSponsors.registerSponsor(newPlanePropertySponsor(selector));
			dependentSponsors.registerSponsor(newAxisPropertySponsor(selector));
			dependentSponsors.registerSponsor(newPointPropertySponsor(selector));
			// At this point the selector holds 26 sponsors and dependentSponsors holds 45.
			return selector;
		}

		/// <summary>
		/// Shortest overload. It does not force the category's icon onto its children and does not
		/// collapse them.
		/// </summary>
		public static DesignAdapterSponsorFactory.CategoryTreeAdapter adaptCategory(DesignAdapterSelector selector, string text, int imageIndex, bool isExpanded, com.renvonix.engineering.ui.Category category)
		{
			return adaptCategory(selector, text, imageIndex, false, isExpanded, category, false);
		}

		/// <summary>
		/// Same as the shortest overload, but lets the caller ask for the children to be collapsed
		/// the first time they are listed.
		/// </summary>
		public static DesignAdapterSponsorFactory.CategoryTreeAdapter adaptCategory(DesignAdapterSelector selector, string text, int imageIndex, bool isExpanded, com.renvonix.engineering.ui.Category category, bool inputCollapseChildren)
		{
			return adaptCategory(selector, text, imageIndex, false, isExpanded, category, inputCollapseChildren);
		}

		/// <summary>
		/// Every overload ends here and always builds a DesignCategoryTreeAdapter. forceImageIndex
		/// makes each child adapter take this category's icon, and inputCollapseChildren makes the
		/// children start collapsed.
		/// </summary>
		public static DesignAdapterSponsorFactory.CategoryTreeAdapter adaptCategory(DesignAdapterSelector selector, string text, int imageIndex, bool forceImageIndex, bool isExpanded, com.renvonix.engineering.ui.Category category, bool inputCollapseChildren)
		{
			return new DesignCategoryTreeAdapter(selector, text, imageIndex, isExpanded, category, inputCollapseChildren, forceImageIndex);
		}

		/// <summary>
		/// Looks the class up in iconIndexMap and resolves the stored key to a localized icon
		/// index. A class with no entry falls back to the key FEATURE_ICON_PART, so the method
		/// always returns some index and never a null key.
		/// </summary>
		public static int getIconIndexForClass(java.lang.Class classIdentifier)
		{
			object key = iconIndexMap.get(classIdentifier);
			if(key == null)
			{
				key = "FEATURE_ICON_PART";
			}
			// The cast needs every map value to be a string key; any other value type would throw
			// here.
			return com.renvonix.executive.locale.LInteger.getLocalizedInteger((string)key);
		}

		/// <summary>
		/// Suppressed-icon variant of getIconIndexForClass. It falls back to the key
		/// FEATURE_ICON_PART_SUPPRESSED when the class has no entry.
		/// </summary>
		public static int getSuppressedIconIndexForClass(java.lang.Class classIdentifier)
		{
			object key = suppressedIconIndexMap.get(classIdentifier);
			if(key == null)
			{
				key = "FEATURE_ICON_PART_SUPPRESSED";
			}
			return com.renvonix.executive.locale.LInteger.getLocalizedInteger((string)key);
		}

		/// <summary>
		/// Hidden-icon variant of getIconIndexForClass. It falls back to the key HIDDEN_PART_ICON
		/// when the class has no entry.
		/// </summary>
		public static int getHiddenIconIndexForClass(java.lang.Class classIdentifier)
		{
			object key = hiddenIconIndexMap.get(classIdentifier);
			if(key == null)
			{
				key = "HIDDEN_PART_ICON";
			}
			return com.renvonix.executive.locale.LInteger.getLocalizedInteger((string)key);
		}

		/// <summary>
		/// Thin wrapper over the localized string lookup. The category labels built below go
		/// through it, and ReferenceSurfaceTreeAdapter compares node text against the same lookup.
		/// </summary>
		public static string getString(string identifier)
		{
			return com.renvonix.executive.locale.LString.getLocalizedString(identifier);
		}

		/// <summary>
		/// Chooses the boolean-feature icon key from an operator code: 1 gives subtract, 2 gives
		/// intersect, and 0 or any other value gives unite. Each key has a suppressed variant. For
		/// example, operator 2 with isSuppressed true gives
		/// FEATURE_ICON_BOOLEAN_INTERSECT_SUPPRESSED, and operator 7 with false gives
		/// FEATURE_ICON_BOOLEAN_UNITE.
		/// </summary>
		private static int getIconIndexForDesignBooleanFeature(int booleanOperator, bool isSuppressed)
		{
			string key = null;
			switch(booleanOperator)
			{
				case 1:
					key = isSuppressed ? "FEATURE_ICON_BOOLEAN_SUBTRACT_SUPPRESSED" : "FEATURE_ICON_BOOLEAN_SUBTRACT";
					break;
				case 2:
					key = isSuppressed ? "FEATURE_ICON_BOOLEAN_INTERSECT_SUPPRESSED" : "FEATURE_ICON_BOOLEAN_INTERSECT";
					break;
				case 0:
				default:
					key = isSuppressed ? "FEATURE_ICON_BOOLEAN_UNITE_SUPPRESSED" : "FEATURE_ICON_BOOLEAN_UNITE";
					break;
			}
			return com.renvonix.executive.locale.LInteger.getLocalizedInteger(key);
		}

		/// <summary>
		/// Chooses an icon key from the operation's boolean operator code (0 for the additive icon,
		/// 1 for the cut icon) and from its concrete operation interface. The operation must
		/// implement IBooleanProducer or the cast throws.
		/// </summary>
		private static int getIconIndexForBooleanSketchFeature(IDesignOperation operation, bool isSuppressed)
		{
			string key = null;
			com.renvonix.topology.BooleanOperator booleanOperator = ((IBooleanProducer)operation).getOperator();
			// An operation that matches none of the five interfaces, or an operator code other
			// than 0 or 1, leaves key null.
			switch(booleanOperator.operationCode)
			{
				case 0:
					if(operation is IExtrudeSketchOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_EXTRUDE_SUPPRESSED" : "FEATURE_ICON_EXTRUDE";
					}
					else if(operation is IRevolveSketchOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_REVOLVE_SUPPRESSED" : "FEATURE_ICON_REVOLVE";
					}
					else if(operation is ISweepSketchOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_SWEEP_SUPPRESSED" : "FEATURE_ICON_SWEEP";
					}
					else if(operation is IHelixOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_HELIX_SUPPRESSED" : "FEATURE_ICON_HELIX";
					}
					else if(operation is ILoftOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_LOFT_SUPPRESSED" : "FEATURE_ICON_LOFT";
					}
					break;
				case 1:
					if(operation is IExtrudeSketchOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_EXTRUDE_CUT_SUPPRESSED" : "FEATURE_ICON_EXTRUDE_CUT";
					}
					else if(operation is IRevolveSketchOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_REVOLVE_CUT_SUPPRESSED" : "FEATURE_ICON_REVOLVE_CUT";
					}
					else if(operation is ISweepSketchOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_SWEEP_CUT_SUPPRESSED" : "FEATURE_ICON_SWEEP_CUT";
					}
					else if(operation is IHelixOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_HELIX_CUT_SUPPRESSED" : "FEATURE_ICON_HELIX_CUT";
					}
					else if(operation is ILoftOperation)
					{
						key = isSuppressed ? "FEATURE_ICON_LOFT_CUT_SUPPRESSED" : "FEATURE_ICON_LOFT_CUT";
					}
					break;
			}
			int returnValue;
			if(key != null)
			{
				returnValue = com.renvonix.executive.locale.LInteger.getLocalizedInteger(key);
			}
			else
			{
				// With no matching key the method returns 0 instead of doing a lookup.
				returnValue = 0;
			}
			return returnValue;
		}

		/// <summary>
		/// Loft-only version of the sketch-feature lookup. Only operator codes 0 and 1 set a key
		/// before the localized lookup.
		/// </summary>
		private static int getIconIndexForLoftFeature(IDesignOperation operation, bool isSuppressed)
		{
			string key = null;
			com.renvonix.topology.BooleanOperator booleanOperator = ((IBooleanProducer)operation).getOperator();
			switch(booleanOperator.operationCode)
			{
				case 0:
					key = isSuppressed ? "FEATURE_ICON_LOFT_SUPPRESSED" : "FEATURE_ICON_LOFT";
					break;
				case 1:
					key = isSuppressed ? "FEATURE_ICON_LOFT_CUT_SUPPRESSED" : "FEATURE_ICON_LOFT_CUT";
					break;
			}
			return com.renvonix.executive.locale.LInteger.getLocalizedInteger(key);
		}

		/// <summary>
		/// Formats a parameter for display. Double parameters are formatted through the distance
		/// factory and angle parameters through the angle factory, and the unit suffix follows the
		/// context's default show-dimension-units option. Any other parameter falls back to
		/// ToString of its raw value.
		/// </summary>
		private static string getParameterString(com.renvonix.parametrics.IParameter parameter, com.renvonix.design.client.DesignContext context)
		{
			string returnValue;
			if(parameter is com.renvonix.parametrics.IDoubleParameter)
			{
				bool showUnits = context.getUnitOptions().getDefaultShowDimensionUnits();
				// The measurement starts at 0 only as a carrier; setParameter then binds it to the
				// parameter, so getLineString reflects the parameter's value and not the 0.
				com.renvonix.engineering.Measurement measurement = context.getDistanceFactory().newMeasurement(0d);
				measurement.setParameter(parameter);
				returnValue = measurement.getLineString(showUnits);
			}
			else if(parameter is com.renvonix.parametrics.IAngleParameter)
			{
				bool showUnits = context.getUnitOptions().getDefaultShowDimensionUnits();
				com.renvonix.engineering.Measurement measurement = context.getAngleFactory().newMeasurement(0d);
				measurement.setParameter(parameter);
				returnValue = measurement.getLineString(showUnits);
			}
			else
			{
				returnValue = parameter.getValue().ToString();
			}
			return returnValue;
		}

		/// <summary>
		/// Each newXxxSponsor method below pairs one sponsor class with the model type it handles,
		/// passed as a java.lang.Class. Some constructors also take the selector and some do not,
		/// which decides whether that sponsor receives it.
		/// </summary>
		private static com.renvonix.utils.FactorySponsor newAnnotationSponsor(DesignAdapterSelector selector)
		{
			return new DefaultTreeAdapterSponsor(java.lang.Class.FromType(typeof(com.renvonix.engineering.IAnnotationHolder)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newRedlineSponsor(DesignAdapterSelector selector)
		{
			return new RedlineSponsor(java.lang.Class.FromType(typeof(com.renvonix.engineering.IRedlineHolder)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newAxisSponsor(DesignAdapterSelector selector)
		{
			return new ReferenceAxisSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.AxisInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newAssemblySponsor(DesignAdapterSelector selector)
		{
			return new AssemblySponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.AssemblyInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newChamferDDPropertySponsor(DesignAdapterSelector selector)
		{
			return new ChamferPropertiesSponsor(java.lang.Class.FromType(typeof(IChamferDDOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newExternalCosmeticThreadPropertySponsor(DesignAdapterSelector selector)
		{
			return new ExternalThreadPropertiesSponsor(java.lang.Class.FromType(typeof(IExternalCosmeticThreadOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newChamferVertexPropertySponsor(DesignAdapterSelector selector)
		{
			return new VertexChamferPropertiesSponsor(java.lang.Class.FromType(typeof(IChamferVertexOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newCircularPatternSponsor(DesignAdapterSelector selector)
		{
			return new CircularPatternPropertiesSponsor(java.lang.Class.FromType(typeof(ICircularPatternOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newTopologyCircularPatternSponsor(DesignAdapterSelector selector)
		{
			return new TopologyCircularPatternPropertiesSponsor(java.lang.Class.FromType(typeof(ITopologyCircularPatternOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newDesignConfigurationSponsor(DesignAdapterSelector selector)
		{
			return new DesignConfigurationSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.DesignConfigurationInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newTrimModelPropertySponsor(DesignAdapterSelector selector)
		{
			// This sponsor is built without the selector, even though the method receives one.
			return new TrimModelPropertiesSponsor(java.lang.Class.FromType(typeof(ITrimModelOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newThickenSurfacePropertySponsor(DesignAdapterSelector selector)
		{
			return new ThickenSurfacePropertiesSponsor(java.lang.Class.FromType(typeof(IThickenSurfaceOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newClosedCornerPropertySponsor(DesignAdapterSelector selector)
		{
			return new ClosedCornerPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IClosedCornerOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newDimplePropertySponsor(DesignAdapterSelector selector)
		{
			return new DimplePropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IDimpleOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPunchPropertySponsor(DesignAdapterSelector selector)
		{
			return new PunchPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IPunchOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newFlangePropertySponsor(DesignAdapterSelector selector)
		{
			return new FlangePropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IFlangeOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newContourFlangePropertySponsor(DesignAdapterSelector selector)
		{
			return new ContourFlangePropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IContourFlangeOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newLoftedFlangePropertySponsor(DesignAdapterSelector selector)
		{
			return new LoftedFlangePropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.ILoftedFlangeOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newUnbendPropertySponsor(DesignAdapterSelector selector)
		{
			return new UnbendPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IUnbendOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newRebendPropertySponsor(DesignAdapterSelector selector)
		{
			return new RebendPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IRebendOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newFlattenPropertySponsor(DesignAdapterSelector selector)
		{
			return new FlattenPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.IFlattenOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newEdgeDraftPropertySponsor(DesignAdapterSelector selector)
		{
			// Keyed on IDraftOperation.
			return new DraftFacesPropertiesSponsor(java.lang.Class.FromType(typeof(IDraftOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newFaceDraftPropertySponsor(DesignAdapterSelector selector)
		{
			// Keyed on the same IDraftOperation type as newEdgeDraftPropertySponsor, so
			// dependentSponsors holds two sponsors for that type.
			return new DraftAnglePropertiesSponsor(java.lang.Class.FromType(typeof(IDraftOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newRemoveFacePropertySponsor(DesignAdapterSelector selector)
		{
			return new RemoveFacePropertiesSponsor(java.lang.Class.FromType(typeof(IRemoveFaceOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newMoveFacePropertySponsor(DesignAdapterSelector selector)
		{
			return new MoveFacePropertiesSponsor(java.lang.Class.FromType(typeof(IMoveFaceOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newOffsetFacePropertySponsor(DesignAdapterSelector selector)
		{
			return new OffsetFacePropertiesSponsor(java.lang.Class.FromType(typeof(IOffsetFaceOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newEdgeSponsor(DesignAdapterSelector selector)
		{
			return new DefaultTreeAdapterSponsor2(java.lang.Class.FromType(typeof(com.renvonix.design.client.EdgeInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newExtrudePropertySponsor(DesignAdapterSelector selector)
		{
			return new ExtrudePropertiesSponsor(java.lang.Class.FromType(typeof(IExtrudeSketchOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newHelixPropertySponsor(DesignAdapterSelector selector)
		{
			return new HelixPropertiesSponsor(java.lang.Class.FromType(typeof(IHelixOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newBaseCatalogFeaturePropertySponsor(DesignAdapterSelector selector)
		{
			return new CatalogFeaturePropertiesSponsor(java.lang.Class.FromType(typeof(IBaseCatalogFeatureOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newHolePropertySponsor(DesignAdapterSelector selector)
		{
			return new HolePropertiesSponsor(java.lang.Class.FromType(typeof(IHoleOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newFaceSponsor(DesignAdapterSelector selector)
		{
			return new DefaultTreeAdapterSponsor3(java.lang.Class.FromType(typeof(com.renvonix.design.client.FaceInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newIDesignPlaneSponsor(DesignAdapterSelector selector)
		{
			return new NamedPlaneSponsor(java.lang.Class.FromType(typeof(IDesignPlane)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newFilletPropertySponsor(DesignAdapterSelector selector)
		{
			return new FilletPropertiesSponsor(java.lang.Class.FromType(typeof(IFilletOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newImportPropertySponsor(DesignAdapterSelector selector)
		{
			return new EmptyPropertiesSponsor(java.lang.Class.FromType(typeof(IImportFileOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newInsertSurfacePropertySponsor(DesignAdapterSelector selector)
		{
			return new EmptyPropertiesSponsor2(java.lang.Class.FromType(typeof(IInsertSurfaceOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newDesignBooleanSponsor(DesignAdapterSelector selector)
		{
			return new DesignBooleanPropertiesSponsor(java.lang.Class.FromType(typeof(IDesignBooleanOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newDesignBooleanToolSponsor(DesignAdapterSelector selector)
		{
			// Covers ToolInfoHolder objects. It is registered on the selector itself, not in
			// dependentSponsors, unlike the DesignBoolean properties sponsor.
			return new ToolInfoSponsor(java.lang.Class.FromType(typeof(ToolInfoHolder)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newInclusionSponsor(DesignAdapterSelector selector)
		{
			return new InclusionSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.InclusionInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newLinearPatternSponsor(DesignAdapterSelector selector)
		{
			return new LinearPatternPropertiesSponsor(java.lang.Class.FromType(typeof(ILinearPatternOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newTopologyLinearPatternSponsor(DesignAdapterSelector selector)
		{
			return new TopologyLinearPatternPropertiesSponsor(java.lang.Class.FromType(typeof(ITopologyLinearPatternOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newLoftPropertySponsor(DesignAdapterSelector selector)
		{
			return new LoftPropertiesSponsor(java.lang.Class.FromType(typeof(ILoftOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newAssemblyExplodedViewSponsor(DesignAdapterSelector selector)
		{
			return new ExplodedViewSponsor(java.lang.Class.FromType(typeof(IAssemblyExplodedView)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newConstraintMateTargetSponsor(DesignAdapterSelector selector)
		{
			// Keyed on the wrapper class, not on the mate target itself. A target shown under a
			// constraint gets a ConstraintMateTargetTreeAdapter only when it is passed in wrapped.
			return new ConstraintMateTargetSponsor(java.lang.Class.FromType(typeof(DesignAdapterSponsorFactory.ConstraintMateTargetWrapper)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPartInstanceFullPathSponsor(DesignAdapterSelector selector)
		{
			// Keyed on PartInstanceFullPathWrapper, so a part shown with its owner path needs to
			// be wrapped before it is adapted.
			return new PartInstanceFullPathSponsor(java.lang.Class.FromType(typeof(PartInstanceFullPathWrapper)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newConstraintMatingSponsor(DesignAdapterSelector selector)
		{
			return new MatingSponsor(java.lang.Class.FromType(typeof(IConstraintMating)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newMirrorPatternSponsor(DesignAdapterSelector selector)
		{
			return new MirrorPatternPropertiesSponsor(java.lang.Class.FromType(typeof(IMirrorPatternOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newPartSponsor(DesignAdapterSelector selector)
		{
			return new PartSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.PartInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPathSponsor(DesignAdapterSelector selector)
		{
			return new DefaultTreeAdapterSponsor4(java.lang.Class.FromType(typeof(com.renvonix.geometry.PathXYZ)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPatternMatingSponsor(DesignAdapterSelector selector)
		{
			return new PatternMatingSponsor(java.lang.Class.FromType(typeof(IPatternMating)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPlaneSponsor(DesignAdapterSelector selector)
		{
			return new ReferencePlaneSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.PlaneInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newSurfaceSponsor(DesignAdapterSelector selector)
		{
			return new ReferenceSurfaceSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.SurfaceInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPointSponsor(DesignAdapterSelector selector)
		{
			return new ReferencePointSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.client.PointInstance)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newPlanePropertySponsor(DesignAdapterSelector selector)
		{
			return new DesignPlanePropertiesSponsor(java.lang.Class.FromType(typeof(IDesignPlaneOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newAxisPropertySponsor(DesignAdapterSelector selector)
		{
			return new DesignAxisPropertiesSponsor(java.lang.Class.FromType(typeof(IDesignAxisOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newPointPropertySponsor(DesignAdapterSelector selector)
		{
			return new DesignPointPropertiesSponsor(java.lang.Class.FromType(typeof(IDesignPointOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newRevolvePropertySponsor(DesignAdapterSelector selector)
		{
			return new RevolvePropertiesSponsor(java.lang.Class.FromType(typeof(IRevolveSketchOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newCornerRoundPropertySponsor(DesignAdapterSelector selector)
		{
			return new CornerRoundPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.ICornerRoundOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newCornerChamferPropertySponsor(DesignAdapterSelector selector)
		{
			return new CornerChamferPropertiesSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.SM.ICornerChamferOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newSectionViewSponsor(DesignAdapterSelector selector)
		{
			return new SectionViewSponsor(java.lang.Class.FromType(typeof(DesignSectionView)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newShellPropertySponsor(DesignAdapterSelector selector)
		{
			return new ShellPropertiesSponsor(java.lang.Class.FromType(typeof(IShellOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newScalePropertySponsor(DesignAdapterSelector selector)
		{
			return new ScalePropertiesSponsor(java.lang.Class.FromType(typeof(IScaleOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newSketchPropertySponsor(DesignAdapterSelector selector)
		{
			return new DefineSketchPropertiesSponsor(java.lang.Class.FromType(typeof(IDefineSketchOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newSketchXYZPropertySponsor(DesignAdapterSelector selector)
		{
			return new DefineSketchXYZPropertiesSponsor(java.lang.Class.FromType(typeof(IDefineSketchXYZOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newSketchSponsor(DesignAdapterSelector selector)
		{
			return new SketchSponsor(java.lang.Class.FromType(typeof(IDesignSketch)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newSketchXYZSponsor(DesignAdapterSelector selector)
		{
			return new SketchXYZSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDesignSketchXYZ)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newSolidPrimitivePropertySponsor(DesignAdapterSelector selector)
		{
			return new SolidPrimitivePropertiesSponsor(java.lang.Class.FromType(typeof(ISolidPrimitiveOperation)));
		}
		private static com.renvonix.utils.FactorySponsor newStateSponsor(DesignAdapterSelector selector, com.renvonix.utils.SponsoredFactory factory)
		{
			// The only factory method that forwards the dependent SponsoredFactory.
			return new DesignStateSponsor(java.lang.Class.FromType(typeof(IDesignState)), selector, factory);
		}
		private static com.renvonix.utils.FactorySponsor newSweepPropertySponsor(DesignAdapterSelector selector)
		{
			return new SweepPropertiesSponsor(java.lang.Class.FromType(typeof(ISweepSketchOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newTabPropertySponsor(DesignAdapterSelector selector)
		{
			return new TabPropertiesSponsor(java.lang.Class.FromType(typeof(ITabOperation)), selector);
		}
		private static com.renvonix.utils.FactorySponsor newTimeLineSponsor(DesignAdapterSelector selector)
		{
			// Covers PlaceHolder, the marker object that statesCategory inserts into the feature
			// list at the current state.
			return new TimeLineBarSponsor(java.lang.Class.FromType(typeof(PlaceHolder)));
		}
		private static com.renvonix.utils.FactorySponsor newVertexSponsor(DesignAdapterSelector selector)
		{
			return new DefaultTreeAdapterSponsor5(java.lang.Class.FromType(typeof(com.renvonix.design.client.VertexInstance)), selector);
		}

		/// <summary>
		/// Base node for a category folder. The same imageIndex serves as both the standard and the
		/// selected icon, and the node is never multi-selectable. collapseChildren and
		/// isInitialized are public so that subclasses can run the one-time collapse.
		/// </summary>
		public class CategoryTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			/// <summary>
			/// When true, the children's adapters are set to collapsed the first time the
			/// sub-sources are listed.
			/// </summary>
			public bool collapseChildren = false;
			/// <summary>
			/// Becomes true after the one-time collapse has run, so that later expansions keep
			/// whatever state the user chose.
			/// </summary>
			public bool isInitialized = false;
			public CategoryTreeAdapter(com.renvonix.utils.AdapterSelector selector, string text, int imageIndex, bool isExpanded, com.renvonix.engineering.ui.Category category, bool inputCollapseChildren)
				: base(selector, category, text, imageIndex, imageIndex, false, isExpanded)
			{
				collapseChildren = inputCollapseChildren;
			}
		}

		/// <summary>
		/// category node that forces adapters for its category's sources
		/// </summary>
		public class DesignCategoryTreeAdapter : DesignAdapterSponsorFactory.CategoryTreeAdapter
		{
			/// <summary>
			/// The category whose sub-sources this node lists. It is kept separately because the
			/// base adapter is given the category only as its source object.
			/// </summary>
			public readonly com.renvonix.engineering.ui.Category sourceCategory;
			/// <summary>
			/// When true, every child TreeAdapter's standard icon is replaced with this category's
			/// icon each time the sub-sources are listed.
			/// </summary>
			public readonly bool forceImageIndex;
			/// <summary>
			/// Held as a DesignAdapterSelector so that getSubSources can call forceAdapters, which
			/// the base AdapterSelector type does not declare in the shown code.
			/// </summary>
			public readonly DesignAdapterSelector categorySelector;
			public DesignCategoryTreeAdapter(DesignAdapterSelector selector, string text, int imageIndex, bool isExpanded, com.renvonix.engineering.ui.Category category, bool inputCollapseChildren, bool forceImageIndex)
				: base(selector, text, imageIndex, isExpanded, category, inputCollapseChildren)
			{
				this.sourceCategory = category;
				this.categorySelector = selector;
				this.forceImageIndex = forceImageIndex;
			}
			/// <summary>
			/// Expandability is left entirely to the category, whatever parentNode is.
			/// </summary>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode)
			{
				return this.sourceCategory.hasSubSources();
			}
			/// <summary>
			/// Lists the category's sub-sources and makes sure an adapter exists for each of them
			/// before the tree asks for it. The adapters are adjusted in place, but the method
			/// returns the raw sub-sources, so the tree looks their adapters up again through the
			/// selector.
			/// </summary>
			public override com.fenvovio.jgl.Container getSubSources()
			{
				com.fenvovio.jgl.Container subSources = this.sourceCategory.getSubSources();
				// forceAdapters is relied on to return a sequence of adapters for the sub-sources.
				// A null result skips both loops below.
				com.fenvovio.jgl.Sequence adapters = this.categorySelector.forceAdapters(subSources);
				// The icon override runs on every call, so adapters created later still take the
				// category icon.
				if(this.forceImageIndex && adapters != null)
				{
					com.fenvovio.jgl.ForwardIterator itor = adapters.start();
					while(itor.hasMoreElements())
					{
						object adapter = itor.nextElement();
						if(adapter is com.renvonix.ui.TreeAdapter)
						{
							((com.renvonix.ui.TreeAdapter)adapter).setStandardIconIndex(this.getIconIndex());
						}
					}
				}
				// The collapse runs only once, on the first call that finds at least one adapter.
				// An empty first listing does not set isInitialized, so the collapse still happens
				// when children appear later.
				if(this.collapseChildren && !this.isInitialized && adapters != null && adapters.size() > 0)
				{
					this.isInitialized = true;
					com.fenvovio.jgl.ForwardIterator itor = adapters.start();
					while(!itor.atEnd())
					{
						object adapter = itor.nextElement();
						if(adapter is com.renvonix.ui.TreeAdapter)
						{
							((com.renvonix.ui.TreeAdapter)adapter).setExpanded(false);
						}
					}
				}
				return subSources;
			}
			/// <summary>
			/// Greys the category label whenever its category reports itself not visible, for
			/// example when Show Planes is off for planesCategory.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor()
			{
				return !this.sourceCategory.isVisible() ? com.ms.wfc.ui.Color.LIGHTGRAY : base.getTextColor();
			}
		}

		/// <summary>
		/// Marker base type for the feature-states category; statesCategory derives from it.
		/// </summary>
		public abstract class StateCategory : com.renvonix.engineering.ui.Category
		{
		}

		/// <summary>
		/// Category that remembers the design instance it belongs to. configurationsCategory passes
		/// that design through this constructor.
		/// </summary>
		public abstract class ConfigurationCategory : com.renvonix.engineering.ui.Category
		{
			public com.renvonix.design.client.DesignInstance owningDesignInstance;
			public ConfigurationCategory(com.renvonix.design.client.DesignInstance design)
			{
				owningDesignInstance = design;
			}
			/// <summary>
			/// True while the owning design instance is the current design.
			/// </summary>
			public virtual bool isOnCurrentDesign()
			{
				return owningDesignInstance.isCurrent();
			}
		}

		/// <summary>
		/// Marker base type for the section-views category; sectionViewCategory derives from it.
		/// </summary>
		public abstract class SectionViewsCategory : com.renvonix.engineering.ui.Category
		{
		}

		/// <summary>
		/// matches a class against classes assignable to it
		/// </summary>
		public class ClassAssignablePredicate : com.fenvovio.jgl.BinaryPredicate
		{
			/// <summary>
			/// Returns true when the second class is the first class or a subtype of it. Both
			/// arguments must be java.lang.Class objects or the casts throw.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				return ((java.lang.Class)first).isAssignableFrom((java.lang.Class)second);
			}
		}

		/// <summary>
		/// Applies the same assignability test as ClassAssignablePredicate under a separate type.
		/// </summary>
		public class SuppressedClassAssignablePredicate : com.fenvovio.jgl.BinaryPredicate
		{
			public virtual bool execute(object first, object second)
			{
				return ((java.lang.Class)first).isAssignableFrom((java.lang.Class)second);
			}
		}

		/// <summary>
		/// Applies the same assignability test as ClassAssignablePredicate under a separate type.
		/// </summary>
		public class HiddenClassAssignablePredicate : com.fenvovio.jgl.BinaryPredicate
		{
			public virtual bool execute(object first, object second)
			{
				return ((java.lang.Class)first).isAssignableFrom((java.lang.Class)second);
			}
		}

		/// <summary>
		/// compares orientations within float precision
		/// </summary>
		public class TransformPrecisionPredicate : com.fenvovio.jgl.BinaryPredicate
		{
			public virtual bool execute(object first, object second)
			{
				// Returns false, instead of throwing, when either argument is not a TransformXYZ.
				return (first is com.renvonix.geometry.TransformXYZ) && (second is com.renvonix.geometry.TransformXYZ) && ((com.renvonix.geometry.TransformXYZ)first).equalsFloatPrecision((com.renvonix.geometry.TransformXYZ)second);
			}
		}

		/// <summary>
		/// Base for sponsors that need a default icon for the class they sponsor. The icon is fixed
		/// at construction through getIconIndexForClass, so later changes to iconIndexMap do not
		/// reach an existing sponsor.
		/// </summary>
		public abstract class AdapterSponsor : com.renvonix.utils.FactorySponsor
		{
			public int imageIndex;
			public AdapterSponsor(java.lang.Class sponsorClass) : base(sponsorClass)
			{
				imageIndex = DesignAdapterSponsorFactory.getIconIndexForClass(sponsorClass);
			}
		}

		/// <summary>
		/// Node for one section view. Its text and icon are read from the section on every call,
		/// not stored.
		/// </summary>
		private class DesignSectionViewTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			public DesignSectionViewTreeAdapter(DesignAdapterSelector selector, object source, string text, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, text, standardIconIndex, selectedIconIndex, isMultiSelectable)
			{
			}
			public override string getText()
			{
				DesignSectionView section = (DesignSectionView)this.getSource();
				return section.getName();
			}
			/// <summary>
			/// The icon switches to the grey section-view key whenever the section is not active.
			/// </summary>
			public override int getIconIndex()
			{
				DesignSectionView section = (DesignSectionView)this.getSource();
				int returnValue;
				if(!section.isActive())
				{
					returnValue = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SECTION_VIEW_GRAY");
				}
				else
				{
					returnValue = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SECTION_VIEW");
				}
				return returnValue;
			}
		}

		/// <summary>
		/// Node for an assembly instance. On top of the nodes from DesignTreeAdapter, it owns the
		/// constraints, exploded-views and boolean-tools category nodes.
		/// </summary>
		private class AssemblyTreeAdapter : DesignAdapterSponsorFactory.DesignTreeAdapter
		{
			/// <summary>
			/// assembly mate nodes
			/// </summary>
			private com.renvonix.ui.TreeAdapter matingsAdapter;
			/// <summary>
			/// Added to the children only when the assembly is current and the context is not a
			/// design-boolean context.
			/// </summary>
			private com.renvonix.ui.TreeAdapter explodedViewsAdapter = null; // Exploded Views
			/// <summary>
			/// Shown only for a dedicated assembly, as the last child in the else branch of
			/// getDescendants.
			/// </summary>
			private com.renvonix.ui.TreeAdapter booleanToolsAdapter; // boolean

			/// <summary>
			/// The base constructor builds the shared category adapters before this body runs. The
			/// three adapters below must be assigned before the final getDescendants call, because
			/// that call reads them to build the initial children.
			/// </summary>
			public AssemblyTreeAdapter(DesignAdapterSelector selector, com.renvonix.design.client.AssemblyInstance assembly) : base(selector, assembly, getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignAssembly))))
			{
				MatingsCategory matingsCategory = new MatingsCategory(assembly); // assembly mate nodes
				// The constraints node uses the overload with inputCollapseChildren true, so the
				// matings under it start collapsed the first time they are listed.
				matingsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("CONSTRAINTS"), getIconIndexForClass(java.lang.Class.FromType(typeof(IConstraintMating))), true, matingsCategory, true);

				explodedViewsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("EXPLODED_VIEWS"), DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(IAssemblyExplodedView))), true, new explodedViewsCategory(this, assembly));

				booleanToolsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("DLG_DESIGN_BOOLEAN_TOOLS"), com.renvonix.executive.locale.LInteger.getLocalizedInteger("BOOLEAN_TOOLS_ICON"), true, new booleanToolsCategory(this, assembly, selector));

				// init descendants contents
				this.getDescendants();
			}

			/// <summary>
			/// Lists the exploded views of the adapted assembly. It cannot be selected.
			/// </summary>
			public class explodedViewsCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.AssemblyInstance assembly;
				public override bool hasSubSources()
				{
					// True only when the assembly has at least one exploded view.
					return (assembly.getAssembly().getAssemblyExplodedViews().size() > 0) ? true : false;
				}
				public override com.fenvovio.jgl.Container getSubSources()
				{
					return assembly.getAssembly().getAssemblyExplodedViews();
				}
				public override Boolean canSelect()
				{
					return false;
				}
				public explodedViewsCategory(AssemblyTreeAdapter divid, com.renvonix.design.client.AssemblyInstance assembly)
				{
					this.assembly = assembly;
				}
			}

			/// <summary>
			/// Lists the parts and non-constraint matings used by the boolean tools of a dedicated
			/// assembly. It cannot be selected.
			/// </summary>
			public class booleanToolsCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.AssemblyInstance assembly;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					// Always reports children, even when getSubSources would return an empty
					// sequence.
					return true;
				}

				/// <summary>
				/// Builds a fresh sequence on every call: first the displayable sub-inclusions that
				/// are neither preview inclusions nor blank parts, then every non-constraint
				/// mating.
				/// </summary>
				public override com.fenvovio.jgl.Container getSubSources()
				{
					//: place a Sequence of all children nodes of this DesignInstance in subnodes
					com.fenvovio.jgl.Sequence subnodes = new com.fenvovio.jgl.Array();
					// Subinclusions & renames //
					//limit this to exclude the preview inclusion
					java.util.Enumeration instances = assembly.getDisplayableSubInclusions().elements();
					while (instances.hasMoreElements())
					{
						com.renvonix.design.client.InclusionInstance instance = (com.renvonix.design.client.InclusionInstance)instances.nextElement();
						// Preview inclusions are skipped before isBlankPart is checked, so they
						// never reach the list.
						if(instance.getInclusion() is com.renvonix.design.server.PreviewInclusion)
						{
							continue;
						}
						// should list all inclues that are not BLANK
						if(!instance.getInclusion().isBlankPart())
						{
							subnodes.add(instance);
						}
					}

					//: place a Sequence of all Mating nodes for this DesignInstance in Matings
					com.fenvovio.jgl.Sequence matings = assembly.getAssembly().getNonConstraintMatings();
					com.fenvovio.jgl.ForwardIterator iterator = matings.start();
					while(!iterator.atEnd())
					{
						//  1) get mating 2) create an adapter for it (force) 3) set its owner 4) add it to subnodes
						IMating mating = (IMating)iterator.nextElement();
						// The cast expects the selector to return a PatternMatingTreeAdapter for
						// each non-constraint mating. Setting the owner here matters because that
						// adapter resolves its pattern inclusions through the owning assembly when
						// it lists its own children.
						PatternMatingTreeAdapter matingAdapter = (PatternMatingTreeAdapter)selector.forceAdapter(mating);
						matingAdapter.setOwner(assembly);
						// The mating object itself is added, not its adapter. The caller looks the
						// adapter up again and finds the one just given its owner.
						subnodes.add(mating);
					}

					return subnodes;
				}

				public override Boolean canSelect()
				{
					return false;
				}
				public booleanToolsCategory(AssemblyTreeAdapter divid, com.renvonix.design.client.AssemblyInstance assembly, DesignAdapterSelector selector)
				{
					this.assembly = assembly;
					this.selector = selector;
				}
			}

			/// <summary>
			/// handles Mating descendants for an Assembly
			/// overridden version of getDescendants() for DesignTreeAdapter
			/// </summary>
			/// <returns> Sequence of Mating
			/// </returns>
			public override com.fenvovio.jgl.Container getDescendants()
			{
				// Without inclusion context, the children are built as for a design that is
				// neither suppressed nor a blank part.
				return this.getDescendants(false, false);
			}
			/// <summary>
			/// Builds the assembly's children in this order: configurations, reference geometry,
			/// redlines and views, matings nodes, component adapters, and finally pattern matings
			/// or the boolean-tools node. Unlike the DesignTreeAdapter version, the list never
			/// contains the feature-states or surfaces nodes. The components are labelled with
			/// indexed labels first, so their adapters show the new text.
			/// </summary>
			public override com.fenvovio.jgl.Container getDescendants(bool inclusionSuppressed, bool inclusionIsBlankPart)
			{
				bool blankPartFlag = true;

				//:  instantiate new blank Sequences
				com.fenvovio.jgl.Sequence partInclusions, assemblyInclusions, sortedPartIncl, sortedAssemblyIncl;

				partInclusions = new com.fenvovio.jgl.Array();
				assemblyInclusions = new com.fenvovio.jgl.Array();
				sortedPartIncl = new com.fenvovio.jgl.Array();
				sortedAssemblyIncl = new com.fenvovio.jgl.Array();

				//: Generate sequences of the included parts and of the included assemblies
				java.util.Enumeration inclusionEnumerator = ((com.renvonix.design.client.AssemblyInstance)this.getSource()).getDisplayableSubInclusions().elements();
				com.fenvovio.jgl.Sequence matings = ((com.renvonix.design.client.AssemblyInstance)this.getSource()).getAssembly().getNonConstraintMatings();
				DesignAdapterSelector selector = (DesignAdapterSelector)getSelector();
				// When this status is off, inclusions suppressed in the assembly's current
				// configuration are left out. The configuration ID is fetched only in that case.
				bool showSuppressed = selector.getContext().getShowStatus("Show suppressed assm components");

				// if on suppressed false, then look at ids;
				java.lang.Integer id = null;
				if(!showSuppressed) {
					id = ((com.renvonix.design.client.AssemblyInstance)this.getSource()).getConfigurationID();
				}
				while(inclusionEnumerator.hasMoreElements())
				{
					//: for each inclusion, determine if it is 
					com.renvonix.design.client.InclusionInstance instance = (com.renvonix.design.client.InclusionInstance)inclusionEnumerator.nextElement();
					// Preview inclusions are always skipped, whatever the suppression setting.
					if(instance.getInclusion() is com.renvonix.design.server.PreviewInclusion) {
						continue;
					}
					if(showSuppressed || !(instance.getInclusion().isSuppressed(id))){

						// An inclusion whose included design is null is listed as a part, so a
						// missing component file still gets a node. Inclusions of any other design
						// type are dropped.
						com.renvonix.design.client.DesignInstance included = instance.getIncludedDesign();
						//: if it is another assembly, 
						if(included is com.renvonix.design.client.AssemblyInstance)
						{
							// add a reference to it to the Assembly Sequence
							assemblyInclusions.add(instance);
						}
						//: if it is a Part or is not a design e.g. if there is a non-existant Part file
						else if(included == null || included is com.renvonix.design.client.PartInstance)
						{
							// add a reference to it to the Parts Sequence
							partInclusions.add(instance);
						}
					}
				}

				// setting the inclusions text labels to indexed labels
				String partLabel = (this.isRoot())? getString("PART_LABEL") : this.getText() + ":" + getString("PART_LABEL");
				// The root assembly uses the bare localized label. A nested assembly prefixes its
				// own text and a colon, so its components are labelled under that text.
				String asmLabel = (this.isRoot())? getString("ASSEMBLY_LABEL") : this.getText() + ":" + getString("ASSEMBLY_LABEL");
				
				selector.assignIndexedTextLabels(partInclusions, partLabel);
				selector.assignIndexedTextLabels(assemblyInclusions, asmLabel);

				com.fenvovio.jgl.Sequence baseList = new com.fenvovio.jgl.Array();
				// This refreshes the redline list before the redlines node is added, so the
				// redlines category reports the current state.
				this.initDescendants();
				com.renvonix.design.client.AssemblyInstance owner;
				// The configurations node is added for the current, non-dedicated assembly, or for
				// an assembly whose owning assembly is current.
				if(this.design.isCurrent() && !this.design.isDedicatedAssembly())
				{
					baseList.add(this.configurationsAdapter);
				}// the following check checks if the owning assembly is the active assembly, if it is then the configuration node is added to the tree.
				else if(this.design.getOwner() != null)
				{
					owner = this.design.getOwner().getOwner();
					if(owner.isCurrent())
					{
						baseList.add(this.configurationsAdapter);
					}
				}

				// Axes, planes and points appear when this design is part of the current edit with
				// visible geometry, or when it is the current design.
				if((this.design.isPartofCurrentEdit() && this.design.isGeometryVisible()) || this.design.isCurrent())
				{
					baseList.add(this.axesAdapter);
					baseList.add(this.planesAdapter);
					baseList.add(this.pointsAdapter);
				}
				// When the assembly is current, the redlines node is added; section and exploded
				// views are added outside a design-boolean context; and the assembly-level matings
				// node is added when Show All Matings is on.
				if(this.isCurrent())
				{
					baseList.add(this.redlinesAdapter);
					if(!selector.getContext().getIsDesignBooleanContext())
					{
						baseList.add(this.sectionViewsAdapter);
						baseList.add(this.explodedViewsAdapter); // Exploded Views
					}
					bool isAssemblyMats = selector.getContext().getShowStatus("Show All Matings");
					if(isAssemblyMats)
					{
						baseList.add(this.matingsAdapter);
					}
				}
				else
				{
					// For a non-current nested assembly, its associated matings node is shown only
					// when its owning assembly is current, Show Matings By Constituent is on, and
					// the inclusion is not suppressed.
					bool isAssemblyMats = ((DesignAdapterSelector)getSelector()).getContext().getShowStatus("Show Matings By Constituent");
					// add mates node here if this is not the top level local file and its owner is on the active design
					if(!(this.isRoot()) && this.design.getOwner() != null && this.design.getOwner().getOwner().isCurrent())
					{
						if(isAssemblyMats && !inclusionSuppressed)
						{
							if(this.associatedMatingsAdapter != null)
							{
								baseList.add(this.associatedMatingsAdapter);
							}
						}
					}
				}
				// forceAdapters runs only for non-empty lists. Otherwise the empty arrays created
				// above are enumerated, so the loops below run zero times.
				if(!(partInclusions.isEmpty()))
				{
					sortedPartIncl = selector.forceAdapters(partInclusions);
				}
				if(!(assemblyInclusions.isEmpty()))
				{
					sortedAssemblyIncl = selector.forceAdapters(assemblyInclusions);
				}
				// For an ordinary assembly, part adapters come first and assembly adapters after
				// them. Null entries returned by forceAdapters are skipped.
				if(!this.design.isDedicatedAssembly())
				{
					java.util.Enumeration adapters = sortedPartIncl.elements();
					while(adapters.hasMoreElements())
					{
						com.renvonix.utils.IAdapter adapter1 = (com.renvonix.utils.IAdapter)adapters.nextElement();
						if(adapter1 != null)
						{
							baseList.add(adapter1);
						}
					}
					adapters = sortedAssemblyIncl.elements();
					while(adapters.hasMoreElements())
					{
						com.renvonix.utils.IAdapter adapter2 = (com.renvonix.utils.IAdapter)adapters.nextElement();
						if(adapter2 != null)
						{
							baseList.add(adapter2);
						}
					}
					if(this.isCurrent())
					{
						com.renvonix.design.client.AssemblyInstance assemblyInstance = (com.renvonix.design.client.AssemblyInstance)this.getSource();
						com.fenvovio.jgl.ForwardIterator matingItor = matings.start();
						while(!matingItor.atEnd())
						{
							// Each pattern mating adapter gets this assembly as its owner before
							// it is added, because its children are resolved through that
							// assembly.
							PatternMatingTreeAdapter mateTreeAdapter = (PatternMatingTreeAdapter)selector.forceAdapter(matingItor.nextElement());
							mateTreeAdapter.setOwner(assemblyInstance);
							baseList.add(mateTreeAdapter);
						}

					}
				}
				else // show part names for components (support for Part as Assembly)
				{
					// For a dedicated assembly, only the first part adapter whose inclusion is a
					// blank part is kept. For example, with parts A (not blank), B (blank) and C
					// (blank), only B's adapter is added, followed by the boolean-tools node.
					java.util.Enumeration partAdapters = sortedPartIncl.elements();
					while(partAdapters.hasMoreElements())
					{
						com.renvonix.utils.IAdapter adapt = (com.renvonix.utils.IAdapter)partAdapters.nextElement();
						if(adapt != null)
						{
							com.renvonix.design.client.InclusionInstance incl = (com.renvonix.design.client.InclusionInstance)adapt.getSource();
							if(incl.getInclusion().isBlankPart() == blankPartFlag)
							{
								baseList.add(adapt);
								// break stops at the first blank part, so any later blank parts
								// are not listed.
								break;
							}
						}
					}
					baseList.add(booleanToolsAdapter);
				}

				return baseList;
			}
			/// <summary>
			/// Get name of the node instance. This is used in the labelEdit operation
			/// </summary>
			/// <returns> text string that is the node's instance's name
			/// </returns>
			public override string getText()
			{
				// If the base text is null or empty, the localized assembly label is stored with
				// setText and returned, so later calls find it already set.
				string returnValue;
				returnValue = base.getText();
				if(returnValue == null || returnValue.Equals(""))
				{
					returnValue = getString("ASSEMBLY_LABEL");
					setText(returnValue);
				}
				return returnValue;
			}
			/// <summary>
			/// Get index of the node's icon
			/// </summary>
			/// <returns>integer value within a set range of icon indices
			/// </returns>
			public override int getIconIndex()
			{
				// A dedicated assembly whose current session holds a design-boolean info holder
				// takes the icon for that holder's operator. Every other assembly, and a dedicated
				// one with no session or no holder, takes the IDesignAssembly class icon.
				int returnValue;
				IDesignBooleanInfoHolder holder = null;
				if(this.design.isDedicatedAssembly())
				{
					IDesignSession currentSession = this.design.getContext().getCurrentSession();
					if(currentSession != null)
					{
						holder = currentSession.getCurrentDesignBooleanInfoHolder();
					}
				}
				if(holder != null)
				{
					returnValue = getIconIndexForDesignBooleanFeature(holder.getBooleanOperator(), false);
				}
				else
				{
					returnValue = getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignAssembly)));
				}
				return returnValue;
			}
			/// <summary>
			/// Get text color of the node
			/// </summary>
			/// <returns>text color, currently black or blue. 
			/// </returns>
			public override com.ms.wfc.ui.Color getTextColor()
			{
				// Dedicated assemblies are drawn in blue. All others use the stylesheet's standard
				// text color.
				com.ms.wfc.ui.Color returnValue;
				if(this.design.isDedicatedAssembly())
				{
					returnValue = com.ms.wfc.ui.Color.BLUE;
				}
				else
				{
					returnValue = com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor();
				}
				return returnValue;
			}
		}

		/// <summary>
		/// Node for one design configuration. Its icon shows deleted, inactive-locked,
		/// inactive-unlocked or partial states, and its font can underline certain configurations.
		/// </summary>
		private class DesignConfigurationTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			/// <summary>
			/// These four icon indexes are resolved once, when the nested type is initialized, and
			/// then shared by all instances.
			/// </summary>
			private static readonly int INACTIVE_UNLOCKED_CONFIGURATION_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_INACTIVE_UNLOCKED_CONFIGURATION");
			private static readonly int INACTIVE_LOCKED_CONFIGURATION_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_INACTIVE_LOCKED_CONFIGURATION");
			private static readonly int INACTIVE_PARTIAL_CONFIGURATION_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_INACTIVE_PARTIAL_CONFIGURATION");
			private static readonly int DELETED_CONFIGURATION_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_DELETED_CONFIGURATION");

			public DesignConfigurationTreeAdapter(DesignAdapterSelector selector, object source, string text, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, text, standardIconIndex, selectedIconIndex, isMultiSelectable, true)
			{
			}
			/// <summary>
			/// When the owning design is current, a deleted configuration wins over everything
			/// else. An inactive one is then classed as locked, unlocked or, when neither test
			/// holds, partial. An active one keeps the base icon.
			/// </summary>
			public override int getIconIndex()
			{
				com.renvonix.design.client.DesignConfigurationInstance instance = (com.renvonix.design.client.DesignConfigurationInstance)this.getSource();
				IDesignConfiguration config = instance.getDesignConfiguration();
				int returnValue;
				if(instance.getDesignInstance().isCurrent())
				{
					if(instance is com.renvonix.design.client.DesignInstance.DeletedDesignConfigurationInstance)
					{
						returnValue = DELETED_CONFIGURATION_INDEX;
					}
					else if(!config.isActive())
					{
						if(config.isLocked())
						{
							returnValue = INACTIVE_LOCKED_CONFIGURATION_INDEX;
						}
						else if(config.isUnlocked())
						{
							returnValue = INACTIVE_UNLOCKED_CONFIGURATION_INDEX;
						}
						else
						{
							returnValue = INACTIVE_PARTIAL_CONFIGURATION_INDEX;
						}
					}
					else
					{
						returnValue = base.getIconIndex();
					}
				}
				else
				{
					// When the owning design is not current, only the configuration whose ID
					// equals the design's configuration ID keeps its own icon (or the deleted
					// icon); every other one shows inactive-unlocked. For example, with design
					// configuration ID 3, the configuration with ID 3 keeps its icon and the one
					// with ID 5 shows inactive-unlocked.
					java.lang.Integer id = instance.getDesignInstance().getConfigurationID();
					if(id.Equals(instance.getID()))
					{
						if(instance is com.renvonix.design.client.DesignInstance.DeletedDesignConfigurationInstance)
						{
							returnValue = DELETED_CONFIGURATION_INDEX;
						}
						else
						{
							returnValue = base.getIconIndex();
						}
					}
					else
					{
						returnValue = INACTIVE_UNLOCKED_CONFIGURATION_INDEX;
					}
				}
				return returnValue;
			}
			public override string getText()
			{
				com.renvonix.design.client.DesignConfigurationInstance instance = (com.renvonix.design.client.DesignConfigurationInstance)this.getSource();
				string text = instance.getText();

				return text;
			}
			/// <summary>
			/// If the client context allows design configurations, the font is always normal.
			/// Otherwise, configurations that report isDeclassifiedWithPeers are underlined.
			/// </summary>
			public override com.ms.wfc.ui.Font getFont()
			{
				com.ms.wfc.ui.Font returnValue;
				if (com.renvonix.client.ClientContext.getSingleton().mayUseDesignConfigurations())
				{
				 returnValue = DesignAdapterSponsorFactory.NORMAL_FONT;
				}
				else
				{
					com.renvonix.design.client.DesignConfigurationInstance instance = (com.renvonix.design.client.DesignConfigurationInstance)this.getSource();
					IDesignConfiguration config = instance.getDesignConfiguration();
					if (config.isDeclassifiedWithPeers())
					{
						returnValue = DesignAdapterSponsorFactory.UNDERLINE_FONT;
					}
					else
					{
						returnValue = DesignAdapterSponsorFactory.NORMAL_FONT;
					}
				}

				return returnValue;
			}
		}

		/// <summary>
		/// Shared base for design nodes (assemblies and parts). It builds one category adapter for
		/// each kind of child at construction and chooses which of them to show each time the
		/// descendants are listed.
		/// </summary>
		private abstract class DesignTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			//: a Design adapter has a collection of children: | OPTIONAL CHILD COLLECTION Planes | Axes | Points | Surfaces |Redlines | Sub-Inclusions |
			public readonly com.renvonix.ui.TreeAdapter configurationsAdapter;
			/// <summary>
			/// The category adapters are built once in the constructor and reused on every listing,
			/// so expansion state kept on them survives a refresh.
			/// </summary>
			public readonly com.renvonix.ui.TreeAdapter planesAdapter;
			public readonly com.renvonix.ui.TreeAdapter axesAdapter;
			public readonly com.renvonix.ui.TreeAdapter pointsAdapter;
			public readonly com.renvonix.ui.TreeAdapter redlinesAdapter;
			public readonly com.renvonix.ui.TreeAdapter statesAdapter;
			public readonly com.renvonix.ui.TreeAdapter surfacesAdapter;
			/// <summary>
			/// Stays null for a top-level design with no owning inclusion. Every use checks for
			/// null first.
			/// </summary>
			public com.renvonix.ui.TreeAdapter associatedMatingsAdapter = null;

			//: the Design instance that this class will adapt
			public com.renvonix.design.client.DesignInstance design;
			/// <summary>
			/// Redline holders, one per distinct orientation. Filled by initDescendants and
			/// returned as-is by redlinesCategory.
			/// </summary>
			private com.fenvovio.jgl.Sequence redlines = new com.fenvovio.jgl.Array();
			private com.fenvovio.jgl.Sequence surfaces = new com.fenvovio.jgl.Array();

			/// <summary>
			/// Not readonly, unlike the other category adapters, but assigned only in the
			/// constructor in the shown code.
			/// </summary>
			public com.renvonix.ui.TreeAdapter sectionViewsAdapter;

			/// <summary>
			/// The base text is null. getText computes the label from the design's owner name and
			/// its configurations.
			/// </summary>
			public DesignTreeAdapter(DesignAdapterSelector selector, com.renvonix.design.client.DesignInstance design, int iconIndex) : base(selector, design, null, iconIndex, iconIndex, false)
			{
				this.design = design;
				this.configurationsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("CONFIGURATIONS"), getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.design.client.DesignConfigurationInstance))), true, new configurationsCategory(this, design, design));
				this.planesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("PLANES"), getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignPlane))), true, new planesCategory(this, design, selector));
				this.pointsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("POINTS"), getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.design.client.PointInstance))), true, new pointsCategory(this, design, selector));
				this.axesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("AXES"), getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignAxis))), true, new axesCategory(this, design, selector));
				// The surfaces node is created collapsed. surfacesCategory reports children only
				// while this design's own node is expanded.
				this.surfacesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("STR_SURFACES"), getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.design.client.SurfaceInstance))), false, new surfacesCategory(this, design, selector));
				this.redlinesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_743"), getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.engineering.Redline))), true, new redlinesCategory(this, selector));
				this.sectionViewsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("DLG_DesignAdapterSponsorFactory_SECTIONVIEWS"), getIconIndexForClass(java.lang.Class.FromType(typeof(DesignSectionView))), true, new sectionViewCategory(this, design));
				// A sheet-metal design shows the features folder with the tab icon; others use the
				// extrude operation's class icon.
				int icon = (design.isSheetMetal()) ? com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_TAB") : getIconIndexForClass(java.lang.Class.FromType(typeof(IExtrudeSketchOperation)));
				this.statesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("FEATURES"), icon, true, new statesCategory(this, selector, design));

				// An associated-mates category exists only when the design is included in an
				// assembly, and it is scoped to that owning assembly.
				AssociatedMatingsCategory associatedMates = null;
				if(design.getOwner() != null)
				{
					associatedMates = new AssociatedMatingsCategory(design, design.getOwner().getOwner());
				}
				if(associatedMates != null)
				{
					this.associatedMatingsAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, getString("ASSOCIATED_CONSTRAINTS"), getIconIndexForClass(java.lang.Class.FromType(typeof(IConstraintMating))), true, associatedMates, true);
				}
			}
			/// <summary>
			/// Without inclusion context, the children are listed as for an inclusion that is
			/// neither suppressed nor blank.
			/// </summary>
			public override com.fenvovio.jgl.Container getDescendants()
			{
				return this.getDescendants(false, false);
			}
			//: in an inclusion, get the design attributes and descendants
			public virtual com.fenvovio.jgl.Container getDescendants(bool inclusionSuppressed, bool inclusionIsBlankPart)
			{
				//+Axis Node | Axis node
				com.fenvovio.jgl.Sequence returnContainer = new com.fenvovio.jgl.Array();
				// The && binds tighter than ||, so the geometry nodes show when the design is part
				// of the current edit with visible geometry, or when it is current.
				if(this.design.isPartofCurrentEdit() && this.design.isGeometryVisible() || this.design.isCurrent())
				{
					returnContainer.add(this.axesAdapter);
					returnContainer.add(this.planesAdapter);
					returnContainer.add(this.pointsAdapter);
					returnContainer.add(this.surfacesAdapter);
				}
				if(this.isCurrent())
				{
					// initDescendants runs only for the current design, so a non-current design's
					// redline list keeps whatever its last refresh left.
					this.initDescendants();
					returnContainer.add(this.redlinesAdapter);
					returnContainer.add(this.sectionViewsAdapter); // add sections node
					returnContainer.add(this.statesAdapter);

				}
				else if(this.isDedicatedAssemblyOwner())
				{
					// A dedicated-assembly owner shows only its feature states after the geometry
					// nodes.
					returnContainer.add(this.statesAdapter);
				}
				else
				{
					// Associated matings are shown only for a nested, non-suppressed design whose
					// owning assembly is current, and only while Show Matings By Constituent is
					// on.
					bool isAssemblyMats = ((DesignAdapterSelector)getSelector()).getContext().getShowStatus("Show Matings By Constituent");
					//+Nested Assembly - Assemblies may contain Mate data
					// add matings node here if this is not the top level local file and its owner is on the active design
					if(!(this.isRoot()) && this.design.getOwner() != null && this.design.getOwner().getOwner().isCurrent())
					{
						if(isAssemblyMats && !inclusionSuppressed)
						{
							if(this.associatedMatingsAdapter != null)
							{
								returnContainer.add(this.associatedMatingsAdapter);
							}
						}
					}
				}
				return returnContainer;
			}
			/// <summary>
			/// The owner's name, or the base adapter text when the name is null. It has no
			/// configuration suffix, so InclusionTreeAdapter builds its own label from it.
			/// </summary>
			public virtual string getBaseText()
			{
				string returnVal = this.design.getDesign().getOwner().getName();
				return (returnVal == null) ? base.getText() : returnVal;
			}
			/// <summary>
			/// get name of the design instance.  If it doen't exist, then name used then it looks to the configuration properties
			/// if it doesn't exist then name was never saved. Use label indicating that no name is found
			/// </summary>
			/// <returns> get name of design instance
			/// </returns>
			public override string getText()
			{
				// With no owner name, the base text is used unchanged. Otherwise the configuration
				// count decides the suffix: 0 gives "name - Not available", 1 gives the bare name,
				// and more than 1 adds the name of the relevant configuration.
				string retVal = this.design.getDesign().getOwner().getName();

				string text;
				if(retVal == null)
				{
					text = base.getText();
				}
				else
				{
					string notAvailableText = "Not available";
					int configCount = this.design.getDesign().getConfigurationCount();
					if(configCount == 0)
					{
						retVal = retVal + " - " + notAvailableText;
						text = retVal;
					}
					else if(configCount == 1)
					{
						text = retVal;
					}
					else
					{
						// A design included in an assembly takes the configuration chosen by its
						// inclusion; a top-level design takes its active configuration. For
						// example, owner "Bracket" with 3 configurations and inclusion
						// configuration "Long" gives "Bracket - Long".
						com.renvonix.design.client.InclusionInstance instance = this.design.getOwner();
						IDesignConfiguration config;
						if(instance != null)
						{
							config = this.design.getDesign().getConfigurationById(instance.getDesignConfigurationId());
						}
						else
						{
							config = this.design.getDesign().getActiveConfiguration();
						}
						// If the configuration cannot be found, the text keeps the "Not available"
						// suffix.
						if(config != null)
						{
							notAvailableText = config.getName();
						}
						retVal = retVal + " - " + notAvailableText;
						text = retVal;
					}
				}
				return text;
			}
			public virtual string getName()
			{
				return this.getText();
			}
			/// <summary>
			/// Always true, so a design node always shows an expander, even when its child list
			/// comes back empty.
			/// </summary>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode)
			{
				return true;
			}
			public virtual bool isCurrent()
			{
				return this.design.isCurrent();
			}
			public virtual bool isDedicatedAssembly()
			{
				return this.design.isDedicatedAssembly();
			}
			public virtual bool isDedicatedAssemblyOwner()
			{
				return this.design.isDedicatedAssemblyOwner();
			}
			public virtual bool isRoot()
			{
				return this.design.isRoot();
			}
			//: ** shared methods down here that are specified in the subclasses
			public virtual void initDescendants()
			{
				// Rebuilds the redline list from scratch on every call. The sets and maps are
				// local, so nothing carries over between calls except the adapters' text.
				this.redlines.clear();
				com.fenvovio.jgl.Set allRedlines = new com.fenvovio.jgl.HashSet(predicate);
				com.fenvovio.jgl.HashMap repeatedRedlines = new com.fenvovio.jgl.HashMap(predicate);
				com.fenvovio.jgl.ForwardIterator itor = this.design.getDesign().getRedlineHolders().start();
				// The mediator supplies orientation names for redline transforms. A null name
				// falls back to a localized default label.
				com.renvonix.design.client.CustomOrientationMediator som = this.design.getContext().getCustomOrientationMediator();
				while(itor.hasMoreElements())
				{
					com.renvonix.engineering.IRedlineHolder rlHolder = (com.renvonix.engineering.IRedlineHolder)itor.nextElement();
					com.renvonix.engineering.Redline redline = rlHolder.getRedline();
					com.renvonix.geometry.TransformXYZ orient = redline.getOrientation();
					// A null result from add is taken to mean the orientation was new. That holder
					// then becomes the group's representative: it is added to redlines and its
					// adapter is labelled.
					if(allRedlines.add(orient) == null)
					{
						this.redlines.add(rlHolder);
						com.renvonix.ui.TreeAdapter rlAdapter = (com.renvonix.ui.TreeAdapter)this.getSelector().forceAdapter(rlHolder);
						String sugName = som.findOrientation(orient, null);
						if (sugName == null)
						{
							rlAdapter.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_744"));
						}
						else
						{
							// The mediator's name is translated through defaultOrientationStrings
							// when an entry exists; otherwise the name is shown as returned.
							String name = (String)DesignAdapterSponsorFactory.defaultOrientationStrings.get(sugName);
							rlAdapter.setText(name == null ? sugName:name);
						}
						// Each new orientation starts with a count of 1, stored with its
						// representative adapter.
						repeatedRedlines.add(orient, new com.fenvovio.jgl.Pair(rlAdapter, new java.lang.Integer(1)));
					}
					else
					{
						// A repeated orientation only increments the count in the map. No adapter
						// is created for it and it is not added to redlines.
						com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)repeatedRedlines.get(orient);
						repeatedRedlines.put(orient, new com.fenvovio.jgl.Pair(p.first, new java.lang.Integer(((java.lang.Integer)p.second).intValue() + 1)));
					}
				}
				java.util.Enumeration repeatedEnumerator = repeatedRedlines.elements();
				while(repeatedEnumerator.hasMoreElements())
				{
					com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)repeatedEnumerator.nextElement();
					com.renvonix.ui.TreeAdapter repeated = (com.renvonix.ui.TreeAdapter)p.first;
					// Every group gets a count suffix, including groups of one. For example, two
					// redlines viewed from one orientation and one from another give "Name(2)" and
					// "Other(1)". Because setText resets the text before this step on each call,
					// the suffixes do not pile up.
					repeated.setText(repeated.getText() + "(" + p.second + ")");
				}

				DesignAdapterSelector selector = (DesignAdapterSelector)this.getSelector();
				// Annotation holders get indexed text labels built on the localized annotation
				// label.
				selector.assignIndexedTextLabels(this.design.getDesign().getAnnotationHolders(), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ANNOTATION"));
			}
			/// <summary>
			/// these two categories support new mulitple configurations functionality
			/// </summary>
			public class configurationsCategory : DesignAdapterSponsorFactory.ConfigurationCategory
			{
				/// <summary>
				/// The design whose configurations are listed. The constructor also passes its
				/// first design argument to ConfigurationCategory as the owning design.
				/// </summary>
				public readonly com.renvonix.design.client.DesignInstance design;

				/// <summary>
				/// Always reports children and is always visible, so the configurations folder
				/// never greys out.
				/// </summary>
				public override bool hasSubSources()
				{
					return true;
				}

				/// <summary>
				/// The true argument is passed through to getConfigurations unchanged.
				/// </summary>
				public override com.fenvovio.jgl.Container getSubSources()
				{
					return design.getConfigurations(true);
				}
				public override Boolean isVisible()
				{
					return true;
				}
				public configurationsCategory(DesignTreeAdapter divid, com.renvonix.design.client.DesignInstance dummy0, com.renvonix.design.client.DesignInstance design) : base(dummy0)
				{
					this.design = design;
				}
			}

			/// <summary>
			/// Lists the design's planes only when its geometry is shown. isVisible reads the Show
			/// Planes status, which the category node uses to grey its label.
			/// </summary>
			public class planesCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.DesignInstance design;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					bool returnValue;
					// Uses the same geometry condition as DesignTreeAdapter.getDescendants, so an
					// empty or hidden planes node does not offer to expand.
					if((this.design.isPartofCurrentEdit() && this.design.isGeometryVisible()) || this.design.isCurrent())
					{
						returnValue = (this.design.countPlanes() > 0);
					}
					else
					{
						returnValue = false;
					}
					return returnValue;
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					return this.design.getPlanes();
				}

				public override Boolean isVisible()
				{
					return this.selector.getContext().getShowStatus("Show Planes");
				}
				public planesCategory(DesignTreeAdapter divid, com.renvonix.design.client.DesignInstance design, DesignAdapterSelector selector)
				{
					this.design = design;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Points version of planesCategory. It is gated by the same geometry condition, a
			/// point count above zero, and the Show Points status.
			/// </summary>
			public class pointsCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.DesignInstance design;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					bool returnValue;
					if((this.design.isPartofCurrentEdit() && this.design.isGeometryVisible()) || this.design.isCurrent())
					{
						returnValue = (this.design.countPoints() > 0);
					}
					else
					{
						returnValue = false;
					}
					return returnValue;
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					return this.design.getPoints();
				}

				public override Boolean isVisible()
				{
					return this.selector.getContext().getShowStatus("Show Points");
				}
				public pointsCategory(DesignTreeAdapter divid, com.renvonix.design.client.DesignInstance design, DesignAdapterSelector selector)
				{
					this.design = design;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Axes version of planesCategory. It is gated by the same geometry condition, an axis
			/// count above zero, and the Show Axes status.
			/// </summary>
			public class axesCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.DesignInstance design;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					bool returnValue;
					if((this.design.isPartofCurrentEdit() && this.design.isGeometryVisible()) || this.design.isCurrent())
					{
						returnValue = (this.design.countAxes() > 0);
					}
					else
					{
						returnValue = false;
					}
					return returnValue;
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					return this.design.getAxes();
				}

				public override Boolean isVisible()
				{
					return this.selector.getContext().getShowStatus("Show Axes");
				}
				public axesCategory(DesignTreeAdapter divid, com.renvonix.design.client.DesignInstance design, DesignAdapterSelector selector)
				{
					this.design = design;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Lists surfaces, and only for part instances; any other design type gets no children
			/// and a null sub-source container.
			/// </summary>
			public class surfacesCategory : com.renvonix.engineering.ui.Category
			{
				private DesignTreeAdapter divid;
				public readonly com.renvonix.design.client.DesignInstance design;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					bool returnValue;
					if(this.design is com.renvonix.design.client.PartInstance)
					{
						// Children are reported only while the owning design node is expanded and
						// the part has at least one surface.
						returnValue = (this.divid.isExpanded() && ((com.renvonix.design.client.PartInstance)this.design).getSurfaces().size() > 0);
					}
					else
					{
						returnValue = false;
					}
					return returnValue;
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Sequence surfaces;
					com.fenvovio.jgl.Container retContent;
					if(this.design is com.renvonix.design.client.PartInstance)
					{
						surfaces = ((com.renvonix.design.client.PartInstance)this.design).getSurfaces();
						retContent = surfaces;
					}
					else
						retContent = null;

					return retContent;
				}

				public override Boolean isVisible()
				{
					return this.selector.getContext().getShowStatus("Show Surfaces");
				}
				public surfacesCategory(DesignTreeAdapter divid, com.renvonix.design.client.DesignInstance design, DesignAdapterSelector selector)
				{
					this.divid = divid;
					this.design = design;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Lists the grouped redlines that the owning DesignTreeAdapter gathered in
			/// initDescendants. It reads that adapter's private list directly, which the nesting
			/// allows.
			/// </summary>
			public class redlinesCategory : com.renvonix.engineering.ui.Category
			{
				private DesignTreeAdapter divid;
				public readonly DesignAdapterSelector selector;

				public override bool hasSubSources()
				{
					bool returnValue;
					int ret;
					// Reports no children until initDescendants has filled the list with at least
					// one holder.
					if((this.divid.redlines == null) || (this.divid.redlines.isEmpty()))
					{
						ret = 0;
					}
					else
					{
						ret = 1;
					}

					returnValue = (ret == 0 ? false : true);
					return returnValue;
				}

				/// <summary>
				/// Returns the owner's live list, so a later initDescendants call changes what this
				/// category shows.
				/// </summary>
				public override com.fenvovio.jgl.Container getSubSources()
				{
					return this.divid.redlines;
				}

				public override Boolean isVisible()
				{
					return this.selector.getContext().getShowStatus("Show Markups");
				}
				public redlinesCategory(DesignTreeAdapter divid, DesignAdapterSelector selector)
				{
					this.divid = divid;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Lists the section views stored on the design. Children are reported only when their
			/// count is above zero.
			/// </summary>
			public class sectionViewCategory : DesignAdapterSponsorFactory.SectionViewsCategory
			{
				public readonly com.renvonix.design.client.DesignInstance design;
				public override bool hasSubSources()
				{
					return (design.getDesign().countSectionViews() > 0) ? true : false;
				}
				public override com.fenvovio.jgl.Container getSubSources()
				{
					return design.getDesign().getSectionViews();
				}
				public sectionViewCategory(DesignTreeAdapter divid, com.renvonix.design.client.DesignInstance design)
				{
					this.design = design;
				}
			}

			/// <summary>
			/// The features folder. It lists states, reference geometry and surface instances, and
			/// inserts a PlaceHolder (and, for a dedicated-assembly owner, the assembly) after the
			/// current state.
			/// </summary>
			public class statesCategory : DesignAdapterSponsorFactory.StateCategory
			{
				/// <summary>
				/// One PlaceHolder per category, created with its adapter in the constructor and
				/// added to the list at the current state.
				/// </summary>
				private PlaceHolder placeHolder;
				private com.renvonix.utils.IAdapter placeHolderAdapter;

				private DesignTreeAdapter divid;
				public readonly com.renvonix.design.client.DesignInstance design;
				public readonly DesignAdapterSelector selector;

				/// <summary>
				/// Reports children when the design has states, or when the node belongs to a
				/// dedicated-assembly owner, which still lists its assembly and placeholder with no
				/// states.
				/// </summary>
				public override bool hasSubSources()
				{
					bool check;
					if(this.design.getDesign().getStates().size() <= 0)
					{
						if(this.divid.isDedicatedAssemblyOwner())
						{
							check = true;
						}
						else
						{
							check = false;
						}
					}
					else
					{
						check = true;
					}
					return check;
				}

				/// <summary>
				/// Walks the states of the context's current design, not the design this category
				/// was built for. Each shown state contributes either a geometry or surface
				/// instance whose adapter is bound to the state, or the state itself; the
				/// placeholder is then appended after the current state.
				/// </summary>
				public override com.fenvovio.jgl.Container getSubSources()
				{
					bool isAssemblyFeat = true;
					com.fenvovio.jgl.Sequence retList = new com.fenvovio.jgl.Array();
					com.renvonix.design.client.DesignInstance currDesign = this.selector.getContext().getCurrentDesign();
					com.renvonix.design.client.AssemblyInstance assm = null;

					bool showSuppressedFeature = this.selector.getContext().getShowStatus("Show suppressed features");
					// If the current design is a dedicated assembly, states are taken from the
					// design included by its first displayable sub-inclusion, and the assembly is
					// kept so it can be listed later.
					if(currDesign.isDedicatedAssembly() == isAssemblyFeat)
					{
						assm = (com.renvonix.design.client.AssemblyInstance)currDesign;
						com.renvonix.design.client.InclusionInstance ins = (com.renvonix.design.client.InclusionInstance)assm.getDisplayableSubInclusions().at(0);
						currDesign = ins.getIncludedDesign();
					}

					com.fenvovio.jgl.ForwardIterator itor = currDesign.getDesign().getStates().start();
					while(itor.hasMoreElements())
					{
						IDesignState state = (IDesignState)itor.nextElement();
						// A suppressed state is skipped entirely, placeholder included, unless
						// Show suppressed features is on.
						if(state.isSuppressed() && !showSuppressedFeature)
						{
							// do nothing
						}
						else
						{
							IDesignOperation operation = state.getOperation();
							//: BLOCK A) geometry Items?
							if(operation is IDesignGeometryOperation && (!state.isPending()))
							{
								// Pending geometry states fall through to the later branches. For
								// applied axis, plane or point operations, the matching instance
								// is looked up so the tree shows the geometry node instead of the
								// bare state.
								object instance = null;
								if(operation is IDesignAxisOperation)
								{
									instance = currDesign.findAxisInstance(((IDesignAxisOperation)operation).getAxis());
								}
								else if(operation is IDesignPlaneOperation)
								{
									instance = currDesign.findPlaneInstance(((IDesignPlaneOperation)operation).getPlane());
								}
								else if(operation is IDesignPointOperation)
								{
									instance = currDesign.findPointInstance(((IDesignPointOperation)operation).getPoint());
								}

								if(instance != null)
								{
									retList.add(instance);
									// The cast expects reference axis, plane and point instances
									// to be adapted by ReferenceGeometryTreeAdapter subclasses.
									// setState links that adapter to the feature state that
									// produced it.
									ReferenceGeometryTreeAdapter geomAdapter = (ReferenceGeometryTreeAdapter)this.selector.forceAdapter(instance);
									geomAdapter.setState(state);
								}
								else
								{
									retList.add(state);
								}
							}
							else if(operation is IInsertSurfaceOperation)
							{
								//: BLOCK B) get surface instance
								com.renvonix.design.client.SurfaceInstance surfInstance = null;
								com.renvonix.design.client.PartInstance design = null;
								// Surfaces are looked up only when the current design is a part.
								// Otherwise surfInstance stays null and the state itself is
								// listed.
								if(currDesign is com.renvonix.design.client.PartInstance)
								{
									design = (com.renvonix.design.client.PartInstance)currDesign;
								}
								if(design != null)
								{
									surfInstance = design.findSurfaceInstance(((IInsertSurfaceOperation)operation).getSurface());
								}
								if(surfInstance != null)
								{
									retList.add(surfInstance);
									// Binding the state here means
									// ReferenceSurfaceTreeAdapter.getState uses this state instead
									// of looking it up.
									ReferenceSurfaceTreeAdapter surfaceAdapter = (ReferenceSurfaceTreeAdapter)this.selector.forceAdapter(surfInstance);
									surfaceAdapter.setState(state);
								}
								else
								{
									retList.add(state);
								}
							}
							//: BLOCK C) all ops other than Geometry, Surface & Flatten ops
							else if(!(operation is com.renvonix.design.SM.IFlattenOperation))
							{
								// Flatten operations are never listed. For a dedicated-assembly
								// owner, a design-boolean operation that is currently being edited
								// is also left out.
								if(!this.divid.isDedicatedAssemblyOwner())
								{
									retList.add(state);
								}
								else if(!(operation is IDesignBooleanOperation && operation.isCurrentlyEditing()))
								{
									retList.add(state);
								}
							}
							//: if the current mode or the owner is currently in an embedded edit then display the placstates 
							//: ...and if the current state is the owner's current state.
							if(this.divid.isCurrent() || this.divid.isDedicatedAssemblyOwner())
							{
								// Only the current state gets the trailing markers, and only when
								// this node's design is current or is a dedicated-assembly owner.
								if(state.isCurrent())
								{
									// add assembly stuff to the tree
									if(this.divid.isDedicatedAssemblyOwner() == isAssemblyFeat)
									{
										// For a dedicated-assembly owner, the assembly remembered
										// above is listed right before the placeholder.
										retList.add(assm);
									}
									retList.add(this.placeHolder);
								}
							}
						}
					}
					// With no states at all, a dedicated-assembly owner still lists the assembly
					// and the placeholder.
					if(currDesign.getDesign().getStates().size() == 0 && this.divid.isDedicatedAssemblyOwner() == isAssemblyFeat)
					{

						retList.add(assm);
						retList.add(this.placeHolder);
					}
					return retList;
				}

				public override Boolean canSelect()
				{
					return false;
				}
				public statesCategory(DesignTreeAdapter divid, DesignAdapterSelector selector, com.renvonix.design.client.DesignInstance design)
				{
					this.divid = divid;
					this.design = design;
					this.selector = selector;

					// The placeholder's adapter is created with newAdapter when the category is
					// built, so the placeholder has an adapter when it is first listed.
					this.placeHolder = new PlaceHolder();
					this.placeHolderAdapter = this.selector.newAdapter(this.placeHolder);
				}
			}
		}

		/// <summary>
		/// Node for one inclusion of a design in an assembly. It shows its own label and defers its
		/// children, icon and expandability to the included design's adapter when there is one.
		/// </summary>
		private class InclusionTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			private com.renvonix.design.client.InclusionInstance inclusion;
			private DesignAdapterSponsorFactory.DesignTreeAdapter designAdapter;
			/// <summary>
			/// The icon is resolved before the private constructor runs: the design adapter's icon,
			/// or the IDesignPart class icon when there is no adapter. The body then makes the
			/// design adapter rebuild its descendants.
			/// </summary>
			public InclusionTreeAdapter(DesignAdapterSelector selector, com.renvonix.design.client.InclusionInstance inclusion, DesignAdapterSponsorFactory.DesignTreeAdapter designAdapter) : this(selector, inclusion, designAdapter, (designAdapter == null) ? DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignPart))) : designAdapter.getIconIndex())
			{
				if(designAdapter != null)
				{
					designAdapter.getDescendants(); // force design tree adapter to re-generate descendants
				}
			}
			/// <summary>
			/// Sets the text to null and turns off multi-selection and the final base flag. getText
			/// and isMultiSelectable are overridden below.
			/// </summary>
			private InclusionTreeAdapter(DesignAdapterSelector selector, com.renvonix.design.client.InclusionInstance inclusion, DesignAdapterSponsorFactory.DesignTreeAdapter designAdapter, int iconIndex) : base(selector, inclusion, null, iconIndex, iconIndex, false, false)
			{
				this.inclusion = inclusion;
				this.designAdapter = designAdapter;
			}
			// override the getDescendants method of this class
			public override com.fenvovio.jgl.Container getDescendants()
			{
				// Without a design adapter the node has no children. Otherwise the design's
				// children are built with this inclusion's suppressed and blank-part flags, which
				// hide associated matings for suppressed inclusions.
				com.fenvovio.jgl.Container returnValue;
				if(this.designAdapter == null)
				{
					returnValue = new com.fenvovio.jgl.Array();
				}
				else
				{
					bool isSuppressed = this.inclusion.getInclusion().isSuppressed();
					bool isBlankPart = this.inclusion.getInclusion().isBlankPart();
					returnValue = this.designAdapter.getDescendants(isSuppressed, isBlankPart);
				}
				return returnValue;
			}
			/// <summary>
			/// overridden getText. Text shown depends on whether this instance is root or is an inclusion of ssome other design
			/// </summary>
			/// <returns> node's text string
			/// </returns>
			public override string getText()
			{
				//: if the assembly is blank then an upper level assembly uses it to force boolean sum operation on the first node.
				//: the boolean operation and subsequent operations can only be unioning:
				bool isBlank = true;
				// The label comes from one of three cases: a blank part, shown through a localized
				// template with the design adapter's name; a normal component, shown as base text
				// plus a 1-based index and a configuration suffix; or no design adapter, shown
				// with a fixed localized text.
				string text = null;
				//: case) text for inclusion of design in assembly 
				if(this.designAdapter != null)
				{
					if(this.inclusion.getInclusion().isBlankPart() == isBlank)
					{

						text = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DESIGN_BOOLEAN_BLANK", designAdapter.getName());
					}
					else
					{
						//+ COMP LIST
						text = this.designAdapter.getBaseText();

						// The index shown is the included design's index plus one, so index 0
						// appears as "<1>".
						int i = this.inclusion.getIncludedDesignIndex() + 1;
						string notFoundText = "Not found";
						com.renvonix.design.client.DesignInstance includedDesign = this.inclusion.getIncludedDesign();
						IDesign design = includedDesign.getDesign();
						if(design != null)
						{
							// With no configurations the suffix is "Not found". With exactly one
							// configuration that resolves, only the index is shown: for example
							// "Bracket<1>".
							int configCount = design.getConfigurationCount();
							if(configCount == 0)
							{
								text = text + "<" + i + ">" + " - " + notFoundText;
							}
							else
							{
								java.lang.Integer id = this.inclusion.getDesignConfigurationId();
								IDesignConfiguration config = design.getConfigurationById(id);
								// With several configurations, or when the inclusion's
								// configuration ID no longer resolves, the suffix names the
								// configuration, or the deleted configuration's name stored on the
								// inclusion.
								if(configCount > 1 || config == null)
								{
									if(config != null)
									{
										notFoundText = config.getName();
									}
									else
									{
										notFoundText = this.inclusion.getDeletedDesignConfigurationName();
									}
									text = text + "<" + i + ">" + " - " + notFoundText;
								}
								else
								{
									text = text + "<" + i + ">";
								}
							}
						}
						else
						{
							text = text + "<" + i + ">" + " - " + notFoundText;
						}
					}
					IDesignInclusion inclusionData = this.inclusion.getInclusion();
					com.renvonix.design.client.DesignContext context = ((DesignAdapterSelector)this.getSelector()).getContext();
					// The layer name is appended in brackets only when the Show component layers
					// option is on and the inclusion has a layer.
					bool showModelLayer = context.getGeneralOptionBoolean("Show component layers").booleanValue();
					if(showModelLayer)
					{
						string layer = null;
						layer = inclusionData.getLayerName();
						if(layer != null)
						{
							text = text + "[" + layer + "]";
						}
					}
					// isBlank is true, so this test is simply whether the inclusion is fixed. A
					// fixed inclusion gets a localized suffix.
					if(this.inclusion.getInclusion().isFixed() == isBlank)
					{
						text = text + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_745");
					}
				}
				//: case) text for instance of design in non-assembly context
				else
				{
					text = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExceptionDialog_238");
					if(this.inclusion.getInclusion().isFixed() == isBlank)
					{
						text = text + com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_745");
					}
				}
				return text;
			}
			/// <summary>
			/// get text color. Depends on the level of nesting, the color can be blue, black or light gray. Gray indicates suppression 
			/// </summary>
			/// <returns> Text color for this mode  
			/// </returns>
			public override com.ms.wfc.ui.Color getTextColor()
			{
				// An included design that is the context's current design is blue, a suppressed
				// one is light grey, and any other visible one uses the standard color. A null or
				// invisible design is light grey.
				com.ms.wfc.ui.Color returnValue;
				//: get the included design itself
				com.renvonix.design.client.DesignInstance design = this.inclusion.getIncludedDesign();
				//: check if included data is valid by checking if pointer to Design generic instance is null
				if((design != null && design.isVisible()))
				{
					if(design.getContext().getCurrentDesign().Equals(design))
					{
						returnValue = com.ms.wfc.ui.Color.BLUE;
					}
					else if(design.isSuppressed())
					{
						returnValue = com.ms.wfc.ui.Color.LIGHTGRAY;
					}
						// else non-suppressed color is black
					else
					{
						returnValue = com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor();
					}
				}
				else
				{
					returnValue = com.ms.wfc.ui.Color.LIGHTGRAY;
				}
				return returnValue;
			}
			/// <summary>
			/// Gets the node icon: ontained from inclusion's design or it the inclusion instance is a blank part, its blank tag
			/// This methods partially controls inclusion icon appearance
			/// </summary>
			/// <returns> index value into the icon set
			/// </returns>
			public override int getIconIndex()
			{
				// With no design adapter the icon is the IDesignPart class icon, a blank-part
				// inclusion uses BOOLEAN_BLANK_ICON, and any other inclusion takes the icon of the
				// included design's adapter.
				bool isBlank = true;
				int returnValue;
				if(this.designAdapter == null)
				{
					returnValue = DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignPart)));
				}
				else if(this.inclusion.getInclusion().isBlankPart() == isBlank)
				{
					returnValue = com.renvonix.executive.locale.LInteger.getLocalizedInteger("BOOLEAN_BLANK_ICON");
				}
				else
				{
					returnValue = this.designAdapter.getIconIndex();
				}
				return returnValue;
			}
			/// <summary>
			/// indicator for whether or not this node is expandable
			/// </summary>
			/// <param name="parentNode">tree node for who's adatper we will look if it has children
			/// </param>
			/// <returns> if node's adapter has children, true
			/// </returns>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode)
			{
				// Expandable only when a design adapter exists and it reports descendants, which
				// DesignTreeAdapter always does.
				int ret;
				if(this.designAdapter == null || (!this.designAdapter.hasDescendants(parentNode)))
				{
					ret = 0;
				}
				else
				{
					ret = 1;
				}
				return (ret == 0 ? false : true);
			}
			/// <summary>
			/// indicates if this node can be selected along with other nodes, true indicates it can
			/// </summary>
			/// <returns> multi-selectable status
			/// </returns>
			public override bool isMultiSelectable()
			{
				return true;
			}
		}

		/// <summary>
		/// Node for a component-pattern mating. Its children are the pattern's inclusions, resolved
		/// within the assembly given to setOwner.
		/// </summary>
		private class PatternMatingTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			/// <summary>
			/// Stays null until setOwner is called. getDescendants dereferences it, so every caller
			/// must set the owner first, as the two call sites in this file do right after
			/// forceAdapter.
			/// </summary>
			private com.renvonix.design.client.AssemblyInstance currentAssembly;
			/// <summary>
			/// Both the standard and the selected icon come from the IPatternMating class icon, and
			/// the node is multi-selectable.
			/// </summary>
			public PatternMatingTreeAdapter(com.renvonix.utils.AdapterSelector selector, object source) : base(selector, source, null, getIconIndexForClass(java.lang.Class.FromType(typeof(IPatternMating))), getIconIndexForClass(java.lang.Class.FromType(typeof(IPatternMating))), true)
			{
				this.currentAssembly = null;
			}
			/// <summary>
			/// Returns null when the mating has no errors. Otherwise each error string becomes an
			/// ErrorState with zero codes and an empty second text.
			/// </summary>
			public override com.renvonix.utils.ErrorState[] getErrors()
			{
				IPatternMating patternMating = (IPatternMating)this.getSource();
				com.renvonix.utils.ErrorState[] returnValue;
				if(!patternMating.hasErrors())
				{
					returnValue = null;
				}
				else
				{
					com.fenvovio.jgl.Array holder = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator itor = patternMating.getErrors().start();
					while(!itor.atEnd())
					{
						holder.add(new com.renvonix.utils.ErrorState(0, 0, (string)itor.nextElement(), ""));
					}
					com.renvonix.utils.ErrorState[] errorStates = new com.renvonix.utils.ErrorState[holder.size()];
					holder.copyTo(errorStates);
					returnValue = errorStates;
				}

				return returnValue;
			}
			/// <summary>
			/// Returns the adapters of the inclusions, not the inclusions themselves. Each adapter
			/// is collapsed before it is added, and inclusions that the owning assembly cannot
			/// find, or entries that are not IDesignInclusion, are skipped.
			/// </summary>
			public override com.fenvovio.jgl.Container getDescendants()
			{
				IPatternMating patternMating = (IPatternMating)this.getSource();
				com.fenvovio.jgl.Sequence retList = new com.fenvovio.jgl.Array();

				IComponentPatternOperation op = (IComponentPatternOperation)patternMating.getOperation();
				// gets inclusions for the appropriate configurations.
				com.fenvovio.jgl.Sequence toInclude = op.getInclusionsForActiveConfig();
				com.fenvovio.jgl.ForwardIterator iterator = toInclude.start();
				while(!iterator.atEnd())
				{
					object include = iterator.nextElement();
					if(include is IDesignInclusion)
					{
						// findInclusion maps the server-side inclusion to its client instance in
						// the owning assembly. That is why setOwner must come first.
						com.renvonix.design.client.InclusionInstance inclusionInstance = currentAssembly.findInclusion((IDesignInclusion)include);
						if(inclusionInstance != null)
						{
							com.renvonix.utils.IAdapter adapter = this.getSelector().forceAdapter(inclusionInstance);
							if(adapter is com.renvonix.ui.TreeAdapter)
							{
								((com.renvonix.ui.TreeAdapter)adapter).setExpanded(false);
							}
							retList.add(adapter);
						}
					}
				}
				return retList;
			}
			/// <summary>
			/// indicator for whether or not this node is expandable
			/// Methods used to determine and maintain external state.
			/// </summary>
			/// <param name="parentNode">tree node for who's adatper we will check for children
			/// </param>
			/// <returns> if node's adapter has children, true
			/// </returns>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode)
			{
				// Expandability follows the pattern's element count, not the inclusions actually
				// found, so a pattern whose inclusions all fail to resolve still shows an
				// expander.
				IPatternMating patternMating = (IPatternMating)this.getSource();
				IComponentPatternOperation op = (IComponentPatternOperation)patternMating.getOperation();
				return (op.getNumberOfElements() > 0);
			}
			public override int getIconIndex()
			{
				IPatternMating patternMating = (IPatternMating)this.getSource();
				IComponentPatternOperation op = (IComponentPatternOperation)patternMating.getOperation();
				// The icon is looked up by the runtime type of the pattern operation, so each
				// concrete operation class can have its own map entry.
				return DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(op.GetType()));
			}
			public override string getText()
			{
				return ((com.renvonix.utils.INameProducer)this.getSource()).getName();
			}
			/// <summary>
			/// Binds the adapter to the assembly whose inclusions the pattern refers to. The last
			/// call wins.
			/// </summary>
			public virtual void setOwner(com.renvonix.design.client.AssemblyInstance owningAssembly)
			{
				this.currentAssembly = owningAssembly;
			}
		}

		/// <summary>
		/// Node for a redline holder. Its text is set by DesignTreeAdapter.initDescendants, not
		/// computed here.
		/// </summary>
		private class RedlineTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			public RedlineTreeAdapter(DesignAdapterSelector selector, object source, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, null, standardIconIndex, selectedIconIndex, isMultiSelectable)
			{
			}
			/// <summary>
			/// Light grey when the Show Markups status is off; otherwise the standard stylesheet
			/// color.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor()
			{
				return !((DesignAdapterSelector)this.getSelector()).getContext().getShowStatus("Show Markups") ? com.ms.wfc.ui.Color.LIGHTGRAY : com.renvonix.ui.StyleSheet.getSingleton().getStandardTextColor();
			}
		}

		private class ReferencePlaneTreeAdapter : ReferenceGeometryTreeAdapter
		{
			/// <summary>
			/// The text argument is ignored and null is passed instead. The Show Planes status name
			/// is handed to ReferenceGeometryTreeAdapter.
			/// </summary>
			public ReferencePlaneTreeAdapter(DesignAdapterSelector selector, object source, string text, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, null, standardIconIndex, selectedIconIndex, isMultiSelectable, "Show Planes")
			{
			}
			/// <summary>
			/// Returns two entries: the node text, and one of two localized strings chosen by
			/// whether the plane is fixed.
			/// </summary>
			public override string[] getProperties()
			{
				string[] properties = new string[2];
				properties[0] = this.getText();
				properties[1] = (!((com.renvonix.design.client.PlaneInstance)this.getSource()).isFixed()) ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_714") : com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_713");
				return properties;
			}
			/// <summary>
			/// Primary when the underlying design plane implements IDesignPrimaryPlane.
			/// </summary>
			public override bool isPrimary()
			{
				com.renvonix.design.client.PlaneInstance plane = (com.renvonix.design.client.PlaneInstance)this.getSource();
				return plane.getDesignPlane() is IDesignPrimaryPlane;
			}
		}

		/// <summary>
		/// Axis version of ReferencePlaneTreeAdapter, tied to the Show Axes status, with the same
		/// two-entry properties and the primary-axis test.
		/// </summary>
		private class ReferenceAxisTreeAdapter : ReferenceGeometryTreeAdapter
		{
			public ReferenceAxisTreeAdapter(DesignAdapterSelector selector, object source, string text, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, null, standardIconIndex, selectedIconIndex, isMultiSelectable, "Show Axes")
			{
			}
			public override string[] getProperties()
			{
				string[] properties = new string[2];
				properties[0] = this.getText();
				properties[1] = !((com.renvonix.design.client.AxisInstance)this.getSource()).isFixed() ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_714") : com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_713");
				return properties;
			}
			public override bool isPrimary()
			{
				com.renvonix.design.client.AxisInstance axis = (com.renvonix.design.client.AxisInstance)this.getSource();
				return axis.getDesignAxis() is IDesignPrimaryAxis;
			}
		}

		/// <summary>
		/// Point version of the reference geometry nodes, tied to the Show Points status.
		/// </summary>
		private class ReferencePointTreeAdapter : ReferenceGeometryTreeAdapter
		{
			public ReferencePointTreeAdapter(DesignAdapterSelector selector, object source, string text, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, null, standardIconIndex, selectedIconIndex, isMultiSelectable, "Show Points")
			{
			}
			public override string[] getProperties()
			{
				string[] properties = new string[2];
				properties[0] = this.getText();
				// Points always use the same localized string that planes and axes use when they
				// are not fixed.
				properties[1] = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_714");
				return properties;
			}
			public override bool isPrimary()
			{
				com.renvonix.design.client.PointInstance point = (com.renvonix.design.client.PointInstance)this.getSource();
				return point.getDesignPoint() is IDesignPrimaryPoint;
			}
		}

		/// <summary>
		/// Node for a reference surface. It can expand into edge, face and vertex category nodes,
		/// and its state, text color and icon depend on the feature state that produced the
		/// surface.
		/// </summary>
		private class ReferenceSurfaceTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			private com.renvonix.ui.TreeAdapter edgesAdapter;
			private com.renvonix.ui.TreeAdapter facesAdapter;
			private com.renvonix.ui.TreeAdapter verticesAdapter;
			/// <summary>
			/// Either set by statesCategory through setState or looked up lazily by getState; once
			/// set, it is not looked up again.
			/// </summary>
			private IDesignState state = null;

			/// <summary>
			/// The three topology categories use the overload with forceImageIndex true and
			/// isExpanded false, so they start collapsed and every edge, face or vertex under them
			/// shows that category's icon.
			/// </summary>
			public ReferenceSurfaceTreeAdapter(DesignAdapterSelector selector, object source, string text, int standardIconIndex, int selectedIconIndex, bool isMultiSelectable) : base(selector, source, text, standardIconIndex, selectedIconIndex, isMultiSelectable, false)
			{
				com.renvonix.design.client.SurfaceInstance inst = (com.renvonix.design.client.SurfaceInstance)source;
				int localInt = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE_EDGE");
				this.edgesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, com.renvonix.executive.locale.LString.getLocalizedString("EDGES"), localInt, true, false, new surfaceEdgesCategory(this, inst, selector), false);
				localInt = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE_FACE");
				this.facesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, com.renvonix.executive.locale.LString.getLocalizedString("FACES"), localInt, true, false, new surfaceFacesCategory(this, inst, selector), false);
				localInt = com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SURFACE_VERTEX");
				this.verticesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, com.renvonix.executive.locale.LString.getLocalizedString("VERTICES"), localInt, true, false, new surfaceVerticesCategory(this, inst, selector), false);
			}
			/// <summary>
			/// indicates whether this surface node shows its topology children.
			/// </summary>
			/// <returns> true if children are shown
			/// </returns>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode)
			{
				// A surface listed under the features folder never expands. Elsewhere it expands
				// only while visible and while its state is applied, not pending and not
				// suppressed.
				IDesignState surfstate;
				int ret;
				// The features folder is recognised by its text, built from the same localized
				// FEATURES string that DesignTreeAdapter gives the states category.
				if(parentNode.getAdapter() is CategoryTreeAdapter && ((CategoryTreeAdapter)parentNode.getAdapter()).getText().Equals(com.renvonix.executive.locale.LString.getLocalizedString("FEATURES")))
				{
					ret = 0;
				}
				else
				{
					surfstate = this.getState();
					if(!isVisible() || (surfstate == null) || (surfstate.isPending()) || !surfstate.isApplied() || surfstate.isSuppressed())
					{
						ret = 0;
					}
					else
					{
						ret = 1;
					}
				}
				return (ret == 0 ? false : true);
			}
			/// <summary>
			/// Starts from the base adapter's descendants, or an empty array, and appends the
			/// topology category nodes unless they are hidden.
			/// </summary>
			public override com.fenvovio.jgl.Container getDescendants()
			{
				bool isAssemblySurf = true;
				com.renvonix.utils.AdapterSelector selector = getSelector();
				com.fenvovio.jgl.Container contain = base.getDescendants();
				if(contain == null)
				{
					contain = new com.fenvovio.jgl.Array();
				}
				com.fenvovio.jgl.Container nuContain;
				bool hideTopology = false;
				// Topology is hidden only in a design-boolean context and only when the owning
				// design's geometry is not visible; then an empty array is returned and the base
				// descendants are dropped.
				if(((DesignAdapterSelector)selector).getContext().getIsDesignBooleanContext() == isAssemblySurf)
				{
					com.renvonix.design.client.DesignInstance owner = ((com.renvonix.design.client.SurfaceInstance)this.getSource()).getOwner();
					if(owner != null)
					{
						if(!owner.isGeometryVisible())
						{
							hideTopology = true;
						}
					}
				}
				if(hideTopology)
				{
					nuContain = new com.fenvovio.jgl.Array();
				}
				else
				{
					if(this.edgesAdapter != null)
					{
						contain.add(this.edgesAdapter);
					}
					if(this.facesAdapter != null)
					{
						contain.add(this.facesAdapter);
					}
					if(this.verticesAdapter != null)
					{
						contain.add(this.verticesAdapter);
					}

					nuContain = contain;
				}

				return nuContain;
			}
			/// <summary>
			/// Reads the surface's current text and stores it on the adapter, so the stored text
			/// stays in step with the surface.
			/// </summary>
			public override string getText()
			{
				string text = ((com.renvonix.design.client.SurfaceInstance)this.getSource()).getText();
				this.setText(text);
				return text;
			}
			public override com.ms.wfc.ui.Color getTextColor()
			{
				bool isAssemblySurf = true;
				com.renvonix.design.client.SurfaceInstance instance = (com.renvonix.design.client.SurfaceInstance)this.getSource();
				com.renvonix.design.client.DesignInstance owner = (instance == null) ? null : instance.getOwner();
				com.ms.wfc.ui.Color textColor;

				// A surface of a blank-part design whose geometry is hidden is light grey first.
				// Otherwise it gets the normal color only when visible and its state is applied,
				// not pending and not suppressed.
				if((owner != null) && (owner.getInclusion() != null) && (owner.getInclusion().isBlankPart() == isAssemblySurf) && (!owner.isGeometryVisible()))
				{
					textColor = com.ms.wfc.ui.Color.LIGHTGRAY;
				}
				else
				{
					IDesignState localState = this.getState();
					if(isVisible() && (localState != null) && (!localState.isPending()) && localState.isApplied() && (!localState.isSuppressed()))
					{
						textColor = base.getTextColor();
					}
					else
					{
						textColor = com.ms.wfc.ui.Color.LIGHTGRAY;
					}
				}
				return textColor;
			}
			/// <summary>
			/// A missing or suppressed state gives the suppressed icon for the surface's runtime
			/// class. A surface that reports itself not visible gives the hidden icon; otherwise
			/// the base icon is kept.
			/// </summary>
			public override int getIconIndex()
			{
				IDesignState localState = this.getState();
				int returnValue;
				if((localState == null) || (localState.isSuppressed()))
				{
					returnValue = DesignAdapterSponsorFactory.getSuppressedIconIndexForClass(java.lang.Class.FromType(this.getSource().GetType()));
				}
				else
				{
					// The local holds isVisible, so the hidden icon is chosen when the surface is
					// not visible.
					bool isHidden = ((com.renvonix.design.client.SurfaceInstance)this.getSource()).isVisible();
					if(!isHidden)
					{
						returnValue = DesignAdapterSponsorFactory.getHiddenIconIndexForClass(java.lang.Class.FromType(this.getSource().GetType()));
					}
					else
					{
						returnValue = base.getIconIndex();
					}
				}
				return returnValue;
			}
			/// <summary>
			/// is this surface the primary selection
			/// </summary>
			/// <returns> always true
			/// </returns>
			public virtual bool isPrimary()
			{
				return true;
			}
			/// <summary>
			/// Visible only when the surface itself is visible and the Show Surfaces status is on.
			/// </summary>
			public virtual bool isVisible()
			{
				bool filter = ((com.renvonix.design.client.SurfaceInstance)this.getSource()).isVisible();
				bool showSurfaces = ((DesignAdapterSelector)this.getSelector()).getContext().getShowStatus("Show Surfaces");
				return ((filter) && (showSurfaces)) ? true : false;
			}
			/// <summary>
			/// Looks the state up once through the part's design and caches it. A lookup that
			/// returns null is retried on the next call.
			/// </summary>
			public virtual IDesignState getState()
			{
				if(this.state == null)
				{
					com.renvonix.design.client.SurfaceInstance surfaceInstance = (com.renvonix.design.client.SurfaceInstance)this.getSource();

					this.state = surfaceInstance.getPart().getDesign().findDesignSurfaceState(surfaceInstance.getDesignSurface());
				}
				return this.state;
			}
			/// <summary>
			/// Overrides the cached state. statesCategory calls it to bind the surface to the state
			/// being listed.
			/// </summary>
			public virtual void setState(IDesignState state)
			{
				this.state = state;
			}

			/// <summary>
			/// Lists the surface's edges. Children are reported only while the surface node is
			/// expanded and the surface has topology.
			/// </summary>
			public class surfaceEdgesCategory : com.renvonix.engineering.ui.Category
			{
				private ReferenceSurfaceTreeAdapter divid;
				public readonly DesignAdapterSelector selector;
				public readonly com.renvonix.design.client.SurfaceInstance instance;
				public override bool hasSubSources()
				{
					bool returnValue;
					if(!(this.divid.isExpanded() && this.instance.hasTopology()))
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
					return returnValue;
				}

				/// <summary>
				/// The selector may return an updated adapter container for the edges; when it
				/// returns null, the raw edge container is listed instead.
				/// </summary>
				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Container refreshedAdapters = this.selector.updateSurfaceInstanceEdgeAdapters(instance);
					return (refreshedAdapters == null) ? instance.getEdges() : refreshedAdapters;
				}

				public override Boolean canSelect()
				{
					return false;
				}
				public surfaceEdgesCategory(ReferenceSurfaceTreeAdapter divid, com.renvonix.design.client.SurfaceInstance instance, DesignAdapterSelector selector)
				{
					this.divid = divid;
					this.instance = instance;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Faces version of surfaceEdgesCategory, with the same expanded-and-topology gate and
			/// the same fallback to the raw faces.
			/// </summary>
			public class surfaceFacesCategory : com.renvonix.engineering.ui.Category
			{
				private ReferenceSurfaceTreeAdapter divid;
				public readonly DesignAdapterSelector selector;
				public readonly com.renvonix.design.client.SurfaceInstance instance;
				public override bool hasSubSources()
				{
					bool returnValue;
					if(!(this.divid.isExpanded() && this.instance.hasTopology()))
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
					return returnValue;
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Container refreshedAdapters = this.selector.updateSurfaceInstanceFaceAdapters(instance);
					return (refreshedAdapters == null) ? instance.getFaces() : refreshedAdapters;
				}

				public override Boolean canSelect()
				{
					return false;
				}
				public surfaceFacesCategory(ReferenceSurfaceTreeAdapter divid, com.renvonix.design.client.SurfaceInstance instance, DesignAdapterSelector selector)
				{
					this.divid = divid;
					this.instance = instance;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Vertices version of surfaceEdgesCategory, with the same expanded-and-topology gate
			/// and the same fallback to the raw vertices.
			/// </summary>
			public class surfaceVerticesCategory : com.renvonix.engineering.ui.Category
			{
				private ReferenceSurfaceTreeAdapter divid;
				public readonly DesignAdapterSelector selector;
				public readonly com.renvonix.design.client.SurfaceInstance instance;
				public override bool hasSubSources()
				{
					bool returnValue;
					if(!(this.divid.isExpanded() && this.instance.hasTopology()))
					{
						returnValue = false;
					}
					else
					{
						returnValue = true;
					}
					return returnValue;
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Container refreshedAdapters = this.selector.updateSurfaceInstanceVertexAdapters(instance);
					return (refreshedAdapters == null) ? instance.getVertices() : refreshedAdapters;
				}

				public override Boolean canSelect()
				{
					return false;
				}
				public surfaceVerticesCategory(ReferenceSurfaceTreeAdapter divid, com.renvonix.design.client.SurfaceInstance instance, DesignAdapterSelector selector)
				{
					this.divid = divid;
					this.instance = instance;
					this.selector = selector;
				}
			}
		}

		/// <summary>
		/// Node for a part instance. It adds configurations and topology category nodes to the
		/// DesignTreeAdapter children, with sheet-metal icons when the part is sheet metal.
		/// </summary>
		private class PartTreeAdapter : DesignAdapterSponsorFactory.DesignTreeAdapter
		{
			private com.renvonix.design.client.PartInstance part;
			private com.renvonix.ui.TreeAdapter edgesAdapter;
			private com.renvonix.ui.TreeAdapter facesAdapter;
			private com.renvonix.ui.TreeAdapter verticesAdapter;
			/// <summary>
			/// The part node's icon is the sheet-metal key for sheet-metal parts and the
			/// IDesignPart class icon otherwise.
			/// </summary>
			public PartTreeAdapter(DesignAdapterSelector selector, com.renvonix.design.client.PartInstance part) : base(selector, part, (!part.isSheetMetal()) ? DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(IDesignPart))) : com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SHEET_METAL"))
			{
				this.part = part;
				bool isSM = part.isSheetMetal();
				// Each topology category takes the sheet-metal key for sheet-metal parts and the
				// topology interface's class icon otherwise.
				int localInt = (!isSM) ? DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.topology.IEdge))) : com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SM_EDGE");
				this.edgesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, DesignAdapterSponsorFactory.getString("EDGES"), localInt, false, new partEdgesCategory(this, part, selector));
				localInt = (!isSM) ? DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.topology.IFace))) : com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SM_FACE");
				this.facesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, DesignAdapterSponsorFactory.getString("FACES"), localInt, false, new partFacesCategory(this, part, selector));
				localInt = (!isSM) ? DesignAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.topology.IVertex))) : com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_SM_VERTEX");
				this.verticesAdapter = DesignAdapterSponsorFactory.adaptCategory(selector, DesignAdapterSponsorFactory.getString("VERTICES"), localInt, false, new partVerticesCategory(this, part, selector));
			}
			public override com.fenvovio.jgl.Container getDescendants()
			{
				return this.getDescendants(false, false);
			}
			/// <summary>
			/// Takes the base children and then puts configurations first and edges, faces and
			/// vertices last.
			/// </summary>
			public override com.fenvovio.jgl.Container getDescendants(bool inclusionSuppressed, bool inclusionIsBlankPart)
			{
				bool blankFlag = true;
				DesignAdapterSelector selector = (DesignAdapterSelector)this.getSelector();
				// The base method returns an Array, which is why the cast to Sequence for
				// pushFront below holds.
				com.fenvovio.jgl.Container returnContainer = base.getDescendants(inclusionSuppressed, inclusionIsBlankPart);

				// The configurations node goes to the front for a current part, or for a part
				// whose owning assembly is current, but never for a blank-part inclusion.
				if(this.design.isCurrent() && !inclusionIsBlankPart)
				{
					((com.fenvovio.jgl.Sequence)returnContainer).pushFront(this.configurationsAdapter);
				}
				// the following check checks if the owning assembly is the active assembly, if it is then the configuration node is added to the tree.
				else if(this.design.getOwner() != null)
				{
					com.renvonix.design.client.AssemblyInstance owner = this.design.getOwner().getOwner();
					if(owner.isCurrent() && !inclusionIsBlankPart)
					{
						((com.fenvovio.jgl.Sequence)returnContainer).pushFront(this.configurationsAdapter);
					}
				}
				// The topology nodes are shown by default. In a design-boolean context they are
				// hidden for a dedicated-assembly owner, and for a part whose root inclusion's
				// owner is not a dedicated assembly.
				bool showPlist = true;
				if(selector.getContext().getIsDesignBooleanContext() == blankFlag)
				{
					if(this.isDedicatedAssemblyOwner() == blankFlag)
					{
						showPlist = false;
					}
					else
					{
						com.renvonix.design.client.InclusionInstance instanceOwner = ((com.renvonix.design.client.DesignInstance)this.part).getOwner();

						if(instanceOwner != null)
						{
							// Walks to the root inclusion so the test is made against the
							// top-level owning assembly, not the immediate one.
							com.renvonix.design.client.InclusionInstance i = instanceOwner.getRoot();
							if(i != null && !i.getOwner().isDedicatedAssembly())
							{
								showPlist = false;
							}
						}
					}
				}
				if(showPlist == blankFlag)
				{
					returnContainer.add(this.edgesAdapter);
					returnContainer.add(this.facesAdapter);
					// Vertices are listed only for the current part; edges and faces are listed
					// whenever topology is shown.
					if(this.isCurrent())
					{
						returnContainer.add(this.verticesAdapter);
					}
				}
				return returnContainer;
			}
			/// <summary>
			/// If the base text is null or empty, the localized part label is stored with setText
			/// and returned.
			/// </summary>
			public override string getText()
			{
				string partText = base.getText();
				if(partText == null || partText.Equals(""))
				{
					partText = getString("PART_LABEL");
					this.setText(partText);
				}
				return partText;
			}
			/// <summary>
			/// Lists the part's edges whenever the part has topology. It cannot be selected.
			/// </summary>
			public class partEdgesCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.PartInstance part;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					return this.part.hasTopology();
				}

				/// <summary>
				/// Prefers the selector's updated adapter container and falls back to the part's
				/// raw edges when the selector returns null.
				/// </summary>
				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Container refreshedAdapters = this.selector.updateEdgeAdapters(part);
					return (refreshedAdapters == null) ? part.getEdges() : refreshedAdapters;
				}
				/// <summary>
				/// Is node's adapter selectable
				/// </summary>
				/// <returns> indicator for selectability, true -> selectable
				/// </returns>
				public override Boolean canSelect()
				{
					return false;
				}
				public partEdgesCategory(PartTreeAdapter divid, com.renvonix.design.client.PartInstance part, DesignAdapterSelector selector)
				{
					this.part = part;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Faces version of partEdgesCategory, with the same topology gate and fallback.
			/// </summary>
			public class partFacesCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.PartInstance part;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					return this.part.hasTopology();
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Container refreshedAdapters = this.selector.updateFaceAdapters(part);
					return (refreshedAdapters == null) ? part.getFaces() : refreshedAdapters;
				}
				public override Boolean canSelect()
				{
					return false;
				}
				public partFacesCategory(PartTreeAdapter divid, com.renvonix.design.client.PartInstance part, DesignAdapterSelector selector)
				{
					this.part = part;
					this.selector = selector;
				}
			}

			/// <summary>
			/// Vertices version of partEdgesCategory, with the same topology gate and fallback.
			/// </summary>
			public class partVerticesCategory : com.renvonix.engineering.ui.Category
			{
				public readonly com.renvonix.design.client.PartInstance part;
				public readonly DesignAdapterSelector selector;
				public override bool hasSubSources()
				{
					return this.part.hasTopology();
				}

				public override com.fenvovio.jgl.Container getSubSources()
				{
					com.fenvovio.jgl.Container refreshedAdapters = this.selector.updateVertexAdapters(part);
					return (refreshedAdapters == null) ? part.getVertices() : refreshedAdapters;
				}
				public override Boolean canSelect()
				{
					return false;
				}
				public partVerticesCategory(PartTreeAdapter divid, com.renvonix.design.client.PartInstance part, DesignAdapterSelector selector)
				{
					this.part = part;
					this.selector = selector;
				}
			}
		}

		/// <summary>
		/// Bundles a mate target with the adapter that already shows it and the design that owns
		/// it. ConstraintMateTargetTreeAdapter reads all three.
		/// </summary>
		private class ConstraintMateTargetWrapper
		{
			public com.renvonix.design.client.DesignInstance ownerInstance;
			public object target;
			public com.renvonix.ui.TreeAdapter adapter;
			public ConstraintMateTargetWrapper(object firstInstance, com.renvonix.ui.TreeAdapter adapter, com.renvonix.design.client.DesignInstance ownerInstance)
			{
				this.target = firstInstance;
				this.adapter = adapter;
				this.ownerInstance = ownerInstance;
			}
			public virtual object getTarget()
			{
				return this.target;
			}
			public virtual com.renvonix.ui.TreeAdapter getSourceAdapter()
			{
				return this.adapter;
			}
			public virtual com.renvonix.design.client.DesignInstance getOwner()
			{
				return this.ownerInstance;
			}
		}

		/// <summary>
		/// Node for a constraint's mate target. Apart from its text, every display property is
		/// taken from the wrapped source adapter on each call.
		/// </summary>
		private class ConstraintMateTargetTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			public ConstraintMateTargetWrapper mateTarget;
			public DesignAdapterSelector selector;
			/// <summary>
			/// The source adapter is read during construction, so the wrapper must carry a non-null
			/// adapter when it is adapted.
			/// </summary>
			public ConstraintMateTargetTreeAdapter(DesignAdapterSelector selector, ConstraintMateTargetWrapper mateTarget) : base(selector, mateTarget.getTarget(), null, mateTarget.getSourceAdapter().getIconIndex(), mateTarget.getSourceAdapter().getSelectedIconIndex(), mateTarget.getSourceAdapter().isMultiSelectable())
			{
				this.mateTarget = mateTarget;
				this.selector = selector;
			}
			public override com.renvonix.utils.ErrorState[] getErrors()
			{
				return mateTarget.getSourceAdapter().getErrors();
			}
			public override com.ms.wfc.ui.Font getFont()
			{
				return mateTarget.getSourceAdapter().getFont();
			}
			public override int getIconIndex()
			{
				return mateTarget.getSourceAdapter().getIconIndex();
			}
			public override int getSelectedIconIndex()
			{
				return mateTarget.getSourceAdapter().getSelectedIconIndex();
			}
			public override int getStateIconIndex()
			{
				return mateTarget.getSourceAdapter().getStateIconIndex();
			}
			/// <summary>
			/// Uses the source adapter's text alone when the owner is current or the target is a
			/// topology instance; otherwise it prefixes the owner adapter's text and a colon. For
			/// example, "Bracket:Face1".
			/// </summary>
			public override string getText()
			{
				com.renvonix.utils.IAdapter adapter = this.mateTarget.getSourceAdapter();
				string text;
				if((adapter != null) && (this.mateTarget.getOwner().isCurrent()||this.mateTarget.getTarget() is com.renvonix.design.client.TopologyInstance))
				{
					text = adapter.getText();
				}
				else
				{
					// The owner's adapter is forced, so the prefix is available even if that
					// owner's node has not been shown yet.
					com.renvonix.utils.IAdapter ownerAdapter = this.selector.forceAdapter(this.mateTarget.getOwner());
					if(ownerAdapter != null && adapter != null)
					{
						string ret = ownerAdapter.getText() + ":" + adapter.getText();
						text = ret;
					}
					else
					{
						text = adapter.getText();
					}
				}
				return text;
			}
			public override com.ms.wfc.ui.Color getTextColor()
			{
				return this.mateTarget.getSourceAdapter().getTextColor();
			}
		}

		/// <summary>
		/// Node for a part that is shown with its owner path. The source is the wrapped adapter's
		/// source, and display properties other than text come from that adapter.
		/// </summary>
		private class PartInstanceFullPathTreeAdapter : com.renvonix.ui.TreeAdapter
		{
			public PartInstanceFullPathWrapper fullPathWrapper;
			public DesignAdapterSelector selector;
			public PartInstanceFullPathTreeAdapter(DesignAdapterSelector selector, PartInstanceFullPathWrapper wrapper) : base(selector, wrapper.getSourceAdapter().getSource(), null, wrapper.getSourceAdapter().getIconIndex(), wrapper.getSourceAdapter().getSelectedIconIndex(), wrapper.getSourceAdapter().isMultiSelectable())
			{
				this.fullPathWrapper = wrapper;
				this.selector = selector;
			}
			public override com.renvonix.utils.ErrorState[] getErrors()
			{
				return fullPathWrapper.getSourceAdapter().getErrors();
			}
			public override com.ms.wfc.ui.Font getFont()
			{
				return fullPathWrapper.getSourceAdapter().getFont();
			}
			public override int getIconIndex()
			{
				return fullPathWrapper.getSourceAdapter().getIconIndex();
			}
			public override int getSelectedIconIndex()
			{
				return fullPathWrapper.getSourceAdapter().getSelectedIconIndex();
			}
			public override int getStateIconIndex()
			{
				return fullPathWrapper.getSourceAdapter().getStateIconIndex();
			}
			/// <summary>
			/// Builds the path by walking up owners from the source and adding the source adapter's
			/// text followed by the text of each design reached. A name fetched for a design is
			/// added only on the next pass, so the outermost design's name, fetched last, is never
			/// added. For example, a part in assembly A1 nested in root R gives "Part:A1".
			/// </summary>
			public override string getText()
			{
				com.renvonix.utils.IAdapter adapter = this.fullPathWrapper.getSourceAdapter();
				string adapterName = null;
				string path = null; // the adapter's text, then each owner's name, joined by ':'
				if(adapter != null)
				{
					adapterName = adapter.getText();
				}
				object source = this.getSource();
				// getOwner returns null for anything other than a design or inclusion instance; in
				// that case the loop does not run and the plain adapter text is returned.
				object itrSource = this.getOwner(source); // first parent
				string nextAdapterName = null;
				while(itrSource != null)
				{
					if(path == null)
					{
						path = adapterName;
					}
					else if(nextAdapterName != null)
					{
						path = path + ":" + nextAdapterName;
					}
					// Inclusions only move the walk up a level; only design instances contribute a
					// name.
					if(itrSource is com.renvonix.design.client.InclusionInstance)
					{
						nextAdapterName = null;
						itrSource = this.getOwner(itrSource);
					}
					else
					{
						if(itrSource != null)
						{
							com.renvonix.utils.IAdapter parentAdapter = this.selector.forceAdapter(itrSource);
							if(parentAdapter != null)
							{
								nextAdapterName = parentAdapter.getText();
							}
						}
						itrSource = this.getOwner(itrSource);
					}
				}
				string returnValue;
				// With no owners at all, path stays null and the result is the source adapter's
				// text, or null if there is no adapter.
				if(path == null)
				{
					returnValue = adapterName;
				}
				else
				{
					returnValue = path;
				}
				return returnValue;
			}
			/// <summary>
			/// The owner of a design instance is its inclusion, and the owner of an inclusion is
			/// its assembly. Any other object has no owner here.
			/// </summary>
			private object getOwner(object source)
			{
				object owner = null;
				if(source is com.renvonix.design.client.DesignInstance)
				{
					owner = ((com.renvonix.design.client.DesignInstance)source).getOwner();
				}
				else if(source is com.renvonix.design.client.InclusionInstance)
				{
					owner = ((com.renvonix.design.client.InclusionInstance)source).getOwner();
				}
				return owner;
			}
			public override com.ms.wfc.ui.Color getTextColor()
			{
				return fullPathWrapper.getSourceAdapter().getTextColor();
			}
		}
	}
}
