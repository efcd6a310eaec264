/*
 * Converts a LoftedTransition between two loftable profiles and a transition type. Each profile is
 * stored in its own loftedFlangeProfile union, whose member is _DesignSketch or
 * _LoftedFlangeProfileProducer depending on the profile's runtime type. The type is stored as an
 * integer. Import reads each union's set member and requires the imported profile to be one of
 * those two kinds. It then constructs the transition with a null third argument and the type boxed
 * back into a java.lang.Integer.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.lang;
using java.lang;
namespace com.renvonix.design.rose
{
	public class LoftedTransitionSponsor : ConversionSponsor
	{
		public LoftedTransitionSponsor(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LoftedTransition)), "loftedTransition")
		{
		}
		public override void exportObject(RoseObject entity, object source)
		{
			LoftedTransition loftedTransition = (LoftedTransition)source;
			ILoftable profile = loftedTransition.getProfile1();
			ILoftable profile2 = loftedTransition.getProfile2();
			RoseObject roseObject = this.newExportUnion("loftedFlangeProfile");
			// DesignSketch is checked first; a profile of neither kind, including null, aborts the
			// export.
			if (profile is DesignSketch)
			{
				roseObject.putUnionObject(this.getExportObject(profile), "_DesignSketch");
			}
			else
			{
				if (profile is LoftedFlangeProfileProducer)
				{
					roseObject.putUnionObject(this.getExportObject(profile), "_LoftedFlangeProfileProducer");
				}
				else
				{
					// The class name in this message comes from the transition being exported, not
					// from the profile.
					throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((source != null) ? ObjectImpl.getClass(source).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
				}
			}
			entity.putObject(roseObject, "profile1");
			// The second profile gets a fresh union, so the two attributes never share one union
			// object.
			RoseObject roseObject2 = this.newExportUnion("loftedFlangeProfile");
			if (profile2 is DesignSketch)
			{
				roseObject2.putUnionObject(this.getExportObject(profile2), "_DesignSketch");
			}
			else
			{
				if (profile2 is LoftedFlangeProfileProducer)
				{
					roseObject2.putUnionObject(this.getExportObject(profile2), "_LoftedFlangeProfileProducer");
				}
				else
				{
					throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((source != null) ? ObjectImpl.getClass(source).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
				}
			}
			entity.putObject(roseObject2, "profile2");
			entity.putInteger(loftedTransition.getType().intValue(), "transitionType");
		}
		public override object importObject(RoseObject entity)
		{
			ILoftable loftable = null;
			ILoftable loftable2 = null;
			RoseObject @object = entity.getObject("profile1");
			// getAttribute names the union member written on export, and getObject reads the
			// entity stored there.
			RoseObject object2 = @object.getObject(@object.getAttribute());
			object importedProfile = this.getImportObject(object2);
			if (importedProfile == null)
			{
				// This is only logged; the type check that follows then throws for the null
				// profile.
				java.lang.System.@out.println("target is null");
			}
			if (importedProfile is DesignSketch || importedProfile is LoftedFlangeProfileProducer)
			{
				loftable = (ILoftable)importedProfile;
			}
			else
			{
				throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((importedProfile != null) ? ObjectImpl.getClass(importedProfile).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
			}
			RoseObject object3 = entity.getObject("profile2");
			object2 = object3.getObject(object3.getAttribute());
			importedProfile = this.getImportObject(object2);
			if (importedProfile == null)
			{
				java.lang.System.@out.println("target is null");
			}
			if (importedProfile is DesignSketch || importedProfile is LoftedFlangeProfileProducer)
			{
				loftable2 = (ILoftable)importedProfile;
			}
			else
			{
				throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((importedProfile != null) ? ObjectImpl.getClass(importedProfile).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
			}
			// The stored integer is whatever getType().intValue() gave at export, so type codes
			// come back unchanged.
			int integer = entity.getInteger("transitionType");
			// The third constructor argument is always null on import.
			return new LoftedTransition(loftable, loftable2, null, new java.lang.Integer(integer));
		}
	}
}
