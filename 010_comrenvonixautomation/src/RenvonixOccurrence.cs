using System;
using com.renvonix.utils;
using ValreVo;
using com.ms.com;
using com.ms.vjsharp.cor;
using System.Runtime.InteropServices;
namespace com.renvonix.automation
{
/// <summary>  The RenvonixOccurrence Adapter class
/// This class encapsulates a Renvonix Occurrence object in a Assembly session
/// and presents an interface defined by an IADOccurrence interface.
/// The Renvonix Occurrence maintains information about the placement of an
/// underlying design with   ALDesignMember object or a subsession in that
/// underlying Design with respect to the root of an Renvonix Assembly document
/// or the underlying design with  ALDesignMember object or 
/// subsession in that underlying design that is marked
/// as the root of the session.
/// The IADOccurrence is an object that documents the usage of an ALDesignMember object
/// or a sub session in a design in the context of an overall design.<P>
/// 
/// e.g. A Window object is an occcurence of the Window design object documenting the usage of the
/// Window Design.<P>
/// </summary>
/// <seealso cref="IADOccurrence"/>
/// <seealso cref="com.renvonix.utils.IAdapter"/>
/// <seealso cref="ALOccurrence"/>
[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADOccurrence;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class RenvonixOccurrence : IUnknown, IADOccurrence, IAdapter, com.ms.vjsharp.com.ICOMAccessable
{
	private const int TRANSFORM_GENERAL = 1;
	/// <summary>
	/// getColorInternal returns it when an occurrence has no color of its own.
	/// </summary>
	private static int GRAY_COLOR = 0x808080;
	
	// This value contains a reference to the session object that contains this occurrence.
	// It is needed to retrieve information about the occurrence.
	private RenvonixAssemblySession session;
	
	//This value contains the object that actually contains all of the occurrence related state data.
	private System.Object source;
	
	// face data for section body a V-M-T object
	private int[] cachedFaceDataForSectionBody = null;
	// vertex data for section body as V-M-T object
	private float[] cachedVertexDataForSectionBody = null;

	[System.NonSerialized]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[JavaFlags(32898)]
	private object _ncw_obj;
	
	/// <summary> Constructs an RenvonixOccurrence object from the session object that references 
	/// it and the internal state object.  
	/// The session and the state are used to retrieve the information so that 
	/// the real required values so that they can be realtime queried.
	/// </summary>	
	/// <param name="session">the occurrence session object that will be used for internal 
	/// manipulation.
	/// </param>
	/// <param name="source">the internal occurrence state Renvonix value.
	/// </param>
	public RenvonixOccurrence(RenvonixAssemblySession session, object source)
	{
		this.session = session;
		this.source = source;
	}
	//---------------------------------------------------------------------
	//                            Attributes
    //---------------------------------------------------------------------

	/// <summary>The IsFlexible attribute</summary>
	/// <value>Returns TRUE/FALSE per the Occurence IsFlexible state. </value>
	/// <param name="isFlexible">TRUE/FALSE per the Occurence IsFlexible state</param>
	public virtual bool get_IsFlexible()
	{
		return session.isOccurrenceFlexible(this);
	}
	
	public virtual void set_IsFlexible(bool isFlexible)
	{
		try
		{
			// The root occurrence has no parent to change flexibility under, so the request is
			// ignored without an error.
			if (!session.isRootOccurrence(this))
			{
				// Flexibility may only change while this occurrence's parent is the active
				// occurrence.
				if (isParentActive())
				{
					session.setOccurrenceFlexibility(this, isFlexible);
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.BADWORKINGCONTEXT);
				}
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	
	/// <summary> The Delete attribute</summary>
	/// <remarks>Deletes the occurrence from the assembly sesion.</remarks>
	public virtual void  Delete()
	{
	    RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		// The root cannot be deleted; the check comes first so the parent lookup below is only
		// done for child occurrences.
		if (!session.isRootOccurrence(this))
		{
            RenvonixOccurrence parent = (RenvonixOccurrence) thisObj.getParentOccurrenceInternal();
			RenvonixOccurrence activeOcc = (RenvonixOccurrence) session.get_ActiveOccurrence();
			
			// Deletion is allowed when editing from the root or from the immediate parent; any
			// other active occurrence is a bad working context.
			if (session.isRootOccurrence(activeOcc) || activeOcc == parent)
			{
				// An occurrence that is no longer valid in the session is skipped silently rather
				// than reported.
				if (isObjectValid())
				{
					session.deleteOccurrence(this);
				}
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.BADWORKINGCONTEXT);
			}
		}
		else
		{
			throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.CANTDELETEROOT);
		}
	}
	
	/// <summary> This Type attribute, returns <see cref="ADObjectType">ADObjectType.OBJTYPE_OCCURRENCE</see>
	/// which is the type of this object.</summary>
	public virtual ValreVo.ADObjectType get_Type()
	{
		return ADObjectType.OBJTYPE_OCCURRENCE;
	}
	/// <summary> The Name attribute</summary>
	/// <value> Returns the Name associated with a designated occurrence</value>
	public virtual System.String get_Name()
	{
		return session.getOccurrenceName(this);
	}
	
	/// <summary> Returns the color of the occurrence.
	/// Occurrences without a color of their own return the default gray color.
	/// </summary>
	///<exception cref="ALException">
	/// <ul>
	/// <li><c>ADO_E_CANTREADDEFAULTSUBASM</c> indicates that you are trying to read the 
	/// color of the root occurrence or of an  
	/// occurrence that references an underlying subassembly member.
	/// </ul>	
	/// </exception>
	public virtual int get_Color()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		int color = 0;
		
		// The root and subassembly occurrences have no single color of their own, so reading is
		// refused for them.
		if (session.isRootOccurrence(this) || thisObj.getDesignSessionInternal() is RenvonixAssemblySession)
		{
			throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.CANTREADDEFAULTSUBASM);
		}
		else
		{
			color = thisObj.getColorInternal();
		}

		return color;
	}
	
