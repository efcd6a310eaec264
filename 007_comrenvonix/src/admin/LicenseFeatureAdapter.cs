/*
 * Answers feature-permission questions from one license key. Most getters first return a fixed
 * answer when no key is set, then branch on the key's version and app-data schema, and for newer
 * keys test bits of the key's app data against the MASK constants. Older versions and schemas get
 * hard-coded grants or denials, so a bit only matters once a key reaches a branch that calls
 * areBitsSet. The key is the only state: set it through the constructor or setLicenseKey before
 * querying, because every getter reads it afresh. getMayUseBoms and getMayUseAddOn build on other
 * getters, and getMayWorkOffline does not read the key at all.
 */
namespace com.renvonix.admin
{
	using LicenseKey				= com.renvonix.executive.license.LicenseKey;

	public class LicenseFeatureAdapter
	{
		/*=====================================================================*/
		public const int SCHEMA_V0 = 0;
		public const int SCHEMA_V1 = 1;
		public const int SCHEMA_V2 = 2;
		public const int SCHEMA_V3 = 3;

		/// <summary>
		/// These are the return values of getPhotoRenderAccess, which checks industrial before
		/// foundation. getMayUseAddOn treats any value other than PHOTORENDER_NONE as access.
		/// </summary>
		public const int PHOTORENDER_NONE					= 0;
		public const int PHOTORENDER_FOUNDATION				= 1;
		public const int PHOTORENDER_INDUSTRIAL				= 2;

		/// <summary>
		/// These are bit flags tested against licenseKey.getAppData() by areBitsSet.
		/// MASK_PHOTORENDER_ANY is the union of the two photo-render bits, so testing it succeeds
		/// when either bit is set.
		/// </summary>
		public const long MASK_PHOTORENDER_FOUNDATION		= 0x00000001;
		public const long MASK_PHOTORENDER_INDUSTRIAL		= 0x00000002;
		public const long MASK_PHOTORENDER_ANY				= 0x00000003;
		public const long MASK_DRAWINGS						= 0x00000004;
		public const long MASK_SHEET_METAL					= 0x00000008;
		public const long MASK_REPOSITORY_VIEW				= 0x00000010;
		public const long MASK_REPOSITORY_CREATE			= 0x00000020;
		public const long MASK_ALIBREFEA					= 0x00000040;
		public const long MASK_PART_LIBRARY					= 0x00000080;
		public const long MASK_DESIGN_CHECK					= 0x00000100;
		public const long MASK_FREEMILL						= 0x00000200;
		public const long MASK_SPRUT_CAM					= 0x00000400;
		public const long MASK_VNMOTION						= 0x00000800;
		public const long MASK_MODELPRESS					= 0x00001000;
		public const long MASK_RENVONIX_MOTION				= 0x00080000;
		public const long MASK_ADV_DRAWING					= 0x00100000;
		public const long MASK_ADV_PART_MODELING			= 0x00200000;
		public const long MASK_RENVONIX_DESIGN_SERVER			= 0x00400000;
		public const long MASK_ALLOW_WORK_OFFLINE			= 0x00800000;
		public const long MASK_ADV_IMPORT_EXPORT			= 0x01000000;
		public const long MASK_NO_ADVERTISEMENTS			= 0x02000000;
		public const long MASK_DESIGN_CONFIGURATIONS		= 0x04000000;
		public const long MASK_RENVONIX_FULL_PUBLISHING		= 0x08000000;
		public const long MASK_DATA_KIT						= 0x10000000;
		public const long MASK_RENVONIX_CAM					= 0x20000000;
		public const long MASK_DIRECT_EDITING				= 0x40000000;
		/// <summary>
		/// These two bits, 0x20000 and 0x40000, are listed last but fall numerically between
		/// MASK_MODELPRESS and MASK_RENVONIX_MOTION.
		/// </summary>
		public const long MASK_ALIBREVAULT					= 0x00020000;
		public const long MASK_ALIBRETRANSLATE				= 0x00040000;

		/// <summary>
		/// This mask has all 64 bits set. Since areBitsSet tests for any overlap, passing it gives
		/// true whenever the app data is nonzero.
		/// </summary>
		public const long MASK_ALL							= -1;

		/*=====================================================================*/
		private const int PART_RESTRICTION_FACTOR			= 5;

		/*---------------------------------------------------------------------*/
		private LicenseKey									licenseKey;

		/*=====================================================================*/
		public LicenseFeatureAdapter()
		{
		}

