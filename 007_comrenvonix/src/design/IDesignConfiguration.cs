/*
 * Contract for one named configuration of a design: its boxed ID, lock settings, overrides,
 * section view and per-object color, suppression and visibility answers. Its constants fall into
 * groups: sync states, boxed availability values, the default ID, two unlock enumerations and a
 * set of custom lock bits that sits alongside the int returned by getCustomLocks.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesignConfiguration : com.renvonix.utils.IRemoteNameProducer
	{
		const int UNKNOWN_SYNC_WITH_ACTIVE_CONFIG = 0;
		const int IN_SYNC_WITH_ACTIVE_CONFIG = 1;
		const int NOT_IN_SYNC_WITH_ACTIVE_CONFIG = 2;
		
		/// <summary>
		/// Availability values are shared boxed Integer instances (-1 unknown, 1 available, 0 not
		/// available) rather than ints.
		/// </summary>
		static readonly java.lang.Integer UNKNOWN_AVAILABILITY = new java.lang.Integer(-1);
		static readonly java.lang.Integer AVAILABLE = new java.lang.Integer(1);
		static readonly java.lang.Integer NOT_AVAILABLE = new java.lang.Integer(0);
		
		const int INITIAL_DEFAULT_CONFIGURATION_ID = 0;
		
		/// <summary>
		/// The two UNLOCK groups reuse the values 0 to 2, so UNLOCK_NONE and
		/// UNLOCK_ACTIVE_CONFIGURATION_ONLY are both 0; a raw value means nothing without knowing
		/// which group it belongs to.
		/// </summary>
		const int UNLOCK_ACTIVE_CONFIGURATION_ONLY = 0;
		const int UNLOCK_ALL_CONFIGURATIONS = 1;
		const int UNLOCK_SELECT_CONFIGURATIONS = 2;
		const int UNLOCK_PER_CONFIGURATION_SETTINGS = 3;
		
		const int UNLOCK_NONE = 0;
		const int UNLOCK_ALL_CHANGES = 1;
		const int UNLOCK_SPECIFIC_CHANGES = 2;
		
		/// <summary>
		/// Lock flags are distinct powers of two from 1 to 2048, so several can be OR-ed into one
		/// int, for example SUPPRESS_NEW_FEATURES | LOCK_OTHER_EDITS = 1025.
		/// </summary>
		const int SUPPRESS_NEW_FEATURES = 1;
		const int SUPPRESS_NEW_INCLUSIONS = 2;
		const int SUPPRESS_NEW_MATINGS = 4;
		const int LOCK_PARAMETER_VALUES = 8;
		const int LOCK_PROPERTY_VALUES = 16;
		const int LOCK_COMPONENT_CONFIG = 32;
		const int HIDE_NEW_INCLUSIONS = 64;
		const int HIDE_NEW_REF_GEOMETRY = 128;
		const int HIDE_NEW_ANNOTATIONS = 256;
		const int HIDE_NEW_SKETCHES = 512;
		const int LOCK_OTHER_EDITS = 1024;
		const int LOCK_ACTIVE_SECTION_VIEW = 2048;
		/// <summary>
		/// 3224 is 8 + 16 + 128 + 1024 + 2048, so it sets only the parameter, property,
		/// reference-geometry, other-edits and section-view bits, not every flag above; because it
		/// is a literal, adding a new flag does not change it.
		/// </summary>
		const int ALL_CUSTOM_LOCKS = 3224;
		
		/// <summary>
		/// Per-object colors and reflectivity come back as boxed Integer, which allows null where
		/// an int could not.
		/// </summary>
		java.lang.Integer getColor(System.Object member);
		
		java.lang.Integer getEdgeColor(System.Object member);
		
		java.lang.Integer getReflectivity(System.Object member);
		
		com.fenvovio.jgl.Array getFeatureColor(java.lang.Integer stateID);
		
		int getControlSetting();
		
		int getCustomLocks();
		
		DesignSectionView getCurrentSectionView();
		
		int getDefaultColor();
		
		java.lang.Integer getId();
		
		java.lang.Integer getInclusionConfiguration(IDesignInclusion inclusion);
		
		System.String getInclusionConfigName(IDesignInclusion inclusion);
		
		System.Object getParameterExpression(com.renvonix.parametrics.IParameter parameter);
		
		com.renvonix.utils.Profile getStandardDesignProperties();
		
		bool isActive();
		
		bool isDeclassifiedWithPeers();
		
		bool isInDesignTable();
		
		bool isObjectSuppressed(System.Object @object);
		
		bool isObjectHidden(System.Object @object);
		
		bool isColorOverriden(System.Object member);
		
		bool isInclusionOverriden(IDesignInclusion inclusion);
		
		bool isParameterOverriden(com.renvonix.parametrics.IParameter parameter);
		
		bool isPropertyOverriden(System.String property);
		
		bool isLocked();
		
		bool isUnlocked();
		
		void debugDump();
	}
}