	/// <summary> The occurrence configuration.	
	/// </summary>
	public virtual ValreVo.IADConfiguration get_Configuration()
	{
		return session.getOccurrenceConfiguration(this);
	}
	
	/// <summary>Sets the color of the occurrence.
	/// The color is only changed while the root occurrence is the active occurrence.
	/// </summary>
	public virtual void set_Color(int color)
	{
		try
		{
			// Changes apply only when the root is the active occurrence; otherwise the call does
			// nothing and raises no error.
			if (session.get_RootOccurrence() == session.get_ActiveOccurrence())
			{
				// The flag true selects color; set_Transparency uses the same call with false.
				session.setOccurrenceColorOrTransparency(this, color, true);
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	
	/// <summary> Returns the transparency of the occurrence.
	/// </summary>
	///<exception cref="ALException">
	/// <ul>
	/// <li><c>ADO_E_CANTREADDEFAULTSUBASM</c> indicates that you are trying to read the transparency 
	/// of the root occurrence or of an  
	/// occurrence that references an underlying subassembly member.
	/// </ul>	
	/// </exception>
	public virtual int get_Transparency()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		// The same refusal rule as get_Color applies: the root and subassembly occurrences raise
		// CANTREADDEFAULTSUBASM.
		if (session.isRootOccurrence(this) || thisObj.getDesignSessionInternal() is RenvonixAssemblySession)
		{
			throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.CANTREADDEFAULTSUBASM);
		}
		else
		{
			return thisObj.getTransparencyInternal();
		}
	}
	
	public virtual void set_Transparency(int transperancy)
	{
		try
		{
			// Ignored without error unless the root is the active occurrence.
			if (session.get_RootOccurrence() == session.get_ActiveOccurrence())
			{
				session.setOccurrenceColorOrTransparency(this, transperancy, false);
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	
	/// <summary> The Reflectivity attribute</summary>
	/// <value> Returns the reflectivity of an occurrence</value>
	public virtual int get_Reflectivity()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		
		int reflectivity = 0;
		// The same refusal rule as get_Color applies to reflectivity.
		if (session.isRootOccurrence(this) || thisObj.getDesignSessionInternal() is RenvonixAssemblySession)
		{
			throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.CANTREADDEFAULTSUBASM);
		}
		else
		{
			reflectivity = thisObj.getReflectivityInternal();
		}
		return reflectivity;
	}
	public virtual void  set_Reflectivity(int reflectivity)
	{
		try
		{
			// Ignored without error unless the root is the active occurrence.
			if (session.get_RootOccurrence() == session.get_ActiveOccurrence())
			{
				session.setReflectivity(this, reflectivity);
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	
	/// <summary> The Path attribute</summary>
	/// <value> Returns the assembly path of the occurrence</value>
	public virtual IADAssemblyPath get_Path()
	{
		return new RenvonixAssemblyPath(this);
	}
	/// <summary> The Occurrences attribute
	/// The Occurrences attribute returns an ALOccurrences object,
	/// which is a collection of sub occurrences associated with the given ALOccurrence object.
	/// The ALOccurrences collection can be used to access individual sub occurrences in the 
	/// assembly when a more detailed look at the subassembly structure is required.
	/// </summary>        
	public virtual ValreVo.IADOccurrences get_Occurrences()
	{
		return session.getSubOccurrences(this);
	}
	/// <summary> The Parent Occurrence attribute</summary>
	/// <value> Returns the parent of the occurrence</value>
	public virtual IADOccurrence get_ParentOccurrence()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		return thisObj.getParentOccurrenceInternal();
	}
	/// <summary> The Root Occurrence attribute returns the root occurrence 
	/// associated with the given ALOccurrence object.
	/// Renvonix Design assemblies may have multiple copies of the same underlying
	/// subassemblies and occurrences, the Root Occurrence attribute helps
	/// client applications identify instances by the root occurrence association.
	/// </summary>

	public virtual IADOccurrence get_RootOccurrence()
	{
		return getRootOccurrenceInternal();
	}
	/// <summary> The ParentAssemblySession attribute</summary>
	/// <value> Returns the parent assembly session of the occurrence</value>
	public virtual IADAssemblySession get_ParentAssemblySession()
	{
		RenvonixOccurrence parentOcccurrence = session.getParentOccurrence(this);
		// The root has no parent, so this returns null for it; the cast assumes a parent's session
		// is always an assembly session.
		return (parentOcccurrence != null) ? (IADAssemblySession) parentOcccurrence.getDesignSessionInternal() : null;
	}
	/// <summary> The RootAssemblySession attribute returns the assembly session 
	/// of the root occurrence.
	/// </summary>
	public virtual IADAssemblySession get_RootAssemblySession()
	{
		RenvonixOccurrence rootOccurrence = (RenvonixOccurrence) getRootOccurrenceInternal();
		return (IADAssemblySession) rootOccurrence.getDesignSessionInternal();
	}
	
	/// <summary>  Returns the Nest Level a given occurrence down from the root</summary> 
	/// <value> Returns the Nest Level a given occurrence down from the root</value>	
	public virtual int get_NestLevel()
	{
		return session.getOccurrenceNestLevel(this);
	}
	
	/// <summary>  Returns the Total Leaf Nodes of a given occurrence down from the root</summary> 
	/// <value> Returns the Total Leaf Nodes of a given occurrence down from the root</value>
	public virtual int get_TotalLeafNodes()
	{
		return session.getNumberOfLeafNodes(this);
	}
	
	/// <summary> The full transform of the occurrence.
	/// </summary>
	public virtual ValreVo.IADTransformation get_WorldTransform()
	{
		return session.getOccurrenceFullTransform(this);
	}
	
	public virtual ValreVo.IADTransformation get_LocalTransform()
	{
		return session.getOccurrenceImmediateTransform(this);
	}
	
	public virtual bool get_IsHidden()
	{
		const bool bTRUE = true;
		bool occurrenceVisibility = false;
		try
		{
			// Inverts visibility: XOR with true turns visible into not hidden. On failure the
			// method returns false after the exception map handles it.
			occurrenceVisibility = (session.getOccurrenceVisibility(this)? bTRUE : false) ^ bTRUE;
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
		return occurrenceVisibility;
	}
	/// <summary> Gets the extents of the occurrence with the 
	/// relative transformation </summary>
	/// <returns> The extents of the occurrence </returns> 
	/// <param name="lower">Lower extents of the occurrence 
	/// </param>
	/// <param name="upper">Upper extents of the occurrence 
	/// </param>
	/// <exception cref="ALException">
	/// Can give the following errors.<br>
	/// E_FAIL
	/// </br>
	/// </exception> 
	public virtual void  GetExtents(ref ValreVo.IADPoint lower, ref ValreVo.IADPoint upper)
	{
		try
		{
			// Extents come from the referenced design in its own coordinates and are then mapped
			// by the full transform into root-assembly space.
			ObnoFenSession subSession = session.getSubSession(this);
			com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) subSession.getEngineeringSession();
		    com.renvonix.design.IDesign workingDesign = designSession.getWorkspace().getOwnedDesign();
            com.renvonix.geometry.ExtentXYZ extentXYZ = workingDesign.getExtents();

			RenvonixTransformation occurrenceTransform = session.getOccurrenceFullTransform(this);
            com.renvonix.geometry.ExtentXYZ transformedExtX = occurrenceTransform.transform(extentXYZ);
            // The out parameters are assigned only on success; on failure they keep whatever the
            // caller passed in.
            lower = new RenvonixPoint(transformedExtX.lower);
            upper = new RenvonixPoint(transformedExtX.upper);
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	/// <summary> The key attribute</summary>
	/// <value> Returns the key associated with the occurrence</value>
	public virtual System.Array get_Key()
	{
		System.Array byteArray = null;
		try
		{
			// The root returns an empty array, while a child with an empty GUID path returns null.
			if (!session.isRootOccurrence(this))
			{
				com.fenvovio.jgl.Sequence occGuidPath = session.getOccurrenceGuidPath(this);
				if (occGuidPath.size() > 0)
				{
                    System.String occGuidStr = null;
					com.fenvovio.jgl.ForwardIterator iter = occGuidPath.start();
					while (iter.hasMoreElements())
					{
						com.renvonix.utils.Guid occGuid = (com.renvonix.utils.Guid)iter.nextElement();
						// GUIDs are joined from the start of the path with "|", for example
						// "g1|g2|g3" for a three-level path.
						if (occGuidStr == null)
						{
							occGuidStr = occGuid.ToString();
						}
						else
						{
							occGuidStr = new java.lang.StringBuffer().append(occGuidStr).append("|").append(occGuid.ToString()).ToString();
						}
					}
                    // The key type 11 and the joined path form the key; it is compressed, then
                    // converted from signed to unsigned bytes for COM callers.
                    ItemKey itemKey = new ItemKey(11, occGuidStr);
                    sbyte[] data = itemKey.toCompressedByteArray();
					byteArray = com.renvonix.utils.FileHelper.byteToUbyte(data);
				}
			}
			else
			{
				byteArray = new byte[0];
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
			// Any failure yields null, which callers cannot tell apart from an empty GUID path.
			byteArray = null;
		}
		return byteArray;
	}
	
	/// <summary> The DesignSession attribute begins the occurrence session. 
	/// This attribute is the session that is associated with this 
	/// occurrence instance and can be used to traverse the underlying state of the overall 
	/// enveloping assembly.
	/// </summary>		
	public virtual ValreVo.IADDesignSession get_DesignSession()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		return thisObj.getDesignSessionInternal();
	}
	
	/// <summary> The IsAnchored attribute</summary>
	/// <value> Returns TRUE/FALSE per the Occurence IsAnchor state. </value>
	/// <param name="isAnchore">TRUE/FALSE per the Occurence IsAnchor state</param>
	public virtual bool get_IsAnchored()
	{
		return session.isOccurrenceAnchored(this);
	}
	public virtual void  set_IsHidden(bool isHidden)
	{
		try
		{
			// Ignored without error unless the root is the active occurrence; the value passed is
			// the hidden flag, not visibility.
			if (session.get_RootOccurrence() == session.get_ActiveOccurrence())
			{
				session.setOccurrenceVisibility(this, isHidden);
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	/// <summary> Applies a transformation to the member this occurrence refers to.</summary>
	/// <exception><b>ALOCCURRENCE_E_CANNOTCHANGEMEMBER: </b>
	/// Occurs when targeted occurrence is subassembly 
	/// </exception>
	///<exception><b>ALOCCURRENCE_E_ROOTNOTEDITABLE: </b>
	/// Occurs when targeted member is in the root session 
	/// </exception>		
	///<exception><b>ALOCCURRENCE_E_MEMBERINVALID: </b>
	/// Occurs when targeted member is incorrect/invalid 
	/// </exception>
	///<exception><b>ALTRANSFORMATION_E_INVALIDTRANSFORM_SHAER_SCALAR: </b>
	/// Occurs the transform passed contains scale, shear, scalar 
	/// </exception>		
	public virtual void  ApplyTransform(IADTransformation transform)
	{
		try
		{
			if (!session.isRootOccurrence(this))
			{
				com.renvonix.design.IDesignMember modifyMember = null;
				com.renvonix.design.IMember member = getMember();
				// Only plain design members can be moved; subassembly members are rejected, and
				// any other member type or a null member counts as invalid.
				if (member is com.renvonix.design.IDesignMember)
				{
					modifyMember = (com.renvonix.design.IDesignMember) member;
				}
				else if (member is com.renvonix.design.IDesignSubAssemblyMember)
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.CANTMODIFYSUBASMMEMBER);
				}
				
				if (modifyMember == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.MEMBERINVALID);
				}

                RenvonixOccurrence occurrence = (RenvonixOccurrence)session.get_ActiveOccurrence();
				ObnoFenSession activeSession = (ObnoFenSession)occurrence.getDesignSessionInternal();
                com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)activeSession.getEngineeringSession();
                com.renvonix.design.IDesign activeDesign = designSession.getWorkspace().getOwnedDesign();
                com.renvonix.design.IDesign workingDesign = modifyMember.getOwner().getOwnedDesign();
				
				// The member must belong to the design of the active session; editing through
				// another context is refused.
				if (activeDesign != workingDesign)
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.BADWORKINGCONTEXT);
				}
				
                com.renvonix.geometry.TransformXYZ t = ((RenvonixTransformation) transform).getTransform();
				// Only rigid transforms are accepted; scale or shear is rejected before the member
				// is touched.
				if (!isValidTransform(t))
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.INVALIDTRANSFORM);
				}
				
                // Unlike applyTransformInternal, this call passes true for the argument in that
                // position.
                designSession.transformMember(modifyMember, t, TRANSFORM_GENERAL, null, null, true, true, true);
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.ROOTNOTEDITABLE);
			}
		}
		catch (System.Exception e)
		{
			java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException(jle);

		}
	}
	/// <summary> Applies a transformation to the member this occurrence refers to without
	/// replication; <paramref name="createNote"/> controls the system note related to the transformation.</summary>
	public virtual void  applyTransformInternal(IADTransformation transform, bool createNote)
	{
		try
		{
			if (!session.isRootOccurrence(this))
			{
				com.renvonix.design.IDesignMember modifyMember = null;
				com.renvonix.design.IMember member = getMember();
				if (member is com.renvonix.design.IDesignMember)
				{
					modifyMember = (com.renvonix.design.IDesignMember) member;
				}
				else if (member is com.renvonix.design.IDesignSubAssemblyMember)
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.CANTMODIFYSUBASMMEMBER);
				}
				
				if (modifyMember == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.MEMBERINVALID);
				}

