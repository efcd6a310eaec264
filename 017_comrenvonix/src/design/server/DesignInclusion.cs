/*
 * Represents one placement of a repository design version inside a DesignAssembly. It holds the
 * placement transform, a unit-conversion transform, and the DesignMember objects that stand for
 * the included part or for every member of the included assembly. Queries for a member's
 * transform, part, solid body, colour or configuration availability all follow the same path:
 * resolve the included design (cachedDesign, or the workspace while designAvailable is true), map
 * the member to its sub-member by GUID, and recurse into the sub-design. updateDesign reloads the
 * design for the configuration the owning assembly maps to, and rebuilds members, guidToMemberMap
 * and subToNewMemberMap together when the sub-assembly's members change, so those three must stay
 * in step. applyTransform pushes moves out to listeners and to members that share this inclusion's
 * reference set.
 */
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.constraint;
using com.renvonix.topology;
using com.renvonix.repository;
using com.renvonix.design;
using com.renvonix.os;
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Integer = java.lang.Integer;
using Boolean = java.lang.Boolean;

namespace com.renvonix.design.server
{
[JavaInterfaces("2;com/renvonix/design/IDesignInclusion;com/renvonix/geometry/ITransformHolderXYZ;")]
public class DesignInclusion : DesignComponent, IDesignInclusion, ITransformHolderXYZ
{
	private bool apw; //Form 3 flexible bit; flags newly added components that are capable of flexing in an assembly
	/// <summary>
	/// Created on the first registerTransformListener call and set back to null when the last
	/// listener is removed, so every reader must check for null.
	/// </summary>
	private Sequence transformListeners;
	/// <summary>
	/// Non-null only for inclusions made by a component pattern. When set, getReferenceSet returns
	/// the pattern's reference set, and removal and restore are forwarded to the pattern.
	/// </summary>
	private ComponentPatternOperation owningPattern;
	private Sequence assemblyMembers; //the members of an owning assembly...this is used for assembly features
	/// <summary>
	/// Identity of this inclusion; a fresh one comes from OSAdapter unless a constructor is given
	/// one.
	/// </summary>
	private Guid guid;
	/// <summary>
	/// Placement of the included design in the owning assembly for the active configuration; other
	/// configurations may keep their own, which getTransform(Integer) reads.
	/// </summary>
	private TransformXYZ transform;
	/// <summary>
	/// Scale from the included design's default units to the host assembly's. updateDesign
	/// recomputes it and applyScale multiplies into it. It sits between the inner transform and the
	/// placement in the concatenations below.
	/// </summary>
	private TransformXYZ unitTransform;
	/// <summary>
	/// The DesignMember objects of this inclusion: one for an included part, or one per recursive
	/// member of an included assembly.
	/// </summary>
	private Sequence members;
	private Sequence masters;
	private DesignAssembly assembly;
	/// <summary>
	/// Version currently included. updateDesign advances it to the owner's current version, while
	/// originalVersion keeps the value passed at construction.
	/// </summary>
	private RepositoryVersionReference version;
	private RepositoryVersionReference originalVersion;
	private IReferenceSetXYZ referenceSet;
	/// <summary>
	/// Set by each getIncludedDesign call. Once false, the member queries stop asking the workspace
	/// and treat the design as missing.
	/// </summary>
	private bool designAvailable;
	// loading guid stuff
	private HashMap guidToMemberMap;
	/// <summary>
	/// Maps a member GUID inside the included assembly to the DesignMember of this inclusion that
	/// stands for it. Entries are not removed when members are rebuilt, so a sub-member that comes
	/// back gets its old member again.
	/// </summary>
	private HashMap subToNewMemberMap;
	/// <summary>
	/// Included design kept by the member queries and updateDesign when it is an assembly; part
	/// designs are not stored here.
	/// </summary>
	private IDesign cachedDesign;
	/// <summary>
	/// Owner timestamp seen by the last updateDesign that got that far; -1 means none has been
	/// recorded yet.
	/// </summary>
	private int timeStamp;
	/// <summary>
	/// Stored default configuration of the included design; 0 unless a seed id is passed to the
	/// constructor.
	/// </summary>
	private Integer designConfigurationId;
	private string designConfigName;
	private Integer designConfigAvailability;
	private Profile properties;         // key-value pair properties from server - can be of any type
	private string legacyLayerName;
	
	/// <summary>
	/// Each shorter constructor fills missing arguments with a new GUID from OSAdapter and with
	/// null for the pattern and seed configuration, ending in the full constructor.
	/// </summary>
	public DesignInclusion( DesignAssembly assembly, RepositoryVersionReference version, Integer seedConfigID )
		: this( assembly, version, OSAdapter.getSingleton().createNewGuid(), null, seedConfigID )
	{ }

	public DesignInclusion( DesignAssembly assembly, RepositoryVersionReference version )
		: this( assembly, version, OSAdapter.getSingleton().createNewGuid(), null )
	{ }

	public DesignInclusion( DesignAssembly assembly, RepositoryVersionReference version, ComponentPatternOperation owningPattern )
		: this( assembly, version, OSAdapter.getSingleton().createNewGuid(), owningPattern )
	{ }

	public DesignInclusion( DesignAssembly assembly, RepositoryVersionReference version, Guid newGuid )
		: this( assembly, version, newGuid, null )
	{ }

	public DesignInclusion( DesignAssembly assembly, RepositoryVersionReference version, Guid newGuid, ComponentPatternOperation owningPattern )
		: this( assembly, version, newGuid, owningPattern, null )
	{ }

	public DesignInclusion( DesignAssembly assembly, RepositoryVersionReference version, Guid newGuid, ComponentPatternOperation owningPattern, Integer seedConfigID ) : base( assembly.getWorkspace() )
	{
		apw = false;
		transformListeners = null;
		this.owningPattern = null;
		members = new Array();
		assemblyMembers = new Array();
		transform = TransformXYZ.IDENTITY_TRANSFORM;
		unitTransform = TransformXYZ.IDENTITY_TRANSFORM;
		masters = new Array();
		designAvailable = true;
		guidToMemberMap = new HashMap();
		subToNewMemberMap = new HashMap();
		cachedDesign = null;
		timeStamp = -1;
		designConfigurationId = new Integer(0);
		designConfigName = null;
		designConfigAvailability = IDesignConfiguration.UNKNOWN_AVAILABILITY;
		properties = new Profile();
		legacyLayerName = null;
		
		this.assembly = assembly;

		this.version = version;
		
		// Each inclusion gets its own reference set from the assembly's constraint context and
		// registers itself as a transform that depends on that set.
		this.referenceSet = assembly.getConstraintContext().newReferenceSet();
		this.referenceSet.addDependentTransform(this);
		
		// originalVersion is captured once here and never reassigned in this class.
		this.originalVersion = version;
		
		this.guid = newGuid;
		this.owningPattern = owningPattern;

		// A null seed keeps the default configuration id 0.
		if (seedConfigID != null)
			this.designConfigurationId = seedConfigID;
	}

