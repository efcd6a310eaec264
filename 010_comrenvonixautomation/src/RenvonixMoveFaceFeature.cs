using System;
using com.renvonix.utils;
using ValreVo;
using com.ms.com;
using com.ms.vjsharp.cor;
using System.Runtime.InteropServices;
using ItemKeyId = System.Int32;
namespace com.renvonix.automation
{
/// <summary> The RenvonixMoveFaceFeature Adapter class Encapsulates a Renvonix Design ALMoveFaceFeature
/// and presents the interface defined by the IADMoveFaceFeature.
/// The IADMoveFaceFeature is used to create a minor feature in an Renvonix Part session.
/// A minor feature in an Renvonix Part Sesssion is a feature class that only holds information about
/// modifications to an ALMember or ALDesignBody.  No new Face/Edges are created by this feature.
/// This class is an adapter that encapsulates a Renvonix Design ALMoveFaceFeature object in a Part session.
/// </summary>
/// <seealso cref="IADMoveFaceFeature"/>
/// <seealso cref="com.renvonix.utils.IAdapter"/>
/// <seealso cref="ALMoveFaceFeature"/>
[ClassInterface(ClassInterfaceType.None)]
[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADMoveFaceFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
[ComVisible(true)]
public class RenvonixMoveFaceFeature : RenvonixPartFeature, IUnknown, IADMoveFaceFeature, IAdapter, com.ms.vjsharp.com.ICOMAccessable
{
	/// <summary>
	/// The base class receives the same state object; this hiding field keeps a typed copy that
	/// getSource returns.
	/// </summary>
	private new com.renvonix.design.IDesignState state;

	[System.NonSerialized]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[JavaFlags(32898)]
	private object _ncw_obj;

	/// <summary> Constructs an RenvonixMoveFaceFeature object </summary>
	/// <param name="state">is a <see cref="ALMoveFaceFeature">ALMoveFaceFeature</see>
	/// object contained within the IDesignState object
	/// </param>
	public RenvonixMoveFaceFeature(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignState state) : 
		base(root, session, state)
	{
		// Must be set after the base constructor, which sees only its own field.
		this.state = state;
	}
	
	/// <summary>Returns the <see cref="ADPartFeatureType">ADFeatureType</see> 
	/// enumeration value for this feature, in this case FEATURETYPE_MOVEFACE. 
	/// </summary> 
	//changed the property to a function,we need a different way to find which type of 
	//feature we are in
	public override ADPartFeatureType get_FeatureType()
	{		
		return ADPartFeatureType.FEATURETYPE_MOVEFACE;
	}
	/// <summary> Retrieves the ALMoveFaceFeature as a CorporateObject object
	/// If a null is returned then there was no ALState associated with
	/// RenvonixPartFeature object doing the retrieval.
	/// </summary>    
	public override System.Object getSource()
	{
		// Returns the state passed to the constructor, so it is null only when that argument was
		// null.
		return state;
	}
	
	/// <summary>
	/// In this case there is not an explicit string that corresponds to the Move Face Feature
	/// </summary>
	public override System.String getText()
	{
		// Callers must accept null text for this feature type.
		return null;
    }
    [JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public override System.Object getNETCallableWrapper()
	{
		// The wrapper is created once on first request and reused, so every caller gets the same
		// wrapper instance for this adapter.
		if ((_ncw_obj == null))
			_ncw_obj = new com.renvonix.automation.RenvonixMoveFaceFeature_NCW(this);
		return _ncw_obj;
	}
	ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
} // class RenvonixMoveFaceFeature
} // namespace com.renvonix.automation