                RenvonixOccurrence occurrence = (RenvonixOccurrence)session.get_ActiveOccurrence();
				ObnoFenSession activeSession = (ObnoFenSession)occurrence.getDesignSessionInternal();
                com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)activeSession.getEngineeringSession();
                com.renvonix.design.IDesign activeDesign = designSession.getWorkspace().getOwnedDesign();
                com.renvonix.design.IDesign workingDesign = modifyMember.getOwner().getOwnedDesign();
				
				if (activeDesign != workingDesign)
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.BADWORKINGCONTEXT);
				}
				
                com.renvonix.geometry.TransformXYZ t = ((RenvonixTransformation) transform).getTransform();
				if (!isValidTransform(t))
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.INVALIDTRANSFORM);
				}
				
                // Passes false where ApplyTransform passes true, and forwards createNote to decide
                // whether a system note is made.
                designSession.transformMemberWithoutReplication(modifyMember, t, TRANSFORM_GENERAL, null, null, true, false, true, createNote);					
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.ROOTNOTEDITABLE);
			}
		}
		catch (System.Exception e)
		{
			java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException(jle);
		}
	}
	
	public virtual void  set_IsAnchored(bool isAnchor)
	{
		try
		{
			// The root is ignored silently; a child whose parent is not active raises
			// BADWORKINGCONTEXT.
			if (!session.isRootOccurrence(this))
			{
				if (isParentActive())
				{
					session.setOccurrenceAnchorState(this, isAnchor);
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(ExceptionMap.BADWORKINGCONTEXT);
				}
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}
	
	/// <summary> The IsSuppressed attribute</summary>
	/// <value> Returns TRUE/FALSE per the Occurence's suppression state</value>
	/// <param name="isSuppressed">TRUE/FALSE per the Occurence's suppression state</param>
	public virtual bool get_IsSuppressed()
	{
		return session.isOccurrenceSuppressed(this);
	}
	public virtual void  set_IsSuppressed(bool isSuppressed)
	{
		try
		{
			// Unlike the anchoring and flexibility setters, an inactive parent is ignored silently
			// here instead of raising an error.
			if (!session.isRootOccurrence(this) && isParentActive())
			{
				session.setOccurrenceSuppressionState(this, isSuppressed);
			}
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}
	}

	/// <summary> Gets the sizes of the mesh data required for performing Section View operation.
	/// This method will be used only when its an part object referenced by assembly occurrence object.
	/// When section analysis is on and the occurrence is a single part with a section body,
	/// the section body mesh data is cached and its sizes are returned.
	/// Otherwise both sizes are zero.
	/// </summary>
	public virtual void  GetMeshDefinitionForSectionView(ref int faceDataSize, ref int vertexDataSize)
	{
		// The cache is cleared first so a failed or inapplicable call never leaves stale mesh data
		// from an earlier call.
		cachedFaceDataForSectionBody = null;
		cachedVertexDataForSectionBody = null;
		faceDataSize = 0;
		vertexDataSize = 0;		

		try
		{
			// Only a single-leaf occurrence is a single part; assemblies with more leaves report
			// sizes of zero.
			if (this.get_TotalLeafNodes() == 1)
			{
				// Passing false excludes subassembly members, so only part members get a section
				// body.
				com.renvonix.design.IDesignMember iMember = (com.renvonix.design.IDesignMember)this.getMember(false);
				if (iMember != null)
				{
					com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)((RenvonixAssemblySession)this.get_RootAssemblySession()).getSource();
					com.renvonix.design.IDesign designObject = designSession.getWorkspace().getOwnedDesign();	
					if (designObject.getIsSectioning() == true)
					{
						com.renvonix.topology.ISolidBody iSolidBody = iMember.getSectionBody();
						if (iSolidBody != null)
						{
							// Single-element arrays act as out parameters that getMeshData fills.
							com.fenvovio.jgl.adapters.IntArray[] faceData = null;
							faceData = new com.fenvovio.jgl.adapters.IntArray[1];
							com.fenvovio.jgl.adapters.FloatArray[] vertexData = null;
							vertexData = new com.fenvovio.jgl.adapters.FloatArray[1];
							com.fenvovio.jgl.adapters.FloatArray[] normalData = null;
							normalData = new com.fenvovio.jgl.adapters.FloatArray[1];

							iSolidBody.getMeshData(faceData, vertexData, normalData);
							// Faces are reduced to triangle facets; the size reported is the
							// length of that triangle array, which is what
							// GetMeshDataForSectionView returns.
							cachedFaceDataForSectionBody = RenvonixPartSession.getAllTriangularFacets(faceData[0].get());
							cachedVertexDataForSectionBody = vertexData[0].get();
							faceDataSize = cachedFaceDataForSectionBody.Length;
							vertexDataSize = cachedVertexDataForSectionBody.Length;
							// Returning early here is the only path that keeps the cache filled.
							return;
						}
					}
				}
			}        
		}
		catch (System.Exception e)
		{
System.Object tempObject;
			tempObject = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			ExceptionMap.getSingleton().handleException((java.lang.Throwable) tempObject);
		}

		//Set the data to null.
		cachedFaceDataForSectionBody = null;
		cachedVertexDataForSectionBody = null;
	}

	/// <summary> Gets the mesh data cached by GetMeshDefinitionForSectionView
	/// for performing Section View operation and clears the cache.
	/// When no data is cached, the arguments are left unchanged.
	/// </summary>
	/// <param name="faceData">Face Data array</param>
	/// <param name="vertexData">Vertex Data array</param>
	public virtual void  GetMeshDataForSectionView(ref System.Array faceData, ref System.Array vertexData)
	{
		// The data is handed out once: the cache is cleared after copying, so a second call leaves
		// the arguments unchanged.
		if (cachedFaceDataForSectionBody != null && cachedVertexDataForSectionBody != null)
		{
			faceData = cachedFaceDataForSectionBody;

			// Vertices are widened from float to double for the caller; the count stays the same
			// as the size reported earlier.
			double[] dVertexData = new double[cachedVertexDataForSectionBody.Length];
			for (int i = 0; i < cachedVertexDataForSectionBody.Length; i++)
			{
				dVertexData[i] = cachedVertexDataForSectionBody[i];
			}
			
			vertexData = dVertexData;
			cachedFaceDataForSectionBody = null;
			cachedVertexDataForSectionBody = null;
		}
	}	

	public  virtual System.Object getSource()
	{
		return source;
	}
	public virtual System.String getText()
	{
		return null;
	}
	
	public virtual com.renvonix.design.IMember getMember()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		return thisObj.getMember(true);
	}
	
	[JavaFlags(8)]
	public static bool isValidTransform(com.renvonix.geometry.TransformXYZ transform)
	{
		bool isValid;
		
		if (transform == null)
		{
			isValid = false;
		}
		else
		{
            com.renvonix.geometry.TransformXYZ.DecomposedTransformData decompTransform = transform.decompose();
            // A transform is valid when it has no scale and no shear, so rotation and translation
            // pass; null is invalid.
            isValid = (!decompTransform.hasScale && !decompTransform.hasShear) ? true : false;
		}
		
		return isValid;
	}

	[JavaFlags(0)]
	public virtual RenvonixAssemblySession getSession()
	{
		return session;
	}
	[JavaFlags(0)]
	public virtual bool isObjectValid()
	{
		return session.isObjectValid(this);
	}
	
	[JavaFlags(0)]
	public virtual bool isParentActive()
	{
		RenvonixOccurrence thisObj = this;  // alias 'this' to thisObj
		// Compares by reference; for the root the parent is null, so this is true only if the
		// active occurrence is also null.
		return session.get_ActiveOccurrence() == thisObj.getParentOccurrenceInternal()? true : false;
	}
	
	private com.renvonix.design.IMember getMember(bool canGetSubAsmMember)
	{
		RenvonixOccurrence thisObj = this;
		com.renvonix.design.IMember member;
		
		if (isObjectValid())
		{
            RenvonixOccurrence activeOccurrence = (RenvonixOccurrence)session.get_ActiveOccurrence();
			ObnoFenSession activeSession = (ObnoFenSession)activeOccurrence.getDesignSessionInternal();
            ObnoFenSession subSession = (ObnoFenSession)thisObj.getDesignSessionInternal();
            // Part occurrences are resolved through the active assembly session, or through the
            // root session when a part session is active.
            if (subSession is RenvonixPartSession)
            {
                RenvonixAssemblySession parentSession = null;
                if (activeSession is RenvonixPartSession)
                {
                    parentSession = (RenvonixAssemblySession)session.getRootSession();
                }
                else
                {
                    parentSession = (RenvonixAssemblySession)activeSession;
                }
                member = parentSession.getDesignMember(this);
            }
            else
            {
                // Subassembly members are returned only when the caller asks for them and the
                // active session is an assembly.
                if (canGetSubAsmMember)
                {
                    if (!(activeSession is RenvonixPartSession))
                    {
                        member = ((RenvonixAssemblySession)activeSession).getSubAsmMember(this);
                    }
                    else
                    {
                        member = null;
                    }
                }
                else
                 {
                     member = null;
                }
            }
        }
		else
		{	
			member = null;
		}
		return member;
	}
	
	private int getColorInternal()
	{
		int colorRef = 0;
		
		if (!session.isRootOccurrence(this))
		{
			colorRef = session.getOccurrenceColorOrReflectivity(this, true);
		}

		// A zero color reference means no color of its own and falls back to GRAY_COLOR; any other
		// value is converted to RGB.
		colorRef = colorRef != 0? session.getRGBColor(colorRef) : GRAY_COLOR;
		
		return colorRef;
	}
	private int getTransparencyInternal()
	{
		int colorRef = 0;
		
		if (!session.isRootOccurrence(this))
		{
			// Transparency is read from the color reference, fetched with the color flag true, not
			// from reflectivity.
			colorRef = session.getOccurrenceColorOrReflectivity(this, true);
		}

		return session.getTransparency(colorRef);
	}
	private int getReflectivityInternal()
	{
		int colorRef = 0;
		
		if (!session.isRootOccurrence(this))
		{
			// The flag false selects reflectivity, which is returned raw without conversion.
			colorRef = session.getOccurrenceColorOrReflectivity(this, false);
		}
		return colorRef;
	}
	
	private IADDesignSession getDesignSessionInternal()
	{
		return session.getSubSession(this);		
	}
	
	private IADOccurrence getParentOccurrenceInternal()
	{
		return session.getParentOccurrence(this);
	}
	
	public virtual ValreVo.IADOccurrence getRootOccurrenceInternal()
	{
		return session.get_RootOccurrence();
	}
	
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[JavaFlags(4227077)]
	public virtual System.Object MemberwiseClone()
	{
		// Runs the runtime's clone check before the shallow copy, so a disallowed clone throws
		// instead of copying.
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	[JavaFlags(4227073)]
	public override System.String ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}

	[JavaFlags(32769)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public virtual System.Object getNETCallableWrapper()
	{
		// The wrapper is created once on first request and reused for this occurrence.
		if ((_ncw_obj == null))
			_ncw_obj = new com.renvonix.automation.RenvonixOccurrence_NCW(this);
		return _ncw_obj;
	}
	int ValreVo.IADOccurrence.Color { get { return get_Color(); } set { set_Color(value); } }
	ValreVo.IADConfiguration ValreVo.IADOccurrence.Configuration { get { return get_Configuration(); } }
	ValreVo.IADDesignSession ValreVo.IADOccurrence.DesignSession { get { return get_DesignSession(); } }
	bool ValreVo.IADOccurrence.IsAnchored { get { return get_IsAnchored(); } set { set_IsAnchored(value); } }
	bool ValreVo.IADOccurrence.IsFlexible { get { return get_IsFlexible(); } set { set_IsFlexible(value); } }
	bool ValreVo.IADOccurrence.IsHidden { get { return get_IsHidden(); } set { set_IsHidden(value); } }
	bool ValreVo.IADOccurrence.IsSuppressed { get { return get_IsSuppressed(); } set { set_IsSuppressed(value); } }
	global::System.Array ValreVo.IADOccurrence.Key { get { return get_Key(); } }
	ValreVo.IADTransformation ValreVo.IADOccurrence.LocalTransform { get { return get_LocalTransform(); } }
	string ValreVo.IADOccurrence.Name { get { return get_Name(); } }
	int ValreVo.IADOccurrence.NestLevel { get { return get_NestLevel(); } }
	ValreVo.IADOccurrences ValreVo.IADOccurrence.Occurrences { get { return get_Occurrences(); } }
	ValreVo.IADAssemblySession ValreVo.IADOccurrence.ParentAssemblySession { get { return get_ParentAssemblySession(); } }
	ValreVo.IADOccurrence ValreVo.IADOccurrence.ParentOccurrence { get { return get_ParentOccurrence(); } }
	ValreVo.IADAssemblyPath ValreVo.IADOccurrence.Path { get { return get_Path(); } }
	int ValreVo.IADOccurrence.Reflectivity { get { return get_Reflectivity(); } set { set_Reflectivity(value); } }
	ValreVo.IADAssemblySession ValreVo.IADOccurrence.RootAssemblySession { get { return get_RootAssemblySession(); } }
	ValreVo.IADOccurrence ValreVo.IADOccurrence.RootOccurrence { get { return get_RootOccurrence(); } }
	int ValreVo.IADOccurrence.TotalLeafNodes { get { return get_TotalLeafNodes(); } }
	int ValreVo.IADOccurrence.Transparency { get { return get_Transparency(); } set { set_Transparency(value); } }
	ValreVo.ADObjectType ValreVo.IADOccurrence.Type { get { return get_Type(); } }
	ValreVo.IADTransformation ValreVo.IADOccurrence.WorldTransform { get { return get_WorldTransform(); } }
	void ValreVo.IADOccurrence.GetExtents(out ValreVo.IADPoint ppLower, out ValreVo.IADPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
} // class RenvonixOccurrence
} // namespace com.renvonix.automation