	public virtual TransformXYZ getTransform()
	{
		return transform;
	}
	
	/// <summary>
	/// Returns the placement for a given owning-assembly configuration. A null id or the active
	/// configuration's id uses the field directly.
	/// </summary>
	public virtual TransformXYZ getTransform( Integer owningAssemblyConfigID )
	{
		DesignAssemblyConfiguration owningConfig = null;
		TransformXYZ transform = null;
		
		if( owningAssemblyConfigID == null || assembly.getActiveConfiguration().getId().Equals( owningAssemblyConfigID ) )
			transform = getTransform();
		else
		{
			owningConfig = (DesignAssemblyConfiguration)assembly.getConfigurationById( owningAssemblyConfigID );
			// An inactive configuration that is out of step with the active one is first brought
			// up to date through the design session; only then is its stored transform read.
			if( !owningConfig.isInSyncWithActiveConfig() )
			{
				IDesignSession session = getAssembly().getOwner().getDesignSession();
				IDesignSessionServerOnly dsso = (IDesignSessionServerOnly)session;

                    dsso.updateInactiveConfiguration( owningConfig.getId() );
			}

			transform = owningConfig.getInclusionTransform( this );
			// A configuration that stores no transform for this inclusion takes the active
			// placement.
			if( transform == null )
				transform = getTransform();
		}

		return transform;
	}

	/// <summary>
	/// The path holds inclusion GUIDs from this level downward and is shortened by one entry at
	/// each level it descends. For example, with path [g1, g2] this call pops g1 and finds
	/// inclusion g1 in its included assembly. That inclusion resolves [g2] the same way, and the
	/// result is the nested transform concatenated with this inclusion's own.
	/// </summary>
	public virtual TransformXYZ getTransform( Sequence path )
	{
		Guid kid;
		IDesign subDesign;
		TransformXYZ finalTransXYZ;

		if( path != null && path.size() > 0 )
		{
			kid = (Guid) path.popFront();

			subDesign = getIncludedDesign();
			finalTransXYZ = TransformXYZ.IDENTITY_TRANSFORM;
			if( subDesign is IDesignAssembly )
			{
				DesignInclusion inclusion = (DesignInclusion) ((IDesignAssembly)subDesign).findInclusion( kid );
				TransformXYZ subTransform = inclusion.getTransform( path );

				// The child's transform is listed before this inclusion's placement, the same
				// inner-to-outer order used by the other concatenations in this class.
				finalTransXYZ = TransformXYZ.newConcatenation( new TransformXYZ[] { subTransform, getTransform() } );

				return finalTransXYZ;
			}
		}
		// Reached for a null or empty path, and when the included design is not an assembly; in
		// that case the popped GUID is simply discarded.
		return getTransform();
	}
	
