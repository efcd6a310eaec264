/*
 * Supplies the nested sponsors of DesignAdapterSponsorFactory. Each one is built with a source
 * class, and most also take the shared DesignAdapterSelector; its newInstance turns one object
 * into either a tree adapter or a String[] of localized property lines. Adapter sponsors wrap
 * sketches, design states, matings, tool holders and similar objects in TreeAdapter subclasses,
 * which compute text, colour, font, icons, errors and children when asked. Property sponsors cast
 * an operation to its interface and format its values through getParameterString and LString.
 * DesignStateTreeAdapter joins the two families by asking a properties factory for its operation's
 * lines. Several adapters cache child sequences in hasDescendants, and later calls read that
 * cache.
 */
using System;
using com.renvonix.executive.locale;

namespace com.renvonix.design.ui{
public partial class DesignAdapterSponsorFactory
{
	/// <summary>
	/// Wraps any source in a plain TreeAdapter with no preset text. The inherited imageIndex fills
	/// both the normal and the selected image slot, and the trailing true goes unchanged to the
	/// six-argument TreeAdapter constructor.
	/// </summary>
	public class DefaultTreeAdapterSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Creates a new adapter on every call and caches nothing, so two calls for the same source
		/// give two distinct adapter objects.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			System.Object adapter
				= new com.renvonix.ui.TreeAdapter((com.renvonix.utils.AdapterSelector) this.selector,source,(System.String) null,this.imageIndex,this.imageIndex,true);
			return adapter;
		}
		public DefaultTreeAdapterSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	/// <summary>
	/// Builds a RedlineTreeAdapter for the source. The selector is passed uncast, imageIndex fills
	/// both image slots and no text is given.
	/// </summary>
	public class RedlineSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.RedlineTreeAdapter(this.selector,source,this.imageIndex,this.imageIndex,true);
		}
		public RedlineSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	/// <summary>
	/// Builds a ReferenceAxisTreeAdapter with null text, using the inherited imageIndex for both
	/// the normal and the selected image.
	/// </summary>
	public class ReferenceAxisSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.ReferenceAxisTreeAdapter(this.selector,source, null, this.imageIndex,this.imageIndex,true);
		}
		public ReferenceAxisSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	/// <summary>
	/// Unlike the generic sponsors, passes no text or image index, only the selector and the
	/// source. The source must be an AssemblyInstance; any other non-null type fails the cast with
	/// an InvalidCastException.
	/// </summary>
	public class AssemblySponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object  source)
		{
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.AssemblyTreeAdapter(selector,(com.renvonix.design.client.AssemblyInstance) source);
		}
		public AssemblySponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass){
			this.selector=selector;}
	}

	public class ChamferPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Returns one line chosen by which parameters the chamfer holds. A right setback means the
		/// asymmetric form, so the left and right setbacks fill key 715. Otherwise, if there is an
		/// angle, the same key gets the left setback and the angle. With neither, key 715_1 gets
		/// only the left setback. For example, left 2 and right 3 produce key 715 with those two
		/// values, and any angle is then ignored.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IChamferDDOperation ch = (com.renvonix.design.IChamferDDOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			com.renvonix.parametrics.IDoubleParameter dp = ch.getRightSetback();
			com.renvonix.design.client.DesignContext dctx = this.selector.getContext();
			// The right setback is tested first, so it wins over an angle when both are present.
			if( dp != null ) //asymmetric
				properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715", DesignAdapterSponsorFactory.getParameterString(ch.getLeftSetback(), dctx), DesignAdapterSponsorFactory.getParameterString(dp, dctx));
			else {
				com.renvonix.parametrics.IAngleParameter ap = ch.getAngle();
				if( ap != null ) // 1 set back and an angle
					properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715", DesignAdapterSponsorFactory.getParameterString(ch.getLeftSetback(), dctx), DesignAdapterSponsorFactory.getParameterString(ch.getAngle(), dctx));
				else // just 1 setback value
					properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715_1", DesignAdapterSponsorFactory.getParameterString(ch.getLeftSetback(), dctx));
			}
			return properties;
		}
		public ChamferPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ExternalThreadPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces three lines in fixed order: minor diameter, thread length and whether a chamfer
		/// edge is created. Each value is appended to its localized label by plain concatenation
		/// rather than passed as a format argument, so any separator between label and value must
		/// be part of the label text.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IExternalCosmeticThreadOperation ex
				= (com.renvonix.design.IExternalCosmeticThreadOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_MINOR_DIA")
				+ DesignAdapterSponsorFactory.getParameterString(ex.getMinorDiameter(),ctx);
			properties[1] = LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_THREAD_LENGTH")+ DesignAdapterSponsorFactory.getParameterString(ex.getThreadLength(),ctx);
			// The chamfer flag appears as the localized YES or NO word, not as a raw boolean.
			properties[2] = LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_STATUS_CHAMFER_EDGE")+(ex.getCreateChamfer()?LString.getLocalizedString("YES"):LString.getLocalizedString("NO"));
			return properties;
		}
		public ExternalThreadPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class VertexChamferPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Returns one line with all three setbacks formatted into key 715_3 in the order 1, 2, 3.
		/// Unlike the edge chamfer, there is no branch: every setback is formatted as the operation
		/// returns it.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IChamferVertexOperation cc
				= (com.renvonix.design.IChamferVertexOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715_3", DesignAdapterSponsorFactory.getParameterString(cc.getSetback1(), ctx), DesignAdapterSponsorFactory.getParameterString(cc.getSetback2(), ctx), DesignAdapterSponsorFactory.getParameterString(cc.getSetback3(), ctx));
			return properties;
		}
		public VertexChamferPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class CircularPatternPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Returns two lines. The first is the fixed heading of key 716; the second is key 717 with
		/// the instance count and the spacing. The spacing comes from the spacing parameter when
		/// the pattern has one. Otherwise the raw spacing angle is turned into an angle Measurement
		/// and printed directly.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ICircularPatternOperation pc
				= (com.renvonix.design.ICircularPatternOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_716");
			System.String spacing = "";
			if (pc.getSpacing() != null)
				spacing = DesignAdapterSponsorFactory.getParameterString(pc.getSpacing(), ctx);
			else
			{
				// The angle is read in radians and handed to the context's angle factory.
				// getLineString takes the default show-units flag from the context's unit options,
				// so whether a unit suffix appears is decided there and not here.
				com.renvonix.geometry.AngleUV au = pc.getSpacingAngle();
				bool defaultShowDimensionUnits = ctx.getUnitOptions().getDefaultShowDimensionUnits();
				com.renvonix.engineering.Measurement angle = ctx.getAngleFactory().newMeasurement(au.getRadians());
				spacing = angle.getLineString(defaultShowDimensionUnits);
			}
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_717", DesignAdapterSponsorFactory.getParameterString(pc.getPatternNo(), ctx), spacing);
			return properties;
		}
		public CircularPatternPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class TopologyCircularPatternPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces the same two lines, with the same parameter-or-angle choice for the spacing, as
		/// CircularPatternPropertiesSponsor, but reads them from the topology variant of the
		/// operation. A format change in one of the two sponsors is not picked up by the other.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ITopologyCircularPatternOperation pc
				= (com.renvonix.design.ITopologyCircularPatternOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_716");
			System.String spacing = "";
			if (pc.getSpacing() != null)
				spacing = DesignAdapterSponsorFactory.getParameterString(pc.getSpacing(), ctx);
			else
			{
				com.renvonix.geometry.AngleUV au = pc.getSpacingAngle();
				bool defaultShowDimensionUnits =
                    ctx.getUnitOptions().getDefaultShowDimensionUnits();
				com.renvonix.engineering.Measurement angle =
                    ctx.getAngleFactory().newMeasurement(au.getRadians());
				spacing = angle.getLineString(defaultShowDimensionUnits);
			}
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_717", DesignAdapterSponsorFactory.getParameterString(pc.getPatternNo(), ctx), spacing);
			return properties;
		}
		public TopologyCircularPatternPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class DesignConfigurationSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Builds a DesignConfigurationTreeAdapter with null text and the inherited imageIndex for
		/// both image slots.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.DesignConfigurationTreeAdapter(this.selector,source, null, this.imageIndex,this.imageIndex,true);
		}
		public DesignConfigurationSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class TrimModelPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Produces two lines and needs no context: key 721 with the localized Trim_Model word, and
		/// key 746 with the surface body name exactly as the operation returns it.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ITrimModelOperation t
				= (com.renvonix.design.ITrimModelOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("Trim_Model"));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_746", t.getSurfaceBodyName());
			return properties;
		}
		public TrimModelPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class ThickenSurfacePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces three lines: key 721 with the Thicken_Surface word, key 746 with the surface
		/// body name, and key 747 with the formatted thickness. The context is fetched only for the
		/// thickness.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IThickenSurfaceOperation t
				= (com.renvonix.design.IThickenSurfaceOperation) argument;
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			com.renvonix.parametrics.IDoubleParameter dpt = t.getThickness();
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("Thicken_Surface"));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_746", t.getSurfaceBodyName());
			properties[2] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_747", DesignAdapterSponsorFactory.getParameterString(dpt, ctx));
			return properties;
		}
		public ThickenSurfacePropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ClosedCornerPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Allocates two slots but writes only index 1, which receives key 721 with the localized
		/// Closed_Corner word. Index 0 stays as the array was allocated.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IClosedCornerOperation o
				= (com.renvonix.design.SM.IClosedCornerOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("Closed_Corner"));
			return properties;
		}
		public ClosedCornerPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DimplePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Line one names the dimple's sketch: it looks up the sketch's adapter through the
		/// selector and passes it as the format argument of key 719. Line two is key 721 with the
		/// Dimple word. The selector must also be an EngineeringAdapterSelector, or the cast throws
		/// an InvalidCastException.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IDimpleOperation dimple
				= (com.renvonix.design.SM.IDimpleOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_719", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(dimple.getSketch()));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", (System.Object) LString.getLocalizedString("Dimple"));
			return properties;
		}
		public DimplePropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class PunchPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Uses the same two-line layout as the dimple sponsor, sketch adapter first, with the
		/// operation word Cut in the second line.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IPunchOperation punch
				= (com.renvonix.design.SM.IPunchOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_719", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(punch.getSketch()));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", (System.Object) LString.getLocalizedString("Cut"));
			return properties;
		}
		public PunchPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class FlangePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns one line: key 721 with the Flange word. The operation is cast but none of its
		/// values are read, so every flange shows the same text.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IFlangeOperation flange
				= (com.renvonix.design.SM.IFlangeOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("Flange"));
			return properties;
		}
		public FlangePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class ContourFlangePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns the same fixed single line as the flange sponsor, but with the CONTOUR_FLANGE
		/// word. Nothing is read from the operation.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IContourFlangeOperation flange
				= (com.renvonix.design.SM.IContourFlangeOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("CONTOUR_FLANGE"));
			return properties;
		}
		public ContourFlangePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class LoftedFlangePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns a fixed single line of key 721 with the LOFTED_FLANGE word. Nothing is read from
		/// the operation.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.ILoftedFlangeOperation flange
				= (com.renvonix.design.SM.ILoftedFlangeOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("LOFTED_FLANGE"));
			return properties;
		}
		public LoftedFlangePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class UnbendPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns a fixed single line of key 721 with the Unbend word. The cast only rejects an
		/// argument of another type.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IUnbendOperation unbend
				= (com.renvonix.design.SM.IUnbendOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("Unbend"));
			return properties;
		}
		public UnbendPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class RebendPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns a fixed single line of key 721 with the Rebend word. Nothing is read from the
		/// operation.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IRebendOperation rebend
				= (com.renvonix.design.SM.IRebendOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("Rebend"));
			return properties;
		}
		public RebendPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class FlattenPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns a fixed single line of key 721 with the RENVONIX_FLATTEN word. Nothing is read
		/// from the operation.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IFlattenOperation flatten
				= (com.renvonix.design.SM.IFlattenOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("RENVONIX_FLATTEN"));
			return properties;
		}
		public FlattenPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DraftFacesPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns null instead of a property array. The cast still makes a non-null argument of
		/// another type fail with an InvalidCastException.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDraftOperation d
				= (com.renvonix.design.IDraftOperation) argument;
			return null;
		}
		public DraftFacesPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DraftAnglePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns null, like the draft faces sponsor. Only an argument that is not an
		/// IDraftOperation is rejected, by the cast.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDraftOperation d
				= (com.renvonix.design.IDraftOperation) argument;
			return null;
		}
		public DraftAnglePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class RemoveFacePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns null. The argument must be null or an IRemoveFaceOperation for the cast to pass.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IRemoveFaceOperation operation
				= (com.renvonix.design.IRemoveFaceOperation) argument;
			return null;
		}
		public RemoveFacePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class MoveFacePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns null. The argument must be null or an IMoveFaceOperation for the cast to pass.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IMoveFaceOperation operation
				= (com.renvonix.design.IMoveFaceOperation) argument;
			return null;
		}
		public MoveFacePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class OffsetFacePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns null. The argument must be null or an IOffsetFaceOperation for the cast to pass.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IOffsetFaceOperation operation
				= (com.renvonix.design.IOffsetFaceOperation) argument;
			return null;
		}
		public OffsetFacePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	/// <summary>
	/// Builds the adapter exactly as DefaultTreeAdapterSponsor does: a plain TreeAdapter with null
	/// text and imageIndex in both image slots.
	/// </summary>
	public class DefaultTreeAdapterSponsor2:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			System.Object adapter = new com.renvonix.ui.TreeAdapter(
			(com.renvonix.utils.AdapterSelector)
			this.selector,
			source,(System.String) null,this.imageIndex,this.imageIndex,true);
			return adapter;
		}
		public DefaultTreeAdapterSponsor2(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ExtrudePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces three lines: the sketch reference (key 719 with the sketch's adapter), the
		/// draft angle (key 720) and the boolean operator (key 721). The selector must also be an
		/// EngineeringAdapterSelector for the sketch lookup.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IExtrudeSketchOperation e
				= (com.renvonix.design.IExtrudeSketchOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_719", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(e.getSketch()));
			// Without a draft angle, the middle slot becomes an empty string, so the array keeps
			// all three entries and none is null.
			properties[1] = (e.getDraftAngle() != null)?
				LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_720", DesignAdapterSponsorFactory.getParameterString(e.getDraftAngle(), ctx)) :
				"";
			// The operator word is key 722 only when the operator equals UNION_OPERATOR. Every
			// other operator shows key 723.
			properties[2] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", e.getOperator().Equals(com.renvonix.topology.BooleanOperator.UNION_OPERATOR) ?
            LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_722") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_723"));
			return properties;
		}
		public ExtrudePropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class HelixPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Line one formats the sketch's adapter into key 719_0. Line two nests three lookups.
		/// First, key 722 or 723 is picked by whether the operator equals UNION_OPERATOR. That word
		/// is formatted into RENVONIX_HELICAL_0, and the result is formatted into key 721.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IHelixOperation h
				= (com.renvonix.design.IHelixOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_719_0", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(h.getSketch()));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", (System.Object) LString.getLocalizedString("RENVONIX_HELICAL_0", (System.Object) (h.getOperator().Equals(com.renvonix.topology.BooleanOperator.UNION_OPERATOR)?
				LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_722"): LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_723"))));
			return properties;
		}
		public HelixPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class CatalogFeaturePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns the fixed single line RENVONIX_OPERATION__BASE. Nothing is read from the catalog
		/// feature.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.IBaseCatalogFeatureOperation b
				= (com.renvonix.design.SM.IBaseCatalogFeatureOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("RENVONIX_OPERATION__BASE");
			return properties;
		}
		public CatalogFeaturePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class HolePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Line one passes the object returned by getHole as the format argument of key 724. Line
		/// two is the union-or-other operator text also used by the extrude, loft and solid
		/// primitive sponsors. No context is needed.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IHoleOperation h
				= (com.renvonix.design.IHoleOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_724", h.getHole());
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", h.getOperator().Equals(com.renvonix.topology.BooleanOperator.UNION_OPERATOR) ?
                LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_722") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_723"));
			return properties;
		}
		public HolePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	/// <summary>
	/// Constructs the same plain TreeAdapter as DefaultTreeAdapterSponsor, with null text and
	/// imageIndex for both images.
	/// </summary>
	public class DefaultTreeAdapterSponsor3:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			System.Object adapter = new com.renvonix.ui.TreeAdapter(
			(com.renvonix.utils.AdapterSelector)
			this.selector,
			source,(System.String) null,this.imageIndex,this.imageIndex,true);
			return adapter;
		}
		public DefaultTreeAdapterSponsor3(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class NamedPlaneSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Builds a plain TreeAdapter and then replaces its text with the source's name. The source
		/// must therefore also implement INameProducer, or the cast throws.
		/// </summary>
		public override System.Object newInstance(System.Object  source)
		{
			com.renvonix.ui.TreeAdapter adapter = new com.renvonix.ui.TreeAdapter
			(
			(com.renvonix.utils.AdapterSelector)
			this.selector,
			source,(System.String) null,this.imageIndex,this.imageIndex,true);
			adapter.setText(((com.renvonix.utils.INameProducer) source).getName());
			return adapter;
		}
		public NamedPlaneSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class FilletPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Returns one line: key 725_0 with the radius when the fillet has a radius parameter, and
		/// an empty string otherwise, so the single slot is never left null.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IFilletOperation f
				= (com.renvonix.design.IFilletOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			com.renvonix.parametrics.IDoubleParameter dpf = f.getRadius();
            if (dpf != null)
                properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_725_0", DesignAdapterSponsorFactory.getParameterString(dpf, ctx));
			else
			{
				properties[0] = "";
			}


			return properties;
		}
		public FilletPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class EmptyPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns a one-element array holding an empty string, whatever the argument is. The
		/// argument is never cast, so any object, including null, is accepted.
		/// </summary>
		public override System.Object newInstance(System.Object argument){
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = "";
			return properties;
		}
		public EmptyPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class EmptyPropertiesSponsor2:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Behaves the same as EmptyPropertiesSponsor: one empty-string line, and the argument is
		/// not examined.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = "";
			return properties;
		}
		public EmptyPropertiesSponsor2(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DesignBooleanPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Shows key 721 filled with the text of key 748 only when areAnyToolsMissing is true.
		/// Otherwise the single line is empty.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDesignBooleanOperation pb
				= (com.renvonix.design.IDesignBooleanOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = pb.areAnyToolsMissing() ? LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_748")) : "";
			return properties;
		}
		public DesignBooleanPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class ToolInfoSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;

		/// <summary>
		/// The source must be a ToolInfoHolder. The sponsor passes itself as parent so the adapter
		/// can reach its selector. Both image slots get imageIndex, and the two false flags go to
		/// the seven-argument TreeAdapter constructor. The holder is passed twice, as source and as
		/// tool.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			com.renvonix.design.ToolInfoHolder toolInfoHolder = (com.renvonix.design.ToolInfoHolder) source;
			return new ToolInfoTreeAdapter(this,selector,source,null,imageIndex,imageIndex,false,false,toolInfoHolder);
		}
		public ToolInfoSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
		/// <summary>
		/// Tree node for one tool holder. Text, font, colour and icon come from the holder.
		/// Children come from the holder's child tools, which hasDescendants fetches and caches in
		/// toolInfoHolders for getSubSources and hasSubSources to read.
		/// </summary>
		public class ToolInfoTreeAdapter:com.renvonix.ui.TreeAdapter
		{
			/// <summary>
			/// Tool type codes compared against getToolType in getIconIndex. The values 0 to 4 must
			/// match what ToolInfoHolder reports; any other code falls to the default branch there.
			/// </summary>
			private const int TOOL_PART = 0;
			private const int TOOL_ASSEMBLY = 1;
			private const int TOOL_SM = 2;
			private const int TOOL_CIRCULAR_PATTERN = 3;
			private const int TOOL_LINEAR_PATTERN = 4;

			/// <summary>
			/// Owning sponsor, used to reach its private selector when forcing adapters for child
			/// tools.
			/// </summary>
			private ToolInfoSponsor parent;
			private com.renvonix.design.ToolInfoHolder toolInfoHolder;
			/// <summary>
			/// Child tools cached by hasDescendants. The field stays unset until hasDescendants has
			/// run once.
			/// </summary>
			private com.fenvovio.jgl.Sequence toolInfoHolders;
			/// <summary>
			/// Reports false in every case, so a tool node never reports itself as selectable
			/// through this method.
			/// </summary>
			public virtual bool canSelect(){
				System.Boolean selectable
					= false;
				return selectable;
			}
			public override System.String getText(){
				return toolInfoHolder.getName();
			}
			/// <summary>
			/// A tool is gray when its operation's state exists and is unapplied, suppressed or
			/// pending. Otherwise, including when the state is null, it is gray only if the holder
			/// itself is hidden, missing, missing its configuration or suppressed. For example, an
			/// applied operation with a hidden tool shows gray, and an applied operation with a
			/// visible tool uses the base colour.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor(){
				com.renvonix.design.IDesignState state = toolInfoHolder.getOperation().getState();
				
				com.ms.wfc.ui.Color textColor;
				if(state == null || (state.isApplied() && !state.isSuppressed() && !state.isPending())){
					if (toolInfoHolder.isHidden() || toolInfoHolder.isMissing() || toolInfoHolder.isMissingConfiguration() || toolInfoHolder.isSuppressed())
						textColor = com.ms.wfc.ui.Color.LIGHTGRAY;
					else
						textColor = base.getTextColor();
				}
				else{
					textColor = com.ms.wfc.ui.Color.LIGHTGRAY;
				}
				return textColor;
			}
			/// <summary>
			/// Fetches the child tools and forces adapters for them through the parent sponsor's
			/// selector before answering, then keeps the sequence in toolInfoHolders. isEmpty() ^
			/// true is simply the negation of isEmpty: an empty list gives false, and three child
			/// tools give true. getSubSources and hasSubSources read the cached sequence, so this
			/// method has to run before them.
			/// </summary>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode){
				System.Boolean x = true;
				toolInfoHolders = toolInfoHolder.getChildTools();
				this.parent.selector.forceAdapters(toolInfoHolders);
				System.Boolean hasChildren
					= (toolInfoHolders.isEmpty() ^ x);
				return hasChildren;
			}
			/// <summary>
			/// Answers from the cache that hasDescendants fills. Before that call the field is
			/// unset.
			/// </summary>
			public virtual bool hasSubSources(){
				System.Boolean hasSources
					= (toolInfoHolders.size() > 0);
				return hasSources;
			}
			/// <summary>
			/// Marks the node collapsed through setExpanded(false) before answering. It then copies
			/// the cached child tools into a fresh Array, so changes to the returned container
			/// leave the cache untouched. If hasDescendants has not run, the null check yields an
			/// empty result.
			/// </summary>
			public override com.fenvovio.jgl.Container getSubSources(){
				base.setExpanded(false);
				com.fenvovio.jgl.Sequence subSources
					= new com.fenvovio.jgl.Array();
				if( toolInfoHolders != null ) 
					com.fenvovio.jgl.algorithms.Copying.copy(toolInfoHolders, subSources);
				return subSources;
			}
			/// <summary>
			/// Missing tools are drawn in the italic font, and all other tools in the normal font.
			/// </summary>
			public override com.ms.wfc.ui.Font getFont(){
				return !toolInfoHolder.isMissing() ? DesignAdapterSponsorFactory.NORMAL_FONT : DesignAdapterSponsorFactory.ITALICS_FONT;
			}
			/// <summary>
			/// A missing tool gets the localized part icon whatever its type. Otherwise, part,
			/// assembly and sheet-metal types pick a variant in this order of precedence: missing
			/// configuration, then suppressed, then hidden, then plain. For example, a part that is
			/// both suppressed and hidden shows the suppressed part icon. Pattern types use
			/// localized pattern icons, and an unknown type code falls back to the plain part icon.
			/// </summary>
			public override int getIconIndex(){
				int iconIndex;
				if(toolInfoHolder.isMissing())
				{
					iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON_PART");
				}
				else{
					switch(toolInfoHolder.getToolType()){
						case TOOL_PART: 
						{
							if (toolInfoHolder.isMissingConfiguration())
								iconIndex = DesignExplorer.MISSING_CONFIG_PART_INDEX;
							else if (toolInfoHolder.isSuppressed())
								iconIndex = DesignExplorer.SUPPRESSED_PART_INDEX;
							else if (toolInfoHolder.isHidden())
								iconIndex = DesignExplorer.HIDDEN_PART_INDEX;
							else				
								iconIndex = DesignExplorer.PART_INDEX;
							break;
						}
						case TOOL_ASSEMBLY: 
						{
							if (toolInfoHolder.isMissingConfiguration())
								iconIndex = DesignExplorer.MISSING_CONFIG_ASSEMBLY_INDEX;
							else if (toolInfoHolder.isSuppressed())
								iconIndex = DesignExplorer.SUPPRESSED_ASSEMBLY_INDEX;
							else if (toolInfoHolder.isHidden())
								iconIndex = DesignExplorer.HIDDEN_ASSEMBLY_INDEX;
							else
								iconIndex = DesignExplorer.ASSEMBLY_INDEX;
							break;
						}
						case TOOL_SM: 
						{
							if (toolInfoHolder.isMissingConfiguration())
								iconIndex = DesignExplorer.MISSING_CONFIG_SHEETMETAL_PART_INDEX;
							else if (toolInfoHolder.isSuppressed())
								iconIndex = DesignExplorer.SUPPRESSED_SHEETMETAL_PART_INDEX;
							else if (toolInfoHolder.isHidden())
								iconIndex = DesignExplorer.HIDDEN_SHEETMETAL_PART_INDEX;
							else
								iconIndex = DesignExplorer.SHEETMETAL_PART_INDEX;
							break;
						}
						case TOOL_LINEAR_PATTERN: 
						{
							iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON_LINEAR_PATTERN");
							break;
						}
						case TOOL_CIRCULAR_PATTERN: 
						{
							iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON_CIRCULAR_PATTERN");
							break;
						}
						default: 
						{
							iconIndex = DesignExplorer.PART_INDEX;
							break;
						}
					}
				}
				return iconIndex;
			}
			/// <summary>
			/// Stores the parent sponsor and the holder. When the adapter is built by
			/// ToolInfoSponsor, tool and source are the same object.
			/// </summary>
			public ToolInfoTreeAdapter(ToolInfoSponsor parent, com.renvonix.utils.AdapterSelector adapterSelector, System.Object source, System.String text, int imageIndex, int selectedImageIndex, bool flag1, bool flag2, com.renvonix.design.ToolInfoHolder tool):base(adapterSelector,source,text,imageIndex,selectedImageIndex,flag1,flag2){
				this.parent=parent;
				this.toolInfoHolder=tool;}
		}
	}

	public class InclusionSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Forces, or fetches, the adapter for the included design and hands it to the
		/// InclusionTreeAdapter. When the inclusion has no included design, null is passed instead.
		/// The forced adapter must be a DesignTreeAdapter or the cast throws, and the source must
		/// be an InclusionInstance.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			com.renvonix.design.client.DesignInstance dinst = ((com.renvonix.design.client.InclusionInstance) source).getIncludedDesign();
			DesignAdapterSponsorFactory.DesignTreeAdapter adp = dinst == null ? null :	 ((com.renvonix.design.ui.DesignAdapterSponsorFactory.DesignTreeAdapter) (System.Object) this.selector.forceAdapter(dinst));
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.InclusionTreeAdapter(this.selector,(com.renvonix.design.client.InclusionInstance) source,adp);
		}
		public InclusionSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class LinearPatternPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces three lines: heading key 726, key 717_1 with the spacings of both directions,
		/// and key 727 with the instance counts of both directions. Direction 1 always comes before
		/// direction 2 in each line.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ILinearPatternOperation lp
				= (com.renvonix.design.ILinearPatternOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_726");
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_717_1", DesignAdapterSponsorFactory.getParameterString(lp.getSpacing1(), ctx),
                 DesignAdapterSponsorFactory.getParameterString(lp.getSpacing2(), ctx));
			properties[2] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_727", DesignAdapterSponsorFactory.getParameterString(lp.getPatternNo1(), ctx),
                 DesignAdapterSponsorFactory.getParameterString(lp.getPatternNo2(), ctx));
			return properties;
		}
		public LinearPatternPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class TopologyLinearPatternPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces the same three lines as LinearPatternPropertiesSponsor, but reads them from the
		/// topology variant of the linear pattern operation.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ITopologyLinearPatternOperation lp
				= (com.renvonix.design.ITopologyLinearPatternOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_726");
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_717_1", DesignAdapterSponsorFactory.getParameterString(lp.getSpacing1(), ctx),
                 DesignAdapterSponsorFactory.getParameterString(lp.getSpacing2(), ctx));
			properties[2] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_727", DesignAdapterSponsorFactory.getParameterString(lp.getPatternNo1(), ctx),
                 DesignAdapterSponsorFactory.getParameterString(lp.getPatternNo2(), ctx));
			return properties;
		}
		public TopologyLinearPatternPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class LoftPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns one line of key 721 with key 722 for a UNION_OPERATOR loft and key 723 for any
		/// other operator.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ILoftOperation l
				= (com.renvonix.design.ILoftOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", l.getOperator().Equals(com.renvonix.topology.BooleanOperator.UNION_OPERATOR) ?
                LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_722") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_723"));
			return properties;
		}
		public LoftPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class ExplodedViewSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Passes itself as parent so the adapter can reach the selector's context when
			// choosing its text colour.
			return new ExplodedViewTreeAdapter(this,selector,source,null,imageIndex,imageIndex,true);
		}
		public ExplodedViewSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
		/// <summary>
		/// Tree node for an assembly exploded view. Its text is the source's name, read through
		/// INameProducer, and its single property line repeats that same text.
		/// </summary>
		public class ExplodedViewTreeAdapter:com.renvonix.ui.TreeAdapter
		{
			private ExplodedViewSponsor parent;
			/// <summary>
			/// Reports true in every case, so exploded views always report themselves as selectable
			/// through this method.
			/// </summary>
			public virtual bool canSelect(){
				System.Boolean selectable
					= true;
				return selectable;
			}
			public override System.String[] getProperties(){
				System.String[] properties;
				int propertyCount
					= 1;
				properties = new System.String[propertyCount];
				properties[0] = getText();
				return properties;
			}
			public override System.String getText(){
				return ((com.renvonix.utils.INameProducer) getSource()).getName();
			}
			/// <summary>
			/// Shows the view in blue while the current session of the selector's context is
			/// editing this very view, and uses the base colour otherwise. The source must be an
			/// IAssemblyExplodedView and the context must have a current session.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor(){
				com.renvonix.design.IAssemblyExplodedView state = (com.renvonix.design.IAssemblyExplodedView) getSource();
				com.renvonix.design.IDesignSession ds = this.parent.selector.getContext().getCurrentSession();
				com.ms.wfc.ui.Color textColor;
				if(ds.isEditingAssemblyExplodedView(state)){
					textColor = com.ms.wfc.ui.Color.BLUE;
				}
				else{
					textColor = base.getTextColor();
				}
				return textColor;
			}

			public ExplodedViewTreeAdapter(ExplodedViewSponsor parent, com.renvonix.utils.AdapterSelector adapterSelector,System.Object source,System.String text,int imageIndex,int selectedImageIndex,bool flag1):base(adapterSelector,source,text,imageIndex,selectedImageIndex,flag1){this.parent=parent;}
		}
	}

	public class ConstraintMateTargetSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// The source must be a ConstraintMateTargetWrapper, such as the wrappers
			// MatingTreeAdapter.getDescendants creates before forcing adapters for them.
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.ConstraintMateTargetTreeAdapter(this.selector,(com.renvonix.design.ui.DesignAdapterSponsorFactory.ConstraintMateTargetWrapper) source);
		}
		public ConstraintMateTargetSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class PartInstanceFullPathSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// The source must be a PartInstanceFullPathWrapper; no image index or text is passed
			// to the adapter.
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.PartInstanceFullPathTreeAdapter(this.selector,(com.renvonix.design.ui.PartInstanceFullPathWrapper) source);
		}
		public PartInstanceFullPathSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class MatingSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Passes itself as parent, imageIndex for both images, and true and false as the two
			// flags of the seven-argument TreeAdapter constructor.
			System.Object adapter
				= new MatingTreeAdapter(this,selector,source,null,imageIndex,imageIndex,true,false);
			return adapter;
		}
		public MatingSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
		/// <summary>
		/// Tree node for one mating. Its children are adapters for the mating's first and second
		/// targets, resolved through the selector's context. Errors, font and state icon all follow
		/// hasErrors, and suppression turns the text gray.
		/// </summary>
		public class MatingTreeAdapter:com.renvonix.ui.TreeAdapter
		{
			private MatingSponsor parent;
			/// <summary>
			/// Returns null, not an empty array, when the mating has no errors. Otherwise each
			/// error string becomes an ErrorState with zeros for its two integer arguments and an
			/// empty final string, kept in iteration order. Two messages give a two-element array.
			/// </summary>
			public override com.renvonix.utils.ErrorState[] getErrors(){
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				com.renvonix.utils.ErrorState[] errors;
				if (!(mating.hasErrors()))
					errors = null;
				else
				{
					com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator iter = mating.getErrors().start();
					while( !iter.atEnd() )
						list.add(new com.renvonix.utils.ErrorState(0,0,((System.String)iter.nextElement()),""));
					int errorCount
						= list.size();
					errors = new com.renvonix.utils.ErrorState[errorCount];
					list.copyTo(errors);
				}
				return errors;
			}
			/// <summary>
			/// Builds at most two children, first target then second, and only when the selector
			/// has a viewer; without one the result is empty. Inter-design matings look up the
			/// first target in a remote design and the second target locally. Other matings resolve
			/// both targets locally, and only when the operation is an IMateOperation. A target is
			/// wrapped only if it and its forced adapter are both non-null, and the wrapper itself
			/// is then adapted.
			/// </summary>
			public override com.fenvovio.jgl.Container getDescendants(){
				com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				com.renvonix.design.IDesignOperation op = mating.getOperation();
				if (this.parent.selector.getViewer() != null)
				{
					com.renvonix.design.ui.DesignAdapterSponsorFactory.ConstraintMateTargetWrapper wrapper1 = null;
					com.renvonix.design.ui.DesignAdapterSponsorFactory.ConstraintMateTargetWrapper wrapper2 = null;
					System.Object firstTarget = null;
					System.Object secondTarget = null;
					
					com.renvonix.design.client.DesignInstance dinst_1 = null;
					com.renvonix.design.client.DesignInstance dinst_2 = null;
					// The operation is cast to IInterDesignOperation without a type check, so
					// every inter-design mating must carry such an operation.
					if(mating.isInterDesignMating()){
						com.renvonix.design.IInterDesignOperation iIDO = (com.renvonix.design.IInterDesignOperation) op;
						com.fenvovio.jgl.Sequence refGuidPath = iIDO.getInclusionGuidPathToSlaveDesign();
						com.renvonix.utils.Guid refComGUID = iIDO.getDependantGuid();
						// The remote design is located from the inclusion GUID path to the slave
						// design, and the first target is then looked up inside it by the
						// dependant GUID.
						com.renvonix.design.client.DesignInstance remoteDesign = this.parent.selector.getContext().findRemoteDesign(refGuidPath);
						firstTarget = this.parent.selector.getContext().findRemoteTarget(remoteDesign, refComGUID);
						secondTarget = this.parent.selector.getContext().findTarget(iIDO.getSecondMemberOriginal(), iIDO.getSecondTarget(false));
						if (firstTarget != null)
						{
							// For the first target, the design is the remote design it was found
							// in. For the second target, the design is looked up from its member,
							// as the local branch does for both targets.
							dinst_1 = remoteDesign;
							com.renvonix.ui.TreeAdapter adp1 = (com.renvonix.ui.TreeAdapter) (System.Object) this.parent.selector.forceAdapter(firstTarget);
							if (adp1 != null)
								wrapper1 = new DesignAdapterSponsorFactory.ConstraintMateTargetWrapper(firstTarget,adp1,dinst_1);
						}
						if (secondTarget != null)
						{
							dinst_2 = this.parent.selector.getContext().findTargetDesign(iIDO.getSecondMemberOriginal());
							com.renvonix.ui.TreeAdapter adp2 = (com.renvonix.ui.TreeAdapter) (System.Object) this.parent.selector.forceAdapter(secondTarget);
							if (adp2 != null)
								wrapper2 = new DesignAdapterSponsorFactory.ConstraintMateTargetWrapper(secondTarget,adp2,dinst_2);
						}
					}
					else
					{
						// Any operation that is not an IMateOperation leaves both wrappers null,
						// so the node gets no children.
						com.renvonix.design.IMateOperation mateOp = (!(op is com.renvonix.design.IMateOperation) ? null : (com.renvonix.design.IMateOperation) op);
						if (mateOp != null)
						{
							firstTarget = this.parent.selector.getContext().findTarget(mateOp.getFirstMemberOriginal(), mateOp.getFirstTarget(false));
							secondTarget = this.parent.selector.getContext().findTarget(mateOp.getSecondMemberOriginal(), mateOp.getSecondTarget(false));
							if (firstTarget != null)
							{
								dinst_1 = this.parent.selector.getContext().findTargetDesign(mateOp.getFirstMemberOriginal());
								com.renvonix.ui.TreeAdapter adp = (com.renvonix.ui.TreeAdapter) (System.Object) this.parent.selector.forceAdapter(firstTarget);
								if (adp != null)
									wrapper1 = new DesignAdapterSponsorFactory.ConstraintMateTargetWrapper(firstTarget,adp,dinst_1);
							}
							if (secondTarget != null)
							{
								dinst_2 = this.parent.selector.getContext().findTargetDesign(mateOp.getSecondMemberOriginal());
								com.renvonix.ui.TreeAdapter adp = (com.renvonix.ui.TreeAdapter) (System.Object) this.parent.selector.forceAdapter(secondTarget);
								if (adp != null)
									wrapper2 = new DesignAdapterSponsorFactory.ConstraintMateTargetWrapper(secondTarget,adp,dinst_2);
							}
						}
					}
					// Each wrapper is passed through forceAdapter, and only non-null adapters are
					// added, so the first target always comes before the second in the result.
					if (wrapper1 != null)
					{
						com.renvonix.utils.IAdapter adapter = this.parent.selector.forceAdapter(wrapper1);
						if (adapter != null)
							result.add(adapter);
					}
					if (wrapper2 != null)
					{
						com.renvonix.utils.IAdapter adapter = this.parent.selector.forceAdapter(wrapper2);
						if (adapter != null)
							result.add(adapter);
					}
				}
				return result;
			}
			/// <summary>
			/// Decides whether there are children purely from the operation's type. It returns true
			/// for any IDesignMateOperation, even when getDescendants later finds no viewer or no
			/// targets.
			/// </summary>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode){
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				com.renvonix.design.IDesignOperation op = mating.getOperation();
				System.Boolean hasChildren
					= (op is com.renvonix.design.IDesignMateOperation);
				return hasChildren;
			}
			/// <summary>
			/// Returns a single property line that repeats the mating's name.
			/// </summary>
			public override System.String[] getProperties(){
				System.String[] properties;
				int propertyCount
					= 1;
				properties = new System.String[propertyCount];
				properties[0] = getText();
				return properties;
			}
			/// <summary>
			/// Matings with errors use the italic font; all others use the normal font.
			/// </summary>
			public override com.ms.wfc.ui.Font getFont(){
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				System.Boolean hasErrors = mating.hasErrors();
				return !hasErrors ? DesignAdapterSponsorFactory.NORMAL_FONT : DesignAdapterSponsorFactory.ITALICS_FONT;
			}
			public override int getIconIndex(){
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				System.Boolean applied = mating.isApplied();
				return !applied ? base.getIconIndex() : base.getIconIndex();
			}
			/// <summary>
			/// -1 means no state icon. A mating with errors gets the localized error-state icon
			/// instead.
			/// </summary>
			public override int getStateIconIndex(){
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				System.Boolean hasErrors = mating.hasErrors();
				return !hasErrors ? -1 : LInteger.getLocalizedInteger("FEATURE_ICON_ERROR_STATE");
			}
			public override string getText(){
				return ((com.renvonix.design.IMating)getSource()).getName();
			}
			/// <summary>
			/// Only suppression changes the colour: suppressed matings are light gray, and all
			/// others use the base colour.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor(){
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) getSource();
				System.Boolean applied = mating.isApplied();
				return mating.isSuppressed() ? com.ms.wfc.ui.Color.LIGHTGRAY : base.getTextColor();
			}
			public MatingTreeAdapter(MatingSponsor parent, com.renvonix.utils.AdapterSelector adapterSelector,System.Object source,System.String text,int imageIndex,int selectedImageIndex,bool flag1,bool flag2):base(adapterSelector,source,text,imageIndex,selectedImageIndex,flag1,flag2){this.parent=parent;}
		}
	}

	public class MirrorPatternPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns the fixed single line of key 728. Nothing is read from the mirror pattern.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IMirrorPatternOperation mp
				= (com.renvonix.design.IMirrorPatternOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_728");
			return properties;
		}
		public MirrorPatternPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class PartSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// The source must be a PartInstance. Only the selector and the source reach the
			// PartTreeAdapter.
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.PartTreeAdapter(this.selector,(com.renvonix.design.client.PartInstance) source);
		}
		public PartSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class DefaultTreeAdapterSponsor4:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Builds the same plain TreeAdapter as the other default sponsors: null text and
			// imageIndex for both images.
			System.Object adapter = new com.renvonix.ui.TreeAdapter(
			(com.renvonix.utils.AdapterSelector)
			this.selector,
			source,(System.String) null,this.imageIndex,this.imageIndex,true);
			return adapter;
		}
		public DefaultTreeAdapterSponsor4(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class PatternMatingSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Passes only the selector and the source. The PatternMatingTreeAdapter gets no image
			// index or text from here.
			System.Object adapter
				= new com.renvonix.design.ui.DesignAdapterSponsorFactory.PatternMatingTreeAdapter(this.selector,source);
			return adapter;
		}
		public PatternMatingSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ReferencePlaneSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Builds a ReferencePlaneTreeAdapter with null text and imageIndex for both the normal
			// and the selected image.
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.ReferencePlaneTreeAdapter(this.selector,source, null, this.imageIndex,this.imageIndex,true);
		}
		public ReferencePlaneSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ReferenceSurfaceSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Builds the adapter with null text and then sets its text from the surface instance.
			// The source must therefore be a SurfaceInstance for the second cast to pass.
			com.renvonix.design.ui.DesignAdapterSponsorFactory.ReferenceSurfaceTreeAdapter adapter = new com.renvonix.design.ui.DesignAdapterSponsorFactory.ReferenceSurfaceTreeAdapter(this.selector,source, null, this.imageIndex,this.imageIndex,true);
			adapter.setText(((com.renvonix.design.client.SurfaceInstance) source).getText());
			return adapter;
		}
		public ReferenceSurfaceSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ReferencePointSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Builds a ReferencePointTreeAdapter with null text and imageIndex for both image
			// slots.
			return new com.renvonix.design.ui.DesignAdapterSponsorFactory.ReferencePointTreeAdapter(this.selector,source, null, this.imageIndex,this.imageIndex,true);
		}
		public ReferencePointSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class DesignPlanePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns three empty strings. The operation is cast, but nothing is read from it, so
		/// every design plane shows three blank lines.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDesignPlaneOperation dp
				= (com.renvonix.design.IDesignPlaneOperation) argument;
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = "";
			properties[1] = "";
			properties[2] = "";
			return properties;
		}
		public DesignPlanePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DesignAxisPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns three empty strings, like the plane sponsor. The axis operation is cast but not
		/// read.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDesignAxisOperation da
				= (com.renvonix.design.IDesignAxisOperation) argument;
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = "";
			properties[1] = "";
			properties[2] = "";
			return properties;
		}
		public DesignAxisPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DesignPointPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns three empty strings. The point operation is cast but not read.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDesignPointOperation dp
				= (com.renvonix.design.IDesignPointOperation) argument;
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];
			properties[0] = "";
			properties[1] = "";
			properties[2] = "";
			return properties;
		}
		public DesignPointPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class RevolvePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces three lines: the sketch reference (key 719 with the sketch's adapter), the
		/// revolve angle (key 729) and the operator word (key 721 with 722 for union, 723
		/// otherwise). The selector must also be an EngineeringAdapterSelector.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IRevolveSketchOperation r
				= (com.renvonix.design.IRevolveSketchOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 3;
			properties = new System.String[propertyCount];

			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_719", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(r.getSketch()));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_729", (System.Object) DesignAdapterSponsorFactory.getParameterString(r.getRevolveAngle(),ctx));
			properties[2] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", (System.Object) (r.getOperator().Equals(com.renvonix.topology.BooleanOperator.UNION_OPERATOR)?
				LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_722"): LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_723")));
			return properties;
		}
		public RevolvePropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class CornerRoundPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Returns one line, key 725_0 with the formatted radius, or an empty string when the
		/// corner round has no radius parameter. It uses the same layout as the fillet sponsor.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.ICornerRoundOperation cr
				= (com.renvonix.design.SM.ICornerRoundOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			com.renvonix.parametrics.IDoubleParameter dp = cr.getRadius();
			properties[0] = dp == null ? "" : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_725_0", DesignAdapterSponsorFactory.getParameterString(dp, ctx));

			return properties;
		}
		public CornerRoundPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class CornerChamferPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Chooses among the same three forms as ChamferPropertiesSponsor. With a right setback,
		/// key 715 gets the left and right setbacks. Otherwise, with an angle, key 715 gets the
		/// left setback and the angle. With neither, key 715_1 gets only the left setback.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.SM.ICornerChamferOperation cc
				= (com.renvonix.design.SM.ICornerChamferOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			com.renvonix.parametrics.IDoubleParameter dp1 = cc.getRightSetback();
		    if (dp1 != null) //asymmetric
				properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715", DesignAdapterSponsorFactory.getParameterString(cc.getLeftSetback(), ctx), DesignAdapterSponsorFactory.getParameterString(dp1, ctx));
			else {
				com.renvonix.parametrics.IAngleParameter dp = cc.getAngle();
				if( dp != null ) // 1 setback and an angle
					properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715", DesignAdapterSponsorFactory.getParameterString(cc.getLeftSetback(), ctx), DesignAdapterSponsorFactory.getParameterString(cc.getAngle(), ctx));
				else // just 1 setback value
					properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_715_1", DesignAdapterSponsorFactory.getParameterString(cc.getLeftSetback(), ctx));
			}

			return properties;
		}
		public CornerChamferPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class SectionViewSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			// Builds a DesignSectionViewTreeAdapter with null text and imageIndex for both images.
			System.Object adapter
				= new com.renvonix.design.ui.DesignAdapterSponsorFactory.DesignSectionViewTreeAdapter(this.selector,source, null, this.imageIndex,this.imageIndex,true);
			return adapter;
		}
		public SectionViewSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ShellPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces four lines: whether the shell is inside (boxed as java.lang.Boolean), the
		/// formatted thickness, the number of removed faces, and the number of faces with their own
		/// thickness. For example, three removed faces and one multi-thickness face give counts 3
		/// and 1.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IShellOperation s
				= (com.renvonix.design.IShellOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			com.fenvovio.jgl.Sequence removedFaces
				= s.getRemovedFaces();
			com.fenvovio.jgl.Sequence multiThickFaces
				= s.getMultiThickFaces();
			com.fenvovio.jgl.adapters.DoubleArray thicknesses
				= s.getThicknesses();
			System.String[] properties;
			int propertyCount
				= 4;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_730", new java.lang.Boolean(s.shellInside()));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_731", DesignAdapterSponsorFactory.getParameterString(s.getThickness(), ctx));
			properties[2] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_732", new java.lang.Integer(removedFaces.size()));
			properties[3] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_733", new java.lang.Integer(multiThickFaces.size()));
			return properties;
		}
		public ShellPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class ScalePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Produces two lines: whether scaling is about the centroid, and whether it is uniform.
		/// Both flags are boxed as java.lang.Boolean format arguments for their ScalePage keys.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IScaleOperation scale
				= (com.renvonix.design.IScaleOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_ScalePage_AboutCentroid_1", new java.lang.Boolean(scale.isAboutCentroid()));
			properties[1] = LString.getLocalizedString("DLG_ScalePage_Uniform_1", new java.lang.Boolean(scale.isUniform()));
			return properties;
		}
		public ScalePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DefineSketchPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Line one is the fixed key 734. Line two is key 736 when the defined sketch's figure has
		/// any open figures, and key 735 when it has none.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDefineSketchOperation ds
				= (com.renvonix.design.IDefineSketchOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_734");
			properties[1] = !(ds.getDefinedSketch().getFigure().getOpenFigures().isEmpty())? LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_736") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_735");
			return properties;
		}
		public DefineSketchPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DefineSketchXYZPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns only the fixed key 734. Unlike the 2D sketch sponsor, it reports no open or
		/// closed state.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.IDefineSketchXYZOperation operation
				= (com.renvonix.design.IDefineSketchXYZOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_734");
			return properties;
		}
		public DefineSketchXYZPropertiesSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class SketchSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// The source must be an IDesignSketch. It is passed twice, once as the adapter's source
		/// and once as its typed sketch.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			com.renvonix.design.IDesignSketch sketch =
			((com.renvonix.design.IDesignSketch) source);
			return new SketchTreeAdapter(this,selector,source,null,imageIndex,imageIndex,true,sketch);
		}
		public SketchSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
		/// <summary>
		/// Tree node for a 2D sketch. Errors are listed only for sketches whose operation defines
		/// them. The icon follows the sketch's runtime class and suppression, and the property
		/// lines summarize the sketch's figures.
		/// </summary>
		public class SketchTreeAdapter:com.renvonix.ui.TreeAdapter
		{
			private SketchSponsor parent;
			private com.renvonix.design.IDesignSketch sketch;
			/// <summary>
			/// When the sketch's operation is an IDefineSketchOperation, returns that state's
			/// errors followed by its warnings in one array; for example, two errors and one
			/// warning give three entries with the errors first. Any other operation gives null,
			/// not an empty array.
			/// </summary>
			public override com.renvonix.utils.ErrorState[] getErrors()
			{
				com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
				if(sketch.getOperation() is com.renvonix.design.IDefineSketchOperation)
				{
					com.renvonix.design.IDesignState state = sketch.getOperation().getState();
					com.fenvovio.jgl.ForwardIterator iter = state.getErrors().start();
					while( !iter.atEnd() )
						list.add(iter.nextElement());
					iter = state.getWarnings().start();
					while( !iter.atEnd() )
						list.add(iter.nextElement());
					int errorCount
						= list.size();
					com.renvonix.utils.ErrorState[] errors = new com.renvonix.utils.ErrorState[errorCount];
					list.copyTo(errors);
					return errors;
				}
				else{
					return null;}
			}
			/// <summary>
			/// Picks the icon from the sketch's runtime class, using the suppressed variant when
			/// the operation's state is suppressed.
			/// </summary>
			public override int getIconIndex(){
				com.renvonix.design.IDesignState state =
                sketch.getOperation().getState();
				System.Boolean suppressed = state.isSuppressed();
				int iconIndex;
				if (suppressed)
					iconIndex = DesignAdapterSponsorFactory.getSuppressedIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(sketch));
				else
					iconIndex = DesignAdapterSponsorFactory.getIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(sketch));
				return iconIndex;
			}
			public override System.String getText(){
				return sketch.getName();
			}
			/// <summary>
			/// Gray when a state exists and is unapplied, suppressed or pending. A null state keeps
			/// the base colour.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor(){
				com.renvonix.design.IDesignState state =
                sketch.getOperation().getState();
				return state != null && (!state.isApplied() || state.isSuppressed() || state.isPending()) ? com.ms.wfc.ui.Color.LIGHTGRAY : base.getTextColor();
			}
			/// <summary>
			/// Line one is key 738 when the figure has any open figures and key 737 otherwise. Line
			/// two is key 741 with the total figure count, closed plus open. For example, two
			/// closed figures and one open figure give key 738 and the count 3.
			/// </summary>
			public override System.String[] getProperties(){
				com.renvonix.design.IDesignSketch ds = (com.renvonix.design.IDesignSketch) getSource();
				System.String[] properties;
				int propertyCount
					= 2;
				properties = new System.String[propertyCount];
				com.renvonix.geometry.FigureUV figure =
				ds.getFigure();
				com.fenvovio.jgl.Sequence seq = figure.getOpenFigures();
				properties[0] = !seq.isEmpty()? LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_738") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_737");
				properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_741", new java.lang.Integer(figure.getClosedFigures().size() + seq.size()));
				return properties;
			}
			public SketchTreeAdapter(SketchSponsor parent,com.renvonix.utils.AdapterSelector adapterSelector,System.Object source,System.String text,int imageIndex,int selectedImageIndex,bool flag1,com.renvonix.design.IDesignSketch sketch):base(adapterSelector,source,text,imageIndex,selectedImageIndex,flag1){this.parent=parent;this.sketch=sketch;}
		}
	}

	public class SketchXYZSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		public override System.Object newInstance(System.Object source)
		{
			com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketchXYZ =
			((com.renvonix.design.sketchXYZ.IDesignSketchXYZ) source);
			// The source must be an IDesignSketchXYZ, passed both as source and as the typed
			// sketch.
			return new SketchXYZTreeAdapter(this,selector,source,null,imageIndex,imageIndex,true,sketchXYZ);
		}
		public SketchXYZSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
		/// <summary>
		/// Works as SketchTreeAdapter does, but for XYZ sketches: errors are listed only for
		/// IDefineSketchXYZOperation, and figures come from getFigureXYZ.
		/// </summary>
		public class SketchXYZTreeAdapter:com.renvonix.ui.TreeAdapter
		{
			private SketchXYZSponsor parent;
			private com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketchXYZ;
			/// <summary>
			/// Returns the errors and then the warnings of the defining state as one array, or null
			/// when the operation is not an IDefineSketchXYZOperation.
			/// </summary>
			public override com.renvonix.utils.ErrorState[] getErrors()
			{
				com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
				if(sketchXYZ.getOperation() is com.renvonix.design.IDefineSketchXYZOperation)
				{
					com.renvonix.design.IDesignState state = sketchXYZ.getOperation().getState();
					com.fenvovio.jgl.ForwardIterator iter = state.getErrors().start();
					while( !iter.atEnd() )
						list.add(iter.nextElement());
					iter = state.getWarnings().start();
					while( !iter.atEnd() )
						list.add(iter.nextElement());
					int errorCount
						= list.size();
					com.renvonix.utils.ErrorState[] errors = new com.renvonix.utils.ErrorState[errorCount];
					list.copyTo(errors);
					return errors;
				}
				else
				{return null;}
			}
			/// <summary>
			/// Selects the suppressed or the normal icon for the XYZ sketch's runtime class,
			/// according to its operation state.
			/// </summary>
			public override int getIconIndex(){
				com.renvonix.design.IDesignState state =
                sketchXYZ.getOperation().getState();
				System.Boolean suppressed = state.isSuppressed();
				int iconIndex;
				if (suppressed)
					iconIndex = DesignAdapterSponsorFactory.getSuppressedIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(sketchXYZ));
				else
					iconIndex = DesignAdapterSponsorFactory.getIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(sketchXYZ));
				return iconIndex;
			}
			public override System.String getText(){
				return sketchXYZ.getName();
			}
			/// <summary>
			/// Gray only when a state exists and is unapplied, suppressed or pending; a null state
			/// keeps the base colour.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor(){
				com.renvonix.design.IDesignState state =
                sketchXYZ.getOperation().getState();
				return state != null && (!state.isApplied() || state.isSuppressed() || state.isPending()) ? com.ms.wfc.ui.Color.LIGHTGRAY : base.getTextColor();
			}
			/// <summary>
			/// Same two lines as the 2D sketch: open or closed status, and the sum of closed and
			/// open XYZ figures. For example, one closed figure and no open ones give key 737 and
			/// the count 1.
			/// </summary>
			public override System.String[] getProperties(){
				com.renvonix.design.sketchXYZ.IDesignSketchXYZ ds =
				((com.renvonix.design.sketchXYZ.IDesignSketchXYZ) getSource());
				System.String[] properties;
				int propertyCount
					= 2;
				properties = new System.String[propertyCount];
				com.renvonix.geometry.FigureXYZ figure =
				ds.getFigureXYZ();
				com.fenvovio.jgl.Sequence seq = figure.getOpenFigures();
				properties[0] = !seq.isEmpty()? LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_738") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_737");
				properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_741", new java.lang.Integer(figure.getClosedFigures().size() + seq.size()));
				return properties;
			}
			public SketchXYZTreeAdapter(SketchXYZSponsor parent,com.renvonix.utils.AdapterSelector adapterSelector,System.Object source,System.String text,int imageIndex,int selectedImageIndex,bool flag1,com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketchXYZ):base(adapterSelector,source,text,imageIndex,selectedImageIndex,flag1){this.parent=parent;this.sketchXYZ=sketchXYZ;}
		}
	}

	public class SolidPrimitivePropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Returns one line of key 721 with key 722 when the primitive's operator is
		/// UNION_OPERATOR, and key 723 for any other operator.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ISolidPrimitiveOperation sp
				= (com.renvonix.design.ISolidPrimitiveOperation) argument;
			System.String[] properties;
			int propertyCount
				= 1;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", sp.getOperator().Equals(com.renvonix.topology.BooleanOperator.UNION_OPERATOR) ?
                LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_722") : LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_723"));
			return properties;
		}
		public SolidPrimitivePropertiesSponsor(java.lang.Class sourceClass):base(sourceClass){
		}
	}

	/// <summary>
	/// Builds the tree node for a feature's design state. The properties factory kept here is what
	/// the node later uses to turn its operation into property lines.
	/// </summary>
	public class DesignStateSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		private com.renvonix.utils.SponsoredFactory propertiesFactory;
		/// <summary>
		/// Overwrites the inherited imageIndex with the icon for the operation's runtime class on
		/// every call, so that field holds the icon of the most recently adapted state. The adapter
		/// itself receives 0 for both image slots, and its getIconIndex override computes the icon
		/// it reports.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			com.renvonix.design.IDesignState state = ((com.renvonix.design.IDesignState) source);
			com.renvonix.design.IDesignOperation operation = state.getOperation();
			imageIndex = DesignAdapterSponsorFactory.getIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(operation));
			return new DesignStateTreeAdapter(this,selector,source,null,0,0,true,state);
		}
		public DesignStateSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector, com.renvonix.utils.SponsoredFactory propertiesFactory):base(sourceClass)
		{
			this.selector=selector;
			this.propertiesFactory=propertiesFactory;
		}
		/// <summary>
		/// Tree node for one design state. hasDescendants gathers sketches, XYZ sketches, child
		/// states or tool holders according to the operation's kind. getSubSources and
		/// hasSubSources then read those cached sequences.
		/// </summary>
		public class DesignStateTreeAdapter:com.renvonix.ui.TreeAdapter
		{
			private DesignStateSponsor parent;
			private com.renvonix.design.IDesignState state;
			private com.fenvovio.jgl.Sequence sketches;
			private com.fenvovio.jgl.Sequence sketchXYZs;
			private com.fenvovio.jgl.Sequence childStates;
			private com.fenvovio.jgl.Sequence toolInfoHolders;
			/// <summary>
			/// A boolean operation exposes all of its tool holders as children: the true answer
			/// becomes !isEmpty, so two tools give true. A topology operation that is not a child
			/// state exposes its sketches and XYZ sketches, plus its child states when it is
			/// multi-feature. A child state leaves all three empty. Adapters are forced for every
			/// gathered item. Any other operation reports no children.
			/// </summary>
			public override bool hasDescendants(com.renvonix.ui.AdaptedTreeNode parentNode){
				System.Boolean hasChildren = true;
				com.renvonix.design.IDesignOperation operation =state.getOperation();
				// The boolean test runs first, so an operation that is both boolean and topology
				// takes this branch.
				if (operation is com.renvonix.design.IDesignBooleanOperation){
					sketches = new com.fenvovio.jgl.Array();
					sketchXYZs = new com.fenvovio.jgl.Array();
					childStates = new com.fenvovio.jgl.Array();
					toolInfoHolders =((com.renvonix.design.IDesignBooleanOperation) operation).getAllToolInfoHolders();
					this.parent.selector.forceAdapters(toolInfoHolders);
					hasChildren = toolInfoHolders.isEmpty() ^ hasChildren;
				}
				else if (operation is com.renvonix.design.ITopologyOperation){
					// The three sequences start empty, so a child state, or an operation without
					// sketches, still leaves non-null containers for getSubSources to copy.
					sketches = new com.fenvovio.jgl.Array();
					sketchXYZs = new com.fenvovio.jgl.Array();
					childStates = new com.fenvovio.jgl.Array();

					if(!state.isChildState()){
						sketches = ((com.renvonix.design.ITopologyOperation) operation).getSketches();
						sketchXYZs = ((com.renvonix.design.ITopologyOperation) operation).getSketchXYZs();
						if (operation is com.renvonix.design.SM.IMultiFeatureOperation)
							childStates = state.getChildStates();
					}
					this.parent.selector.forceAdapters(sketches);
					this.parent.selector.forceAdapters(sketchXYZs);
					this.parent.selector.forceAdapters(childStates);
					// The answer is false when the state defines a sketch or an XYZ sketch, even
					// if sequences were gathered. Otherwise it is true if any sequence has items;
					// for example, a non-child extrude with one sketch gives true.
					hasChildren = !(state.definesSketch() || state.definesSketchXYZ() || (sketches.isEmpty() && sketchXYZs.isEmpty() && childStates.isEmpty()));
				} else {
					hasChildren = false;
				}
				return hasChildren;
			}
			/// <summary>
			/// Reads the sequences that hasDescendants assigned. toolInfoHolders is null-checked
			/// because only the boolean branch assigns it, while the other three are set by both
			/// the boolean and the topology branch.
			/// </summary>
			public virtual bool hasSubSources(){
				System.Boolean x_1
					= sketches.size() > 0 || sketchXYZs.size() > 0 || (toolInfoHolders != null && toolInfoHolders.size() > 0) || childStates.size() > 0;
				return x_1;
			}
			/// <summary>
			/// Concatenates the state's errors and then its warnings into one ErrorState array,
			/// errors first. A state with no errors and no warnings gives an empty array rather
			/// than null.
			/// </summary>
			public override com.renvonix.utils.ErrorState[] getErrors()
			{
				com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator iter = state.getErrors().start();
				while( !iter.atEnd() )
					list.add(iter.nextElement());
				iter = state.getWarnings().start();
				while( !iter.atEnd() )
					list.add(iter.nextElement());
				int errorCount
					= list.size();
				com.renvonix.utils.ErrorState[] errors = new com.renvonix.utils.ErrorState[errorCount];
				list.copyTo(errors);
				return errors;
			}
			/// <summary>
			/// Hands the operation to the properties factory and casts the result to String[]. A
			/// sponsor that returns null, such as the draft or face sponsors, passes null straight
			/// through.
			/// </summary>
			public override System.String[] getProperties(){
				return (System.String[]) this.parent.propertiesFactory.newInstance(state.getOperation());
			}
			/// <summary>
			/// Italics mark a state that has either errors or warnings; a clean state uses the
			/// normal font.
			/// </summary>
			public override com.ms.wfc.ui.Font getFont(){
				return !state.hasErrors() && !state.hasWarnings()? DesignAdapterSponsorFactory.NORMAL_FONT : DesignAdapterSponsorFactory.ITALICS_FONT;
			}
			/// <summary>
			/// Applies icon rules in order of precedence. A hole in a sheet-metal part that is not
			/// suppressed gets SM_HOLE_INDEX. Next comes a positive index from the boolean-sketch
			/// helper; a result of 0 falls through to the later checks. Loft and design-boolean
			/// operations use their own helpers, the latter keyed by the operator's hash code. All
			/// remaining operations use the class-based icon, in its suppressed variant when the
			/// state is suppressed.
			/// </summary>
			public override int getIconIndex(){
				System.Boolean suppressed = state.isSuppressed();
				com.renvonix.design.IDesignOperation operation = state.getOperation();
				int iconIndex;
				bool sheetMetalHole = false;
				if (operation is com.renvonix.design.IHoleOperation){
					System.Object p = state.getOwner().getOwnedDesign();
					sheetMetalHole = p is com.renvonix.design.IDesignPart && ((com.renvonix.design.IDesignPart) p).isSheetMetalPart() && !suppressed;
				}
				int iconIndexForBooleanSketchFeature = 0;
				if (!sheetMetalHole && operation is com.renvonix.design.SM.IBooleanSketchOperation)
					iconIndexForBooleanSketchFeature = DesignAdapterSponsorFactory.getIconIndexForBooleanSketchFeature(operation,suppressed);
				if (sheetMetalHole)
					iconIndex = DesignAdapterSponsorFactory.SM_HOLE_INDEX;
				else if (iconIndexForBooleanSketchFeature > 0)
					iconIndex = iconIndexForBooleanSketchFeature;
				else if (operation is com.renvonix.design.ILoftOperation)
					iconIndex = DesignAdapterSponsorFactory.getIconIndexForLoftFeature(operation,suppressed);
				else if (operation is com.renvonix.design.IDesignBooleanOperation)
					iconIndex = DesignAdapterSponsorFactory.getIconIndexForDesignBooleanFeature(((com.renvonix.design.IDesignBooleanOperation) operation).getOperator().GetHashCode(),suppressed);
				else if (suppressed)
					iconIndex = DesignAdapterSponsorFactory.getSuppressedIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(operation));
				else
					iconIndex = DesignAdapterSponsorFactory.getIconIndexForClass(com.ms.vjsharp.lang.ObjectImpl.getClass(operation));
				return iconIndex;
			}
			/// <summary>
			/// -1 means no state icon. Only errors, not warnings, add the localized error-state
			/// icon.
			/// </summary>
			public override int getStateIconIndex(){
				return !state.hasErrors() ? -1 : LInteger.getLocalizedInteger("FEATURE_ICON_ERROR_STATE");
			}
			/// <summary>
			/// Gathers children in a fixed order: sketches, then XYZ sketches, then tool holders
			/// when present, then child states. It copies them into a new Array, so the cached
			/// sequences are left unchanged.
			/// </summary>
			public override com.fenvovio.jgl.Container getSubSources(){
				com.fenvovio.jgl.Sequence subSources
					= new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.algorithms.Copying.copy(sketches, subSources);
				com.fenvovio.jgl.algorithms.Copying.copy(sketchXYZs, subSources);
				if( toolInfoHolders != null ) 
					com.fenvovio.jgl.algorithms.Copying.copy(toolInfoHolders, subSources);
				com.fenvovio.jgl.algorithms.Copying.copy(childStates, subSources);
				return subSources;
			}
			public override System.String getText(){
				return state.getName();
			}
			/// <summary>
			/// Gray when the state is unapplied, suppressed or pending; otherwise the base colour.
			/// </summary>
			public override com.ms.wfc.ui.Color getTextColor(){
				return !state.isApplied() || state.isSuppressed() || state.isPending() ? com.ms.wfc.ui.Color.LIGHTGRAY : base.getTextColor();
			}
			public DesignStateTreeAdapter(DesignStateSponsor parent,com.renvonix.utils.AdapterSelector adapterSelector,System.Object source,System.String text,int imageIndex,int selectedImageIndex,bool flag1,com.renvonix.design.IDesignState state):base(adapterSelector,source,text,imageIndex,selectedImageIndex,flag1){this.parent=parent;this.state=state;}
		}
	}

	public class SweepPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Produces two lines: key 742 with the sweep sketch's adapter, and key 720 with the draft
		/// angle. The second line is empty when there is no draft angle, so the array never holds
		/// null.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ISweepSketchOperation s
				= (com.renvonix.design.ISweepSketchOperation) argument;
			com.renvonix.design.client.DesignContext ctx = this.selector.getContext();
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_742", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(s.getSketch()));
			properties[1] = (s.getDraftAngle() != null)?
			LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_720", DesignAdapterSponsorFactory.getParameterString(s.getDraftAngle(), ctx)) :
			"";
			return properties;
		}
		public SweepPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class TabPropertiesSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Line one is key 719 with the tab's sketch adapter; line two is key 721 with the Tab
		/// word. The selector must also be an EngineeringAdapterSelector.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			com.renvonix.design.ITabOperation t
				= (com.renvonix.design.ITabOperation) argument;
			System.String[] properties;
			int propertyCount
				= 2;
			properties = new System.String[propertyCount];
			properties[0] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_719", (System.Object) ((com.renvonix.engineering.ui.EngineeringAdapterSelector) this.selector).getAdapter(t.getSketch()));
			properties[1] = LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_721", (System.Object) LString.getLocalizedString("Tab"));
			return properties;
		}
		public TabPropertiesSponsor(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}

	public class TimeLineBarSponsor:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		/// <summary>
		/// Ignores its argument and returns a new TimeLineBar on every call.
		/// </summary>
		public override System.Object newInstance(System.Object argument)
		{
			return new TimeLineBar();
		}
		public TimeLineBarSponsor(java.lang.Class sourceClass):base(sourceClass)
		{
		}
	}

	public class DefaultTreeAdapterSponsor5:com.renvonix.design.ui.DesignAdapterSponsorFactory.AdapterSponsor
	{
		private com.renvonix.design.ui.DesignAdapterSelector selector;
		/// <summary>
		/// Builds a plain TreeAdapter with null text and imageIndex for both images, the same as
		/// the other default tree adapter sponsors.
		/// </summary>
		public override System.Object newInstance(System.Object source)
		{
			System.Object adapter = new com.renvonix.ui.TreeAdapter(
			(com.renvonix.utils.AdapterSelector)
			this.selector,
			source,(System.String) null,this.imageIndex,this.imageIndex,true);
			return adapter;
		}
		public DefaultTreeAdapterSponsor5(java.lang.Class sourceClass, com.renvonix.design.ui.DesignAdapterSelector selector):base(sourceClass)
		{
			this.selector=selector;
		}
	}
}
}