		public LicenseFeatureAdapter(LicenseKey licenseKey)
		{
			// This goes through the virtual setter, so a subclass override of setLicenseKey also
			// runs during construction.
			setLicenseKey(licenseKey);
		}

		/*=====================================================================*/
		public virtual void setLicenseKey(LicenseKey licenseKey)
		{
			// The key is not validated: null is accepted and sends most getters to their no-key
			// answer. Nothing is cached, so a new key takes effect on the next getter call.
			this.licenseKey = licenseKey;
		}

		/// <summary>
		/// For keys past the legacy branches, the limit is PART_RESTRICTION_FACTOR times the key's
		/// license type data, so type data 4 gives 5 × 4 = 20. No key, versions 1 and 2, and
		/// version 3 with schema V0 to V2 all give 0.
		/// </summary>
		public virtual int getAssemblyUniquePartRestriction()
		{
			if (licenseKey == null)				return 0;

			int result;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		result = 0; break;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	result = 0; break;
				  default: result							= PART_RESTRICTION_FACTOR * licenseKey.getLicenseTypeData(); break;
				}
				break;
			  default: result								= PART_RESTRICTION_FACTOR * licenseKey.getLicenseTypeData(); break;
			}
			return result;
		}

		/// <summary>
		/// Versions 1 and 2, and version 3 with schema V0 to V2, are granted outright; any later
		/// version or schema needs the design-server bit. The advanced import/export, drawing and
		/// part-modeling getters below repeat this pattern.
		/// </summary>
		public virtual bool getMayConnectToADS()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return true;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return true;
				  default: return areBitsSet(MASK_RENVONIX_DESIGN_SERVER);
				}
			  default: return areBitsSet(MASK_RENVONIX_DESIGN_SERVER);
			}
		}

		/// <summary>
		/// Here only versions 1 and 2 consult the schema, and their schema V0 and V1 keys are
		/// granted. Version 3 goes straight to the repository-create bit whatever its schema.
		/// </summary>
		public virtual bool getMayCreateRepositories()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:	return true;
				  default: return areBitsSet(MASK_REPOSITORY_CREATE);
				}
			  default: return areBitsSet(MASK_REPOSITORY_CREATE);
			}
		}

		public virtual bool getMayUseAdvancedImportExport()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return true;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return true;
				  default: return areBitsSet(MASK_ADV_IMPORT_EXPORT);
				}
			  default: return areBitsSet(MASK_ADV_IMPORT_EXPORT);
			}
		}

		/// <summary>
		/// Photo-render masks are handed to getPhotoRenderAccess, so they follow its validity
		/// check. All other masks are tested against the app data, except for legacy schema V0 and
		/// V1 keys.
		/// </summary>
		public virtual bool getMayUseAddOn(long addOnMask)
		{
			if (licenseKey == null)				return false;

			int productID = licenseKey.getProductID();
			// The long mask is narrowed to int only to match the int-cast photo-render cases; the
			// full long value is what reaches areBitsSet below.
			switch((int) addOnMask)	// force int switch
			{
			  case (int) MASK_PHOTORENDER_FOUNDATION:
			  case (int) MASK_PHOTORENDER_INDUSTRIAL:
			  case (int) MASK_PHOTORENDER_ANY:
				return getPhotoRenderAccess() != PHOTORENDER_NONE;
			  default:
				switch(licenseKey.getVersion())
				{
				  case LicenseKey.VERSION_1:
				  case LicenseKey.VERSION_2:
					switch(licenseKey.getAppDataSchema())
					{
					  case LicenseKey.APPDATA_SCHEMA_V0:
					  case LicenseKey.APPDATA_SCHEMA_V1:
						// The app data is not consulted here. Access depends on product ID 2 and
						// on the mask's numeric value: MASK_FREEMILL (0x200) is below
						// MASK_SPRUT_CAM (0x400) and passes, while MASK_VNMOTION (0x800) does not.
						return productID == 2 && addOnMask < MASK_SPRUT_CAM;
					  default: return areBitsSet(addOnMask);
					}
				  default: return areBitsSet(addOnMask);
				}
			}
		}

		public virtual bool getMayUseAdvancedDrawing()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return true;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return true;
				  default: return areBitsSet(MASK_ADV_DRAWING);
				}
			  default: return areBitsSet(MASK_ADV_DRAWING);
			}
		}

		public virtual bool getMayUseAdvancedPartModeling()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return true;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return true;
				  default: return areBitsSet(MASK_ADV_PART_MODELING);
				}
			  default: return areBitsSet(MASK_ADV_PART_MODELING);
			}
		}

		/// <summary>
		/// This reverses the import/export pattern. Versions 1 and 2, and version 3 with schema V0
		/// to V2, are denied, and only later keys can gain the feature through its bit. The vault,
		/// translate and direct-editing getters below follow the same rule.
		/// </summary>
		public virtual bool getMayUseFullPublishing()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return false;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return false;
				  default: return areBitsSet(MASK_RENVONIX_FULL_PUBLISHING);
				}
			  default: return areBitsSet(MASK_RENVONIX_FULL_PUBLISHING);
			}
		}

		public virtual bool getMayUseAlibrevault()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return false;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return false;
				  default: return areBitsSet(MASK_ALIBREVAULT);
				}
			  default: return areBitsSet(MASK_ALIBREVAULT);
			}
		}

		public virtual bool getMayUseRenvonixTranslate()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return false;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return false;
				  default: return areBitsSet(MASK_ALIBRETRANSLATE);
				}
			  default: return areBitsSet(MASK_ALIBRETRANSLATE);
			}
		}

		public virtual bool getMayUseDirectEditing()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:		return false;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return false;
				  default: return areBitsSet(MASK_DIRECT_EDITING);
				}
			  default: return areBitsSet(MASK_DIRECT_EDITING);
			}
		}

		/// <summary>
		/// Later keys are refused assemblies only when the license type is 6 and its type data is
		/// 0. For those same keys, getAssemblyUniquePartRestriction yields 5 × 0 = 0.
		/// </summary>
		public virtual bool getMayUseAssemblies()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1: 		return true;
			  case LicenseKey.VERSION_2:		return true;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return true;
				  default: return !(licenseKey.getLicenseType() == 6 && licenseKey.getLicenseTypeData() == 0);
				}
			  default: return !(licenseKey.getLicenseType() == 6 && licenseKey.getLicenseTypeData() == 0);
			}
		}

		/// <summary>
		/// Boms are allowed only when both the drawings grant and the advanced-drawing grant hold;
		/// each call re-evaluates both against the current key.
		/// </summary>
		public virtual bool getMayUseBoms()
		{
			return getMayUseDrawings() && getMayUseAdvancedDrawing();
		}

		public virtual bool getMayUseDesignConfigurations()
		{
			// There is no version or schema branching here, so even legacy keys must carry the
			// design-configurations bit.
			return licenseKey != null ? areBitsSet(MASK_DESIGN_CONFIGURATIONS) : false;
		}

		/// <summary>
		/// Only versions 1 and 2 with schema V0 use the product-ID rule, which allows every product
		/// ID except 3. Their other schemas break out of the switch and, like all other versions,
		/// test the drawings bit.
		/// </summary>
		public virtual bool getMayUseDrawings()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:
				int appDataSchemeVersion = licenseKey.getAppDataSchema();
				if (appDataSchemeVersion == LicenseKey.APPDATA_SCHEMA_V0)
				{
					return licenseKey.getProductID() != 3;
				}
				break;
			  default: return areBitsSet(MASK_DRAWINGS);
			}
			return areBitsSet(MASK_DRAWINGS);
		}

		/// <summary>
		/// This has the same structure as getMayUseDrawings, except that the schema V0 rule
		/// excludes both product IDs 3 and 4.
		/// </summary>
		public virtual bool getMayUseSheetMetal()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:
				int appDataSchemeVersion = licenseKey.getAppDataSchema();
				if (appDataSchemeVersion == LicenseKey.APPDATA_SCHEMA_V0)
				{
					return licenseKey.getProductID() != 3 && licenseKey.getProductID() != 4;
				}
				break;
			  default: return areBitsSet(MASK_SHEET_METAL);
			}
			return areBitsSet(MASK_SHEET_METAL);
		}

		/// <summary>
		/// As in getMayCreateRepositories, only versions 1 and 2 with schema V0 or V1 skip the bit
		/// test.
		/// </summary>
		public virtual bool getMayViewRepositories()
		{
			if (licenseKey == null)				return false;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:	return true;
				  default: return areBitsSet(MASK_REPOSITORY_VIEW);
				}
			  default: return areBitsSet(MASK_REPOSITORY_VIEW);
			}
		}

		/// <summary>
		/// The license key is not read here. The answer comes from the Executive singleton, and any
		/// exception from the lookup or the call yields false instead of propagating.
		/// </summary>
		public virtual bool getMayWorkOffline()
		{
			try
			{
				return com.renvonix.executive.Executive.getSingleton().mayWorkOffline();
			}
			catch(System.Exception exception)
			{
				var cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				return false;
			}
		}

		public virtual int getPhotoRenderAccess()
		{
			int result = PHOTORENDER_NONE;
			if (licenseKey != null)
			{
				int photoRenderFeature = PHOTORENDER_NONE;

				// Only versions 1 and 2 enter this switch; every other version relies solely on
				// the bit checks that follow it.
				switch(licenseKey.getVersion())
				{
				  case LicenseKey.VERSION_1:
				  case LicenseKey.VERSION_2:
					switch(licenseKey.getAppDataSchema())
					{
					  case LicenseKey.APPDATA_SCHEMA_V0:
					  case LicenseKey.APPDATA_SCHEMA_V1:
						// Industrial is checked first, so a key with both bits reports industrial.
						// For schema V0 and V1, product ID 2 with neither bit still gets
						// foundation.
						if (areBitsSet(MASK_PHOTORENDER_INDUSTRIAL))				photoRenderFeature = PHOTORENDER_INDUSTRIAL;
						else if (areBitsSet(MASK_PHOTORENDER_FOUNDATION))			photoRenderFeature = PHOTORENDER_FOUNDATION;
						else if (licenseKey.getProductID() == 2)					photoRenderFeature = PHOTORENDER_FOUNDATION;
						break;
					  default:
						if (areBitsSet(MASK_PHOTORENDER_INDUSTRIAL))				photoRenderFeature = PHOTORENDER_INDUSTRIAL;
						else if (areBitsSet(MASK_PHOTORENDER_FOUNDATION))			photoRenderFeature = PHOTORENDER_FOUNDATION;
						break;
					}
					break;
				}

				// These checks run for every version after the switch. When either bit is set they
				// assign the tier again, industrial first. When neither bit is set, the switch's
				// choice, such as the product-ID 2 foundation default, stays in place.
				if (areBitsSet(MASK_PHOTORENDER_INDUSTRIAL))						photoRenderFeature = PHOTORENDER_INDUSTRIAL;
				else if (areBitsSet(MASK_PHOTORENDER_FOUNDATION))					photoRenderFeature = PHOTORENDER_FOUNDATION;

				// The tier is returned only for a subscription key or a license valid at the time
				// of the call. Otherwise the result stays PHOTORENDER_NONE even with bits set, so
				// an invalid non-subscription key with the industrial bit returns 0.
				if (licenseKey.isSubscriptionKey() || licenseKey.isLicenseValidNow())
				{
					result = photoRenderFeature;
				}
			}
			return result;
		}

		/// <summary>
		/// With no key, advertisements are shown. Versions 1 and 2, and version 3 with schema V0 to
		/// V2, never show them. Later keys show them unless the no-advertisements bit is set, which
		/// is why the result is negated.
		/// </summary>
		public virtual bool getShowAdvertisements()
		{
			if (licenseKey == null)						return true;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:				return false;
			  case LicenseKey.VERSION_2:				return false;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return false;
				  default: return !areBitsSet(MASK_NO_ADVERTISEMENTS);
				}
			  default: return !areBitsSet(MASK_NO_ADVERTISEMENTS);
			}
		}

		/// <summary>
		/// With no key this answers restricted, even though getAssemblyUniquePartRestriction
		/// returns 0 in that case. Later keys are restricted only for license type 6.
		/// </summary>
		public virtual bool isAssemblyUniquePartRestricted()
		{
			if (licenseKey == null)						return true;

			switch(licenseKey.getVersion())
			{
			  case LicenseKey.VERSION_1:
			  case LicenseKey.VERSION_2:				return false;
			  case LicenseKey.VERSION_3:
				switch(licenseKey.getAppDataSchema())
				{
				  case LicenseKey.APPDATA_SCHEMA_V0:
				  case LicenseKey.APPDATA_SCHEMA_V1:
				  case LicenseKey.APPDATA_SCHEMA_V2:	return false;
				  default: return licenseKey.getLicenseType() == 6;
				}
			  default: return licenseKey.getLicenseType() == 6;
			}
		}

		/// <summary>
		/// Precondition: licenseKey is non-null, which each caller checks first. The result is true
		/// when any bit of mask is set, not necessarily all of them. With app data 0x04,
		/// MASK_DRAWINGS (0x04) gives true and MASK_PHOTORENDER_ANY (0x03) gives false.
		/// </summary>
		private bool areBitsSet(long mask)
		{
			return (licenseKey.getAppData() & mask) != 0;
		}

	}

}