	/// <summary>
	/// With lockedOnly false, a member that has its own independent transform is returned as is.
	/// That transform comes from the member for the active configuration, or from the configuration
	/// otherwise. In all other cases the inclusion's placement is combined with any inner
	/// transform: unit conversion and placement for a part; for an assembly, the sub-member's
	/// independent transform, then unit conversion, then placement. An assembly sub-member without
	/// one, or a missing design, gives null.
	/// </summary>
	public virtual TransformXYZ getMemberLockedOrIndependentTransform( DesignMember targetMember, Integer assemblyConfigurationID, bool lockedOnly )
	{
		DesignAssemblyConfiguration owningConfig = null;
		TransformXYZ transform = null;

		if( assemblyConfigurationID == null || assembly.getActiveConfiguration().getId().Equals( assemblyConfigurationID ) )
		{
			TransformXYZ xform = null;

			xform = targetMember.getIndependentTransform();

			if( !lockedOnly && xform != null )
				return xform;
			
			transform = getTransform();	
		}
		else
		{
			owningConfig = (DesignAssemblyConfiguration)assembly.getConfigurationById( assemblyConfigurationID );

			if( !owningConfig.isInSyncWithActiveConfig() )
			{
				IDesignSession session = getAssembly().getOwner().getDesignSession();
				IDesignSessionServerOnly dsso = (IDesignSessionServerOnly)session;

                    dsso.updateInactiveConfiguration( owningConfig.getId() );
			}

			TransformXYZ xform = null;

			xform = owningConfig.getMemberTransform( targetMember );

			if( !lockedOnly && xform != null )
				return xform;
			
			transform = owningConfig.getInclusionTransform( this );
			
			if( transform == null )
				transform = getTransform();
		}
		
		// Find any inner independent transform anyway
		IDesign includedDesign = cachedDesign;

		// Uses the cached design if there is one, and asks the workspace only while the design is
		// still marked available.
		if( includedDesign == null )
			includedDesign = !designAvailable ? null : getIncludedDesign();

		Integer subDesignConfigurationID = this.getDesignConfigurationId( assemblyConfigurationID );

		if( includedDesign is IDesignPart )
		{
			return TransformXYZ.newConcatenation( new TransformXYZ[] { getUnitTransform(), transform } );
		}
		else if( includedDesign is IDesignAssembly )
		{
			cachedDesign = includedDesign;

			// The member is narrowed through Orb to a concrete DesignMember so its sub-member GUID
			// can be read and looked up in the included assembly.
			DesignMember member = (DesignMember) Orb.getSingleton().narrow( targetMember );
			Guid subMemberGuid = member.getSubMemberGuid();

			DesignAssembly subDesignAssembly = (DesignAssembly)includedDesign;
			DesignMember subMember = (DesignMember)subDesignAssembly.getMemberByGuid( subMemberGuid, true );

			if( subMember != null )
			{
				TransformXYZ subIndependentTransform = subMember.getIndependentTransform();

				if( subIndependentTransform != null )
					return TransformXYZ.newConcatenation( new TransformXYZ[] { subIndependentTransform, getUnitTransform(), transform } );
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the member's transform inside the included design rather than in this assembly. That
	/// is identity for a part, and for an assembly the sub-member's transform in the mapped
	/// sub-configuration. A missing design or sub-member gives null.
	/// </summary>
	public virtual TransformXYZ getMemberLocalTransform( DesignMember targetMember, Integer assemblyConfigurationID )
	{
		//This is the transform local to an assembly containing this member
		IDesign includedDesign = cachedDesign;

		if( includedDesign == null )
			includedDesign = !designAvailable ? null : getIncludedDesign();
		
		if( includedDesign is IDesignPart )
		{
			return TransformXYZ.IDENTITY_TRANSFORM;
		}
		else if( includedDesign is IDesignAssembly )
		{
			Integer subDesignConfigurationID = this.getDesignConfigurationId( assemblyConfigurationID );
			
			cachedDesign = includedDesign;

			DesignMember member = (DesignMember) Orb.getSingleton().narrow( targetMember );
			Guid subMemberGuid = member.getSubMemberGuid();

			DesignAssembly subDesignAssembly = (DesignAssembly)includedDesign;
			DesignMember subMember = (DesignMember)subDesignAssembly.getMemberByGuid( subMemberGuid, true );

			if( subMember != null )
			{
				TransformXYZ memberTransform = subMember.getTransform( subDesignConfigurationID );
				
				if( memberTransform != null )
					return memberTransform;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Composes the delta onto the current placement and reports the new total to the assembly's
	/// configurations. It then passes the same delta, not the total, to each listener and to each
	/// member sharing this inclusion's reference set, and finally refreshes assembly dependencies.
	/// An identity delta returns before any of this.
	/// </summary>
	public virtual void applyTransform( TransformXYZ transform )
	{
		if( transform.isIdentity() )
			return;

		this.transform = this.transform.multiply( transform );
		assembly.configurations.onTransformChanging( this, this.transform );
		
		if( transformListeners != null && !transformListeners.isEmpty() )
		{
			ForwardIterator iter = transformListeners.start();

			while( !iter.atEnd() )
			{
				ITransformListenerXYZ listener = (ITransformListenerXYZ)iter.nextElement();
				listener.applyTransform( transform );
			}
		}
		
		// it's a member-level send transform - so go update it's existing inclusions
		ForwardIterator iter2 = members.start();
		while( !iter2.atEnd() )
		{
			DesignMember member = (DesignMember)iter2.nextElement();

			// Only members tied to this inclusion's reference set are moved; for a pattern
			// inclusion that is the pattern's set.
			if( member.getReferenceSet() == getReferenceSet() )
				member.applyTransform( transform );
		}

		//update all dependencies
		getAssemblyLocal().updateDependencies();
	}
	
	/// <summary>
	/// A plain inclusion counts as one element. getInclusionsForActiveConfig and getTransforms
	/// likewise return one-entry lists holding only this inclusion or its placement.
	/// </summary>
	public virtual int getNumberOfElements()
	{
		return 1;
	}
	
	public virtual Sequence getInclusionsForActiveConfig()
	{
		Sequence includedInclusions = new Array();

		includedInclusions.add( this );

		return includedInclusions;
	}

	public virtual IDesignInclusion getSeedInclusion()
	{
		// new inclusions are their own seeds
		return this;
	}

	public virtual Array getTransforms()
	{
		Array transforms = new Array();
		
		transforms.add( getTransform() );
		
		return transforms;
	}

	//used for topologically ignoring inclusions
	public override bool canSuppress()
	{
		return true;
	}

	public virtual IDesignAssembly getAssembly()
	{
		return assembly;
	}

	public virtual Integer getDefaultDesignConfigurationId()
	{
		return designConfigurationId;
	}

	public virtual string getDefaultDesignConfigurationName()
	{
		return designConfigName;
	}

	public virtual Integer getDefaultDesignConfigurationAvailability()
	{
		return designConfigAvailability;
	}
	
	/// <summary>
	/// Reads the mapping held by the owning assembly's active configuration, not the stored default
	/// designConfigurationId.
	/// </summary>
	public virtual Integer getDesignConfigurationId()
	{
		java.lang.Integer configId = this.getAssembly().getActiveConfiguration().getInclusionConfiguration( this );
		
		return configId;
	}
	
	/// <summary>
	/// Returns null when the given assembly configuration id names no configuration.
	/// </summary>
	public virtual Integer getDesignConfigurationId( Integer assemblyConfigurationID )
	{
		if ( assemblyConfigurationID == null )
		{
			//Use the active configuration
			return this.getDesignConfigurationId();
		}
		
		//Given an assembly config id, return the inclusion's design config id
		IDesignConfiguration target = assembly.getConfiguration( assemblyConfigurationID );
		if ( target == null )
		{
			return null;
		}
		
		return target.getInclusionConfiguration( this );
	}
	
	/// <summary>
	/// The result is Pair(found, Pair(id, name)). The id is filled whenever the assembly
	/// configuration exists. found is TRUE only when the included design has the mapped
	/// configuration, whose name is then used. If the design is loaded but lacks it, the name the
	/// assembly configuration keeps for this inclusion is used; with no design the name stays null.
	/// </summary>
	public virtual Pair getConfigurationInformation( Integer assemblyConfigurationID )
	{
		Boolean found = Boolean.FALSE;
		Integer configurationId = null;
		string configurationName = null;
		IDesignConfiguration assemblyConfig = null;

		if( assemblyConfigurationID == null )
			assemblyConfig = assembly.getActiveConfiguration();
		else
			assemblyConfig = assembly.getConfiguration( assemblyConfigurationID );

		if( assemblyConfig != null )
		{
			configurationId = assemblyConfig.getInclusionConfiguration( this );
			
			IDesign includedDesign = getIncludedDesign();

			if( includedDesign != null )
			{
				IDesignConfiguration includedDesignConfig = includedDesign.getConfigurationById( configurationId );

				if( includedDesignConfig != null )
				{
					found = Boolean.TRUE;
					configurationName = includedDesignConfig.getName();
				}
				else
				{
					configurationName = assemblyConfig.getInclusionConfigName( this );
				}
			}
		}

		return new Pair( found, new Pair( configurationId, configurationName ) );
	}
	
	public virtual Guid getGuid()
	{
		return guid;
	}
	
	/// <summary>
	/// Returns null when the workspace has no design workspace for the current version.
	/// </summary>
	public virtual string getIncludedDesignName()
	{
		//	-- look for the design to get the name
		
		string name = null;
		
		IDesignWorkspace designWorkSpace = getWorkspace().getDesignWorkspaceForVersion( version );
		
		if( designWorkSpace != null )
		{
			name = designWorkSpace.getName();
		}
		
		return name;
	}
	
	public virtual IDesign getIncludedDesign()
	{
		return getIncludedDesign( null );
	}
	
	/// <summary>
	/// Loads the design for version in the given configuration (a null id is passed through to the
	/// workspace) and records in designAvailable whether it was found.
	/// </summary>
	public virtual IDesign getIncludedDesign( Integer includedDesignConfigID )
	{
		DesignInclusion me = this;

		IDesign design = getWorkspace().getDesignForVersion(version, true, includedDesignConfigID);

		//	-- check and see if we even have it
		
		if( design == null )
			designAvailable = false;
		else
		{
			designAvailable = true;

			// Sub-GUID recovery runs only while subToNewMemberMap is empty, so once any sub GUID
			// is recorded, later calls skip it. Members with an empty path, or that already have a
			// sub-member GUID, are left alone.
			if( design is DesignAssembly && !members.isEmpty() && subToNewMemberMap.isEmpty() )
			{
				// try to locate any missing sub members in the newly loaded
				// top design to fix up the members of this included design
				// (at present we'll only do this for legacy designs)

				DesignAssembly includedAssm = (DesignAssembly)design;
				java.util.Enumeration enumm = members.elements();

				while( enumm.hasMoreElements() )
				{
					DesignMember member = (DesignMember)enumm.nextElement();
					Sequence path = member.getPath();
					Guid subMbrGuid = member.getSubMemberGuid();

					if( !path.isEmpty() && subMbrGuid == null )
					{
						// locateSubMember walks the included assembly's own inclusions using the
						// member's path.
						DesignMember subMember = me.locateSubMember( includedAssm, path );

						if( subMember != null )
						{
							subMbrGuid = subMember.getGuid();
							subToNewMemberMap.add( subMbrGuid, member ); // new sub GUID map entry
							member.setSubMemberGuid( subMbrGuid );       // and fix up sub GUID on member
						}
					}
				}
			}
		}

		return design;
	}

	/// <summary>
	/// Counts how many inclusions placed before this one include the same design object, skipping
	/// preview inclusions, which gives this inclusion's position among its siblings. For example,
	/// [A of X, B of Y, C of X, this of X] gives 2. If this inclusion is not in the assembly's
	/// list, the result is -1.
	/// </summary>
	public virtual int getIncludedDesignIndex()
	{
		int replaceIndex = 0;  // position of this inclusion
		IDesign subDesign = getIncludedDesign();
		Sequence inclusions = assembly.getInclusions();
		ForwardIterator iter = inclusions.start();

		while( !iter.atEnd() )
		{
			IDesignInclusion incl = (IDesignInclusion)iter.nextElement();

			if( incl is PreviewInclusion )
				continue; // ignore preview inclusions

			if( this == incl )
				return replaceIndex; // found

			if( subDesign == incl.getIncludedDesign() )
				++replaceIndex; // match - bump position
		}

		return -1;
	}

	public virtual string getLayerName()
	{
		return legacyLayerName;
	}
	
	/// <summary>
	/// Returns a new sequence filled with the members, so callers can add to or remove from it
	/// without touching this inclusion's list.
	/// </summary>
	public virtual Sequence getMembers()
	{
		Sequence memberList = new Array();

		com.fenvovio.jgl.algorithms.Copying.copy( members, memberList );

		return memberList;
	}
	
	/// <summary>
	/// Keyed by the member's own GUID, whereas subToNewMemberMap is keyed by the sub-member GUID.
	/// </summary>
	public virtual IDesignMember getMemberByGuid( Guid guid )
	{
		IDesignMember member = (IDesignMember) guidToMemberMap.get(guid); //can be viewed as the inverse of subToNewMemberMap
		
		return member;
	}
	
	public virtual IDesignMember getMemberFromSubMember( IDesignMember subMember )
	{
		IDesignMember member = (IDesignMember) subToNewMemberMap.get( subMember.getGuid() );
		
		return member;
	}
	
	public virtual IComponentPatternOperation getOwningPattern()
	{
		IComponentPatternOperation pattern = owningPattern;
		
		return pattern;
	}

	/// <summary>
	/// Checks availability against the owning assembly's active configuration.
	/// </summary>
	public virtual bool isDesignConfigurationAvailable()
	{
		Integer assemblyConfigID = getAssemblyLocal().getConfigurationContext().getActiveConfiguration().getId();
		
		bool isAvailable = isDesignConfigurationAvailable( assemblyConfigID );
		
		return isAvailable;
	}
	
	/// <summary>
	/// True only when the included design loads and contains the configuration that the given
	/// assembly configuration maps this inclusion to. A null id means the active configuration.
	/// </summary>
	public virtual bool isDesignConfigurationAvailable( Integer assemblyConfigurationID )
	{
		Integer includedDesignConfigID = getDesignConfigurationId( assemblyConfigurationID );
		
		IDesign design = getIncludedDesign();
		if ( design != null )
		{
			IDesignConfiguration includedDesignConfig = design.getConfigurationById( includedDesignConfigID );
			
			if ( includedDesignConfig != null )
			{
				return true;
			}
		}
		return false;
	}
	
	public virtual bool isDesignAvailable()
	{
		return designAvailable;
	}
	
	public virtual bool isFixed()
	{
		return referenceSet.isFixed();
	}

	public virtual bool isFlexible()
	{
		return apw;
	}
	
	/// <summary>
	/// A configuration id that names no configuration counts as not suppressed.
	/// </summary>
	public virtual bool isSuppressed( Integer ownerConfigurationID )
	{
		IDesignConfiguration targetConfiguration = assembly.getConfiguration( ownerConfigurationID );
		
		if( targetConfiguration != null )
		{
			return targetConfiguration.isObjectSuppressed( this );
		}
		return false;
	}
	
	public override bool isSuppressed()
	{
		Integer ownerConfigurationID = assembly.getConfigurationContext().getActiveConfiguration().getId();
		return isSuppressed( ownerConfigurationID );
	}

	/// <summary>
	/// Multiplies the unit transform by the scale's transform. The placement is then rebuilt with
	/// the entries m00 to m22 unchanged and only m30, m31 and m32 multiplied by the magnitude. For
	/// example, magnitude 2 with m30, m31, m32 = 10, 0, 5 gives 20, 0, 10.
	/// </summary>
	public virtual void applyScale( ScaleFactor scaleFactor )
	{
		TransformXYZ xform = scaleFactor.transformXYZ;
		
		unitTransform = unitTransform.multiply( xform );
		
		double scale = scaleFactor.magnitude;
		double peeGeeElementZero = transform.m00;
		double peeGeeElementOne = transform.m01;
		double peeGeeElementTwo = transform.m02;
		double peeGeeElementThree = transform.m10;
		double peeGeeElementFour = transform.m11;
		double peeGeeElementFive = transform.m12;
		double peeGeeElementSix = transform.m20;
		double peeGeeElementSeven = transform.m21;
		double peeGeeElementEight = transform.m22;
		double peeGeeElementNine = scale * transform.m30;
		double peeGeeElementTen = scale * transform.m31;
		double peeGeeElementEleven = scale * transform.m32;

		transform = new TransformXYZ( peeGeeElementZero, peeGeeElementOne, peeGeeElementTwo, peeGeeElementThree, peeGeeElementFour, peeGeeElementFive, peeGeeElementSix, peeGeeElementSeven, peeGeeElementEight, peeGeeElementNine, peeGeeElementTen, peeGeeElementEleven );
	}

	/// <summary>
	/// Linear search using proxy.isSameAs. The first matching master is returned, or null if none
	/// matches.
	/// </summary>
	public virtual DesignMaster findMaster( com.renvonix.design.ops.OperationTargetProxy proxy )
	{
		ForwardIterator iter = masters.start();
		
		while( !iter.atEnd() )
		{
			DesignMaster master = (DesignMaster)iter.nextElement();
			
			if( proxy.isSameAs( master.getProxy() ) )
			{
				return master;
			}
		}
		return null;
	}
	
	public virtual DesignAssembly getAssemblyLocal()
	{
		return assembly;
	}

	public virtual Sequence getMasters()
	{
		return (Sequence) masters.MemberwiseClone();
	}

	/// <summary>
	/// Finds the part that finally holds member. For an included part it is the part itself, and
	/// the mapped sub-configuration id is appended to configurationHolder. For an assembly the
	/// lookup continues in the sub-member with that id. When terminalDesign is the included design,
	/// its active configuration replaces the mapped id.
	/// </summary>
	public virtual IDesignPart getPartForMember( Integer assemblyConfigurationID, IDesignMember member, Sequence configurationHolder, IDesign terminalDesign )
	{
		IDesign includedDesign = cachedDesign;

		if( includedDesign == null )
			includedDesign = !designAvailable ? null : getIncludedDesign();

		Integer subConfigurationID = this.getDesignConfigurationId( assemblyConfigurationID );

		if( terminalDesign != null && terminalDesign == includedDesign )
		{
			subConfigurationID = includedDesign.getActiveConfiguration().getId();
		}

		if( includedDesign is IDesignPart )
		{
			if( configurationHolder != null )
				configurationHolder.add( subConfigurationID );
			return (IDesignPart)includedDesign;
		}
		else if( includedDesign is IDesignAssembly )
		{
			cachedDesign = includedDesign;

			DesignMember member2 = (DesignMember) Orb.getSingleton().narrow( member );
			Guid subMemberGuid = member2.getSubMemberGuid();

			IDesignAssembly subDesignAssembly = (IDesignAssembly)includedDesign;
			IDesignMember subMember = subDesignAssembly.getMemberByGuid( subMemberGuid, true );

			if( subMember != null )
			{
				return subMember.getPart( subConfigurationID, configurationHolder, terminalDesign );
			}
		}

		return null;
	}
	
	/// <summary>
	/// A face, edge or reflectivity value stored for member in the owning assembly's configuration
	/// wins. Otherwise the value comes from the included part's mapped configuration, or from the
	/// sub-member for an assembly. For a part, a colorPropertyType matching none of the three cases
	/// gives null.
	/// </summary>
	public virtual Integer getColorPropertyForMember( IDesignMember member, Integer assemblyConfigurationID, int colorPropertyType )
	{
		DesignConfiguration useConfig = null;

		if( assemblyConfigurationID == null )
			useConfig = (DesignConfiguration)assembly.getActiveConfiguration();
		else
			useConfig = (DesignConfiguration)assembly.getConfigurationById( assemblyConfigurationID );

		Integer colorProperty = null;

		switch( colorPropertyType )
		{
			case IDesign.FACE_COLOR_PROPERTY:
				colorProperty = useConfig.getColor( member );
				break;
			case IDesign.EDGE_COLOR_PROPERTY:
				colorProperty = useConfig.getEdgeColor( member );
				break;
			case IDesign.REFLECTIVITY_COLOR_PROPERTY:
				colorProperty = useConfig.getReflectivity( member );
				break;
		}

		if( colorProperty != null )
		{
			return colorProperty;
		}

		IDesign includedDesign = cachedDesign;

		if( includedDesign == null )
			includedDesign = !designAvailable ? null : getIncludedDesign();

		Integer subDesignConfigurationID = this.getDesignConfigurationId( assemblyConfigurationID );

		if( includedDesign is IDesignPart )
		{
			DesignConfiguration config = (DesignConfiguration) includedDesign.getConfigurationById( subDesignConfigurationID );

			switch( colorPropertyType )
			{
				case IDesign.FACE_COLOR_PROPERTY:
					colorProperty = config.getColor( includedDesign );
					break;
				case IDesign.EDGE_COLOR_PROPERTY:
					colorProperty = config.getEdgeColor( includedDesign );
					break;
				case IDesign.REFLECTIVITY_COLOR_PROPERTY:
					colorProperty = config.getReflectivity( includedDesign );
					break;
			}

			return colorProperty;
		}
		else if( includedDesign is IDesignAssembly )
		{
			cachedDesign = includedDesign;

			DesignMember member2 = (DesignMember) Orb.getSingleton().narrow( member );
			Guid subMemberGuid = member2.getSubMemberGuid();

			IDesignAssembly subDesignAssembly = (IDesignAssembly)includedDesign;
			IDesignMember subMember = subDesignAssembly.getMemberByGuid( subMemberGuid, true );

			if( subMember != null )
			{
				return subMember.getMemberColorProperty( subDesignConfigurationID, colorPropertyType );
			}
		}
		return null;
	}
	
	/// <summary>
	/// Checks in order: suppression (only when checkForSuppressed is set), then availability of the
	/// mapped design configuration, then the included design. A part always gives true; an assembly
	/// gives the sub-member's own answer in the mapped sub-configuration. A missing design or
	/// sub-member gives false.
	/// </summary>
	public virtual bool getConfigurationIsAvailableForMember( DesignMember member, Integer assemblyConfigurationID, bool checkForSuppressed )
	{
		DesignAssemblyConfiguration config;

		// if there isn't one - then we aren't configuration driven - use active config
		if( assemblyConfigurationID == null )
		{
			// A null id is replaced by the active configuration's, so the suppression and
			// availability checks below see a concrete id.
			config = (DesignAssemblyConfiguration) assembly.getActiveConfiguration();
			assemblyConfigurationID = config.getId();
		}

		if( checkForSuppressed && isSuppressed( assemblyConfigurationID ) )
			return false;

		if( !isDesignConfigurationAvailable( assemblyConfigurationID ) )
			return false;

		IDesign includedDesign = cachedDesign;

		if( includedDesign == null )
			includedDesign = !designAvailable ? null : getIncludedDesign();

		if( includedDesign is IDesignPart )
		{
			return true;
		}
		else if( includedDesign is IDesignAssembly )
		{
			cachedDesign = includedDesign;

			DesignMember member2 = (DesignMember) Orb.getSingleton().narrow( member );
			Guid subMemberGuid = member2.getSubMemberGuid();

			DesignAssembly subDesignAssembly = (DesignAssembly)includedDesign;
			DesignMember subMember = (DesignMember) subDesignAssembly.getMemberByGuid( subMemberGuid, true );

			if( subMember != null )
			{
				Integer subDesignConfigurationID = this.getDesignConfigurationId( assemblyConfigurationID );
				return subMember.getMemberConfigurationIsAvailable( subDesignConfigurationID, checkForSuppressed );
			}
		}

		return false;
	}
	
	/// <summary>
	/// Pattern inclusions share their pattern's reference set; setFixed and isFixed still act on
	/// this inclusion's own set.
	/// </summary>
	public virtual IReferenceSetXYZ getReferenceSet()
	{
		if( isPatternInclusion() )
		{
			return owningPattern.getReferenceSet();
		}
		else
		{
			return referenceSet;
		}
	}

	public virtual ISolidBody getSolidBodyForMember( IDesignMember member, IDesign terminalDesign )
	{
		return getSolidBodyForMember( member, terminalDesign, null );
	}

	public virtual ISolidBody getSolidBodyForMember( IDesignMember member, IDesign terminalDesign, Integer assemblyConfigurationID )
	{
		//node 0 reserved for if multiple configurationIDs traversed to get part
		Sequence subConfigurationID = new Array();
		
		// The holder is passed down empty. getPartForMember appends the sub-configuration id once
		// it reaches the part level, and entry 0 selects the solid body's configuration.
		IDesignPart part = getPartForMember( assemblyConfigurationID, member, subConfigurationID, terminalDesign );
		
		if( part != null )
			return part.getSolidBodyForConfiguration( (Integer)subConfigurationID.at(0) );
		
		return null;
	}

	/// <summary>
	/// Reverse lookup in subToNewMemberMap: returns the first key whose value is member, or null.
	/// </summary>
	public virtual Guid getSubMemberGuidFromMember( DesignMember member )
	{
		java.util.Enumeration enumm = subToNewMemberMap.keys( member );
			
		if ( enumm.hasMoreElements() )
		{
			return (Guid) enumm.nextElement();
		}
			
		return null;
	}
	
	public virtual TransformXYZ getUnitTransform()
	{
		return unitTransform;
	}
	
	public virtual RepositoryVersionReference getVersion()
	{
		return this.version;
	}
	
	public virtual bool isPatternInclusion()
	{
		return owningPattern != null ? true : false;
	}

	public virtual bool isBlankPart()
	{
		// A missing IsBlankPart property counts as false.
		Boolean isBlank = (Boolean)getProperty("IsBlankPart");
		
		return isBlank != null ? isBlank.booleanValue() : false;
	}
	
	public virtual DesignMaster newMaster( Guid guid, com.renvonix.design.ops.OperationTargetProxy proxy )
	{
		// Appends the new master; updateDesign later links design slaves that have the same GUID
		// and no master to it.
		DesignMaster master = new DesignMaster( this, guid, proxy);
		masters.add( master );
		
		return master;
	}
	
	public virtual void setFixed( bool isFixed )
	{
		if( isFixed )
			referenceSet.fix();
		else
			referenceSet.unfix();
	}
	
	public virtual void registerTransformListener( ITransformListenerXYZ transformListener )
	{
		// The list is created on first use, and a listener already registered is not added twice.
		if( transformListeners == null )
			transformListeners = new Array();

		if( !(transformListeners.contains( transformListener ) ) )
			transformListeners.add( transformListener );
	}
	
	public virtual void unRegisterTransformListener( ITransformListenerXYZ transformListener )
	{
		if( transformListeners != null )
		{
			if( transformListeners.contains( transformListener ) )
				transformListeners.remove( transformListener );
			
			// The list returns to null once empty, the same state as before any registration.
			if( transformListeners.isEmpty() )
				transformListeners = null;
		}
	}

	/// <summary>
	/// Removes only the first master whose GUID equals inputGuid; with no match, masters is
	/// unchanged.
	/// </summary>
	public virtual void removeMaster( Guid inputGuid )
	{
		DesignMaster toDelete = null;
		ForwardIterator iter = masters.start();

		while( !iter.atEnd() )
		{
			DesignMaster master = (DesignMaster)iter.nextElement();
			
			if( master.getGuid().Equals( inputGuid ) )
			{
				toDelete = master;
				break;
			}
		}
		
		if( toDelete != null )
		{
			masters.remove( toDelete );
		}
	}
	
	public virtual void setAssemblyMembers( Sequence assemblyMembers )
	{
		this.assemblyMembers.clear();
		com.fenvovio.jgl.algorithms.Copying.copy( assemblyMembers, this.assemblyMembers );
	}
	
	/// <summary>
	/// This form resets availability to UNKNOWN_AVAILABILITY; the three-argument form sets it
	/// explicitly.
	/// </summary>
	public virtual void setConfigurationId( Integer inputConfigurationID, string configurationName )
	{
		designConfigurationId = inputConfigurationID;
		designConfigName = configurationName;
		designConfigAvailability = IDesignConfiguration.UNKNOWN_AVAILABILITY;
	}

	public virtual void setConfigurationId( Integer inputConfigurationID, string configurationName, Integer inputAvailability )
	{
		designConfigurationId = inputConfigurationID;
		designConfigName = configurationName;
		designConfigAvailability = inputAvailability;
	}
	
	public virtual void setFlexible( bool flexibility )
	{
		apw = flexibility;
	}
	
	public virtual void setLayerName( string targetName )
	{
		legacyLayerName = targetName;
	}
	
	public virtual void setMasters( Sequence masters )
	{
		this.masters.clear();
		com.fenvovio.jgl.algorithms.Copying.copy( masters, this.masters );
	}
	
	/// <summary>
	/// Rebuilds members and both maps from scratch, and members with a null GUID are dropped.
	/// Members without a sub-member GUID get no subToNewMemberMap entry. If none of them has one,
	/// the map stays empty and the sub-GUID recovery in getIncludedDesign can run.
	/// </summary>
	public virtual void setMembers( Sequence members )
	{
		this.members.clear();
		guidToMemberMap.clear();
		subToNewMemberMap.clear();

		ForwardIterator iter = members.start();

		while( !iter.atEnd() )
		{
			DesignMember member = (DesignMember)iter.nextElement();
			Guid guid = member.getGuid();

			if( guid != null )
			{
				this.members.add( member );
				guidToMemberMap.add( guid, member );

				Guid subMbrGuid = member.getSubMemberGuid();
				if( subMbrGuid != null )
					subToNewMemberMap.add( subMbrGuid, member );
			}
		}
	}
	
	public virtual void setOwningPattern( ComponentPatternOperation owningPattern )
	{
		this.owningPattern = owningPattern;
	}
	
	public virtual void setTransform( TransformXYZ transform )
	{
		// Sets the placement directly, without the listener, member and dependency updates that
		// applyTransform performs.
		this.transform = transform;
	}
	
	public virtual void setVersion( RepositoryVersionReference version )
	{
		this.version = version;
	}

	/// <summary>
	/// Members are terminated before the collections are cleared. assembly is then null, so methods
	/// that reach through it are not usable afterward.
	/// </summary>
	public override void terminate()
	{
		// terminate members
		java.util.Enumeration mEnum = members.elements();
			
		while( mEnum.hasMoreElements() )
			((DesignMember)mEnum.nextElement()).terminate();

		// clear member collections
		members.clear();
		guidToMemberMap.clear();
		subToNewMemberMap.clear();

		assembly = null;
		
		base.terminate();
	}

	public virtual java.util.Enumeration getPropertyKeys()
	{
		return properties.getKeys();
	}

	public virtual Profile getProperties()
	{
		// Returns a MemberwiseClone of the profile rather than the field itself.
		return (Profile)properties.MemberwiseClone();
	}

	public virtual void setProperties( Profile properties )
	{
		this.properties.setValues( properties );
	}

	public virtual object getProperty( string key )
	{
		return properties.getValue( key );
	}

	public virtual void setProperty( string key, object value )
	{
		properties.setValue( key, value );
	}
	
	public virtual RepositoryVersionReference getOriginalVersion()
	{
		return originalVersion;
	}

	/// <summary>
	/// Creates one member for a part, or one member per recursive sub-member of an assembly, each
	/// mapped from its sub-member GUID. The new members are added to the existing lists.
	/// updateAllVersions then runs updateDesign, which keeps these members as long as every
	/// sub-member GUID is mapped and the counts match.
	/// </summary>
	public virtual void initializeMembers()
	{
		IDesign design = getIncludedDesign();

		if( design is IDesignPart )
		{
			DesignMember newMember = new DesignMember( this);
			members.add( newMember );
			guidToMemberMap.add( newMember.getGuid(), newMember );
		}
		else if( design is IDesignAssembly )
		{
			//create new assembly members based on members of the assembly at this time
			//Get all members recursively

			IDesignAssembly subAssm = (IDesignAssembly)design;
			Sequence subMbrs = subAssm.getAllMembers( true );
			int mbrCnt = subMbrs.size();

			for( int i = 0; i < mbrCnt; ++i )
			{
				IDesignMember subMember = (IDesignMember) subMbrs.at(i);
				Guid subMbrGuid = subMember.getGuid();
				DesignMember member = new DesignMember( this );

				member.setSubMemberGuid( subMbrGuid );
				members.add( member );
				guidToMemberMap.add( member.getGuid(), member );
				subToNewMemberMap.add( subMbrGuid, member );
			}
		}
		updateAllVersions();
	}

	public virtual void onRemoveFromAssembly()
	{
		// Forwards removal to the owning pattern and detaches every member; onRestoreInAssembly
		// reverses both steps in the same order.
		if( owningPattern != null )
			owningPattern.deleteElement( this );
		
		ForwardIterator iter = members.start();
		
		while( !iter.atEnd() )
		{
			((DesignMember)iter.nextElement()).setInclusion( null );
		}
	}

	public virtual void onRestoreInAssembly()
	{
		if( owningPattern != null )
			owningPattern.restoreElement( this );
		
		ForwardIterator iter = members.start();
		
		while( !iter.atEnd() )
		{
			((DesignMember)iter.nextElement()).setInclusion( this );
		}
	}

	public virtual void updateAllVersions()
	{
		// Uses the active configuration, with no deep update and no session.
		updateDesign( null, false, null );
	}
    
    /**
     * similar to above but allows for a more aggressive update.
     * @param deepUpdate
     */
    public virtual void updateAllVersions( bool deepUpdate )
	{
        updateDesign( null, deepUpdate, null );
    }
    
	public virtual void updateAllVersions( DesignSession session )
	{
		updateDesign( session, false, null);
	}

	public virtual void updateDesign( DesignSession session)
	{
		updateDesign( session, false, null);
	}
	
	/// <summary>
	/// Steps in order: map the configuration, load the design, recompute unit conversion and
	/// advance version, handle light parts, and stop early on an unchanged timestamp unless
	/// deepUpdate is set. It then relinks slaves that have no master and, for assemblies, brings
	/// members back in step with the sub-assembly.
	/// </summary>
	public virtual void updateDesign( DesignSession session, bool deepUpdate, Integer owningAssemblyConfigID )
	{
		Integer includedDesignConfigID = getDesignConfigurationId( owningAssemblyConfigID );
		IDesign subDesign = getIncludedDesign( includedDesignConfigID );
		// Recomputed even when the design is missing, in which case it becomes identity.
		unitTransform = calculateUnitConversionTransform( subDesign );

		bool isLightPart = false;

		if( subDesign != null )
			version = subDesign.getOwner().getCurrentVersion();
		
		//light parts
		if( subDesign is com.renvonix.design.light.LightPartWorkspace.LightPart )
		{
			// A light part with a constituents property is swapped for the design owned by the
			// fully loaded workspace. If that load fails, or the property is missing, the method
			// returns without touching timeStamp, slaves or members.
			DesignSession designSession = (DesignSession)subDesign.getOwner().getDesignSession();
			
			//constituents is what selects a light part
			if( ((DesignWorkspace)subDesign.getOwner()).getProperty("constituents") != null )
			{
				isLightPart = true; 

				if( designSession.loadFullWorkspace() == true )
				{
					subDesign = designSession.getWorkspace().getOwnedDesign();
				}
				else
					return;
			}
			else
				return;
		}
		else if ( subDesign is IDesignPart && ((DesignWorkspace)subDesign.getOwner()).getProperty("constituents") != null )
		{
			// A full part that still carries constituents is flagged, so its own updateAllVersions
			// runs at the end.
			isLightPart = true;
		}
		
		if( subDesign != null )
		{
			int newTimeStamp = subDesign.getOwner().getTimeStamp();
			
			// Same timestamp and no deepUpdate returns here. For example, stored 7 with owner 7
			// returns; owner 8 records 8 and continues.
			if( newTimeStamp == timeStamp )
			{
				if( deepUpdate == false )
				{
					timeStamp = newTimeStamp;

					return;
				}
			}
			
			timeStamp = newTimeStamp;
		}
		
		if( subDesign != null )
		{
			// The local masters hides the field and holds getMasters' result. Each slave without a
			// master is linked to every master whose GUID equals the slave's, so the last match
			// wins.
			Sequence masters = getMasters();
			HashSet slaves = subDesign.getSlaves();

			ForwardIterator iter = slaves.start();
			while( !iter.atEnd() )
			{
				IDesignSlave slave = (IDesignSlave)iter.nextElement();
				
				if( slave.getMaster() == null )
				{
					// attempt to fix ?? (related issues within design involved)
					ForwardIterator iter2 = masters.start();

					while( !iter2.atEnd() )
					{
						DesignMaster master = (DesignMaster)iter2.nextElement();
						
						if( master.getGuid().Equals( slave.getGuid() ) )
						{
							slave.setMaster( master );
						}
					}
				}
			}
		}
		
		if( subDesign is IDesignAssembly )
		{
			cachedDesign = subDesign;
			DesignAssembly subAssembly = (DesignAssembly)subDesign;

			IDesignConfiguration includedConfig = subAssembly.getConfigurationById( includedDesignConfigID );
			Sequence allMembers = new Array();
			
			// configurations of owning assemblies may name configs that do not exist in the included one;
			// fall back to the included design's active configuration

			if( includedConfig == null )
				includedDesignConfigID = subAssembly.getActiveConfiguration().getId();

			// A deep update updates the sub-assembly first, so the member list read next reflects
			// it.
			if( deepUpdate )
                    subAssembly.updateAllVersions( deepUpdate, null, null, includedDesignConfigID );
			
			allMembers = subAssembly.getAllMembers( true );

			int subCnt = allMembers.size();
			bool needNewMembers = false;
			
			// Members are rebuilt when the counts differ or any sub-member GUID has no mapped
			// member. For example, 3 sub-members and 3 members, with one sub-member new since the
			// last update, triggers a rebuild.
			if( subCnt == members.size() )
			{
				// see if we need to recreate after possible reordering
				for( int i = 0; i < subCnt; ++i )
				{
					DesignMember subMember = (DesignMember)allMembers.at(i);
					Guid subMbrGuid = subMember.getGuid();

					if( subToNewMemberMap.get( subMbrGuid ) == null )
					{
						needNewMembers = true;
						break;
					}
				}
			}
			else
				needNewMembers = true;

			// recreate if necessary
			if( needNewMembers )
			{
				// Each member that is reused or created below is removed from savedMembers, so
				// only members whose sub-member disappeared remain there to be detached.
				Sequence savedMembers = (Sequence)members.MemberwiseClone();

				members.clear();
				guidToMemberMap.clear();
				
				for( int i = 0; i < subCnt; ++i )
				{
					IDesignMember subMember = (IDesignMember)allMembers.at(i);
					Guid subMbrGuid = subMember.getGuid();
					DesignMember member = (DesignMember)subToNewMemberMap.get( subMbrGuid );

					// A mapped member may have been detached by an earlier rebuild, so it is
					// attached to this inclusion again.
					if( member != null )
						member.setInclusion( this );
					
					if( member == null )
					{
						member = new DesignMember( this);
						member.setSubMemberGuid( subMbrGuid );
						subToNewMemberMap.add( subMbrGuid, member );
					}

					savedMembers.remove( member );
					members.add( member );
					guidToMemberMap.add( member.getGuid(), member );
				}

				// fix up suppressed state
				ForwardIterator iter = savedMembers.start();
				
				while( !iter.atEnd() )
				{
					DesignMember member = (DesignMember)iter.nextElement();
					member.setInclusion( null );
				}
			}

			// A modify note is posted only when members were rebuilt and a session was given.
			if( needNewMembers && session != null )
				session.getObservationContext().newModifyNote( this, getAssemblyLocal() );
		}
		else if ( isLightPart == true )
		{
			((DesignPart)subDesign).updateAllVersions( deepUpdate );
		}
	}
	
	/// <summary>
	/// Builds a scale using DelimiterSet's conversion factor from the sub-design's default units to
	/// the host assembly's. A missing design gives identity.
	/// </summary>
	private TransformXYZ calculateUnitConversionTransform( IDesign subDesign )
	{
		if( subDesign == null )
		{
			return TransformXYZ.IDENTITY_TRANSFORM;
		}

		int hostUnits = getAssembly().getOwner().getDefaultUnits();
		int subUnits = subDesign.getOwner().getDefaultUnits();
		
		return TransformXYZ.newScale( DelimiterSet.getConversionFactor( subUnits, hostUnits ) );
	}
	
	//Given a path representing a member in a sub-inclusion design, 
	//	locate the member that corresponds to that member path.
	private DesignMember locateSubMember( DesignAssembly design, Sequence path )
	{
		// The path's first entry is an index across the members of the design's unsuppressed
		// inclusions taken in order; the rest of the path identifies the member inside a nested
		// inclusion.
		int memberIndex = ((Integer)path.front()).intValue();
		DList subPath2 = (DList)path.MemberwiseClone();

		subPath2.popFront();

		//Iterate through all of our inclusions
		ForwardIterator iter = design.getInclusions().start();

		while( iter.hasMoreElements() )
		{
			DesignInclusion inclusion = (DesignInclusion)iter.nextElement();

			// ignore/skip any suppressed inclusions 
			if( inclusion.isSuppressed() )
				continue;

			// An inclusion with any sub-member mapping is matched by position; one without is
			// matched by comparing each member's path with the remainder of the path.
			bool simpleInclusion = !inclusion.subToNewMemberMap.isEmpty();
			// For example, front index 5 with unsuppressed inclusions of 3 and 4 members: the
			// first reduces the index to 2, and the second, if matched by position, returns its
			// third member.
			int mbrsInInclusion = inclusion.members.size();

			//Compare the paths of all the members of this inclusion to the member we're looking for:
			if( memberIndex >= mbrsInInclusion )
			{
				//the member we're looking for isn't in this inclusion; decrement the counter by the number of elements we just looked at
				memberIndex -= mbrsInInclusion;
			}
			else
			{
				java.util.Enumeration memberEnum = inclusion.members.elements();
				int memberCounter = 0;
				while( memberEnum.hasMoreElements() )
				{
					DesignMember member = (DesignMember)memberEnum.nextElement();

					if( simpleInclusion )
					{
						if( memberCounter == memberIndex )
						{
							return member;
						}
					}
					else
					{
						DList memberPath = (DList)member.getPath();

						if( memberPath.equals( subPath2 ) )
						{
							return member;
						}
					}

					++memberCounter;
				}				
			}
		}
		
		// Null when the index runs past all unsuppressed inclusions or when no member path
		// matches.
		return null;
	}
};
}
