/*
 * Immutable record of a repository that failed to load, pairing its local info with the throwable
 * that caused the failure.
 */
namespace com.renvonix.repository.client
{
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	public sealed class LoadFailedInfo
	{
		[JavaFlags(0)]
		public LoadFailedInfo(LocalRepositoryInfo repositoryInfo, java.lang.Throwable exception)
		{
			this.repositoryInfo = repositoryInfo;
			this.exception = exception;
		}
		public override System.String ToString()
		{
			// For a repository named Docs this yields "LoadFailedInfo: repository
			// name=Docs,exception=" followed by the exception's text; repositoryInfo and its
			// identifier must be non-null.
			return new java.lang.StringBuffer().append("LoadFailedInfo: repository name=").append(repositoryInfo.identifier.name).append(",exception=").append(exception).ToString();
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public readonly LocalRepositoryInfo repositoryInfo;
		public readonly java.lang.Throwable exception;
	} //end of class LoadFailedInfo
} //end of namespace com.renvonix.repository.client
