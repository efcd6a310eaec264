/*
 * Abstract base holding one role name string, which is set by the constructor or setRoleName and
 * read by getRoleName. MemberwiseClone copies the object through the base shallow copy, passes
 * roleName through StringImpl.createString, and turns a CloneNotSupportedException into
 * InternalError. ICloneable.Clone returns that same copy.
 */
namespace com.renvonix.design.StepPDM
{
	using System;

	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public abstract class Role : System.ICloneable
	{
		private string roleName;

		public Role(string roleName)
		{
			this.roleName = roleName;
		}

		public virtual object MemberwiseClone()
		{
			try
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				Role x_Role = (Role)base.MemberwiseClone();
				x_Role.roleName = global::com.ms.vjsharp.lang.StringImpl.createString(this.roleName);
				return x_Role;
			}
			catch (global::java.lang.CloneNotSupportedException x_cloneNotSupported)
			{
				throw new global::java.lang.InternalError(x_cloneNotSupported.ToString());
			}
		}

		public virtual string getRoleName()
		{
			return this.roleName;
		}

		public virtual void setRoleName(string roleName)
		{
			this.roleName = roleName;
		}

		[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
