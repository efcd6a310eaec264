/*
 * An exploded-view design component that is also deletable and a name producer. It maps design
 * members to info holders and transforms, and looks up steps by serial number or by name. It also
 * reports explosion and global trail visibility.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.fenvovio.jgl;

using com.renvonix.design;
using com.renvonix.utils;
using com.renvonix.geometry;

/// <summary>
/// The attribute string mirrors the base list: a count of 3, then each base's full path written
/// with slashes.
/// </summary>
[JavaInterfaces("3;com/renvonix/design/IDesignComponent;com/renvonix/design/IDesignDeletable;com/renvonix/utils/IRemoteNameProducer;")]
[JavaInterface()]
public interface IAssemblyExplodedView : IDesignComponent,IDesignDeletable,IRemoteNameProducer
{
	java.util.Enumeration getAllMemberInfoHolders();

	Sequence getAllStepInfoHoldersCopy();

	void setStepsSequence(Sequence steps);

	com.renvonix.utils.Guid getId();

	IDesignMemberExplodedViewInfoHolder getMemberInfoHolder(IDesignMember inputMember);

	IExplodedStepInfoHolder getStepInfoHolder(int serialNumber);

	IExplodedStepInfoHolder getStepInfoHolder(string stepName);

	bool getGlobalTrailVisibility();

	TransformXYZ getTransform(IDesignMember inputMember);

	bool isAutoExploded();

	bool isExploded();
}
} //end of namespace com.renvonix.design
