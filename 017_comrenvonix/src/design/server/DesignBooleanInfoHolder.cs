/*
 * Holds the settings of one boolean operation on a part. The parent part, dedicated assembly, name
 * and operation code are fixed at construction, while the operation and the state flags are set
 * later. It does no work itself; callers read and set its fields through the
 * IDesignBooleanInfoHolder methods.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;
using com.renvonix.design;

using System.Security;
namespace com.renvonix.design.server {
[Serializable]
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignBooleanInfoHolder;")]
public class DesignBooleanInfoHolder : IDesignBooleanInfoHolder
{
	private IDesignAssembly dedicatedAssembly;

	private IDesignPart parentPart;

	/// <summary>
	/// Null until setOperation is called.
	/// </summary>
	private IDesignOperation operation;

	/// <summary>
	/// This and the other flags start false and change only through their setters.
	/// </summary>
	private bool editing;

	private string name;

	/// <summary>
	/// Returned by getBooleanOperator.
	/// </summary>
	private int operationCode;

	private bool inDesignBooleanWorkspace;

	private bool commited;

	private bool returnToRoot;

	[com.ms.vjsharp.cor.JavaFlags(0)]
	public DesignBooleanInfoHolder(IDesignPart parentPart, IDesignAssembly dedicatedAssembly, string name, int operationCode)
	{
		this.parentPart = parentPart;
		this.dedicatedAssembly = dedicatedAssembly;
		this.name = name;
		this.operationCode = operationCode;
	}

	public virtual IDesignAssembly getDedicatedAssembly()
	{
		return dedicatedAssembly;
	}

	public virtual IDesignPart getParentPart()
	{
		return parentPart;
	}

	public virtual IDesignOperation getOperation()
	{
		return operation;
	}

	public virtual void setOperation(IDesignOperation operation)
	{
		this.operation = operation;
	}

	public virtual bool isEditing()
	{
		return editing;
	}

	public virtual void setIsEditing(bool isEditing)
	{
		editing = isEditing;
	}

	public virtual string getName()
	{
		return name;
	}

	public virtual int getBooleanOperator()
	{
		return operationCode;
	}

	public virtual bool isInDesignBooleanWorkspace()
	{
		return inDesignBooleanWorkspace;
	}

	public virtual void setIsInDesignBooleanWorkspace(bool isInDesignBooleanWorkspace)
	{
		inDesignBooleanWorkspace = isInDesignBooleanWorkspace;
	}

	public virtual bool isCommited()
	{
		return commited;
	}

	public virtual void setIsCommited(bool isCommited)
	{
		commited = isCommited;
	}

	public virtual bool isReturnToRoot()
	{
		return returnToRoot;
	}

	public virtual void setIsReturnToRoot(bool isReturnToRoot)
	{
		returnToRoot = isReturnToRoot;
	}

	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[com.ms.vjsharp.cor.JavaFlags(4227077)]
	public virtual object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}

	[com.ms.vjsharp.cor.JavaFlags(4227073)]
	public override string ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}

}
