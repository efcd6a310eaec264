using System;
using com.renvonix.utils;
using ValreVo;
using com.ms.com;
using com.ms.vjsharp.cor;
using System.Runtime.InteropServices;
using ItemKeyId = System.Int32;
namespace com.renvonix.automation
{
/// <summary> The RenvonixMirrorFeature Adapter class Encapsulates a Renvonix Design ALMirFeature
/// and presents the interface defined by the IADMirrorFeature
/// The IADMirrorFeature is used to create a minor feature in an Renvonix Part session.
/// A minor feature in an Renvonix Part Sesssion is a feature class that only holds information about 
/// the Modification to and ALMember or ALDesignBody.  No new Face/Edges are created by this feature.
/// 
/// This class is an adapter that encapsulates a Renvonix Design ALMirrorFeature object in a Part session.
/// </summary>
/// <seealso cref="IADMirrorFeature"/> 
/// <seealso cref="com.renvonix.utils.IAdapter"/>
/// <seealso cref="ALMirrorFeature"/>
[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADMirrorFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class RenvonixMirrorFeature : RenvonixPartFeature, IUnknown, IADMirrorFeature, IAdapter, com.ms.vjsharp.com.ICOMAccessable
{
	/// <summary>
	/// The base class receives the same state object; this hiding field keeps a typed copy that
	/// getSource returns.
	/// </summary>
	private new com.renvonix.design.IDesignState state;

	[System.NonSerialized]
	[JavaFlags(32898)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	private object _ncw_obj;

	/// <summary> Constructs an RenvonixMirrortFeature object </summary>
	/// <param name="state">is a <see cref="ALMirrorFeature">ALMirrorFeature</see>
	/// object contained within the IDesignState object
	/// </param>
	public RenvonixMirrorFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
		base(root, session, state)
	{
		// Must be set after the base constructor, which sees only its own field.
		this.state = state;
	}
	
	/// <summary> returns the <see cref="ADPartFeatureType">ADFeatureType</see> 
	/// enumeration value for this feature, in this case FEATURETYPE_MIRROR.
	/// </summary>		                        
	//changed the property to a function,we need a different way to find which type of 
	//feature we are in
	public override ADPartFeatureType get_FeatureType()
	{		
		return ADPartFeatureType.FEATURETYPE_MIRROR;
	}
	
	/// <summary> Retrieves the ALMirrorFeature as a CorporateObject object
	/// If a null is returned then there was no ALState associated with
	/// RenvonixPartFeature object doing the retrieval.
	/// </summary>    
	public  override Object getSource()
	{
		// Returns the state passed to the constructor, so it is null only when that argument was
		// null.
		return state; 
	}
	
	/// <summary>
	/// In this case there is not an explicit string that corresponds to the Mirror Feature
	/// </summary>
	public override System.String getText()
	{
		// Callers must accept null text for this feature type.
		return null;
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [JavaFlags(32769)]
	public override System.Object getNETCallableWrapper()
	{
		// The wrapper is created once on first request and reused, so every caller gets the same
		// wrapper instance for this adapter.
		if ((_ncw_obj == null))
			_ncw_obj = new com.renvonix.automation.RenvonixMirrorFeature_NCW(this);
		return _ncw_obj;
	}
	ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
} // class RenvonixMirrorFeature
} // namespace com.renvonix.automation
