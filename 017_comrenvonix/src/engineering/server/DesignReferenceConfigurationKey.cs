/*
 * Combines a repository reference and a configuration id into a key with value equality, for use
 * in hash-based lookups. Two keys are equal only when both parts are equal. The hash adds the
 * reference's hash to the id's int value.
 */
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.net;

using String = System.String;
using Integer = java.lang.Integer;
using java.lang;
namespace com.renvonix.engineering.server
{
	public class DesignReferenceConfigurationKey
	{
		private Integer configId;
		private RepositoryReference repositoryReference;

		public DesignReferenceConfigurationKey(RepositoryReference repositoryReference, Integer configId)
		{
			this.repositoryReference = repositoryReference;
			this.configId = configId;
		}

		public DesignReferenceConfigurationKey(RepositoryReference repositoryReference, int configId) : this(repositoryReference, new Integer(configId)) {}

		/// <summary>
		/// Example: a reference hashing to 100 with a configuration id of 7 gives 107. Both fields
		/// must be non-null, or this throws.
		/// </summary>
		public override int GetHashCode()
		{
			return repositoryReference.GetHashCode() + configId.intValue();
		}

		public override bool Equals(object candidate)
		{
			if (candidate is DesignReferenceConfigurationKey) {
				DesignReferenceConfigurationKey candidateKey = (DesignReferenceConfigurationKey) candidate;
				return configId.Equals(candidateKey.configId) && repositoryReference.Equals(candidateKey.repositoryReference);
			}
			return false;
		}

		public virtual Integer getConfigurationId()
		{
			return this.configId;
		}

		public virtual RepositoryReference getRepositoryReference()
		{
			return this.repositoryReference;
		}

		/// <summary>
		/// Changing the reference changes the hash code, so a key must not be modified while it
		/// sits in a hash-based collection, or it can no longer be found there.
		/// </summary>
		public virtual void setRepositoryReference(RepositoryReference newRepositoryReference)
		{
			this.repositoryReference = newRepositoryReference;
		}

		/// <summary>
		/// Prints the key and its fields to standard output, indenting each nested level by three
		/// more spaces; a null prefix is treated as empty.
		/// </summary>
		public virtual void debugDump(String prefix)
		{
			if (prefix == null) {
				prefix = "";
			}
			java.lang.System.@out.println(new StringBuffer().append(prefix).append(ApplicationContext.getShortClassNameAndHash(this)).ToString());
			prefix = new StringBuffer().append(prefix).append("   ").ToString();
			java.lang.System.@out.println(new StringBuffer().append(prefix).append("configId = ").append(configId).ToString());
			java.lang.System.@out.println(new StringBuffer().append(prefix).append("repositoryReference : ").ToString());
			repositoryReference.debugDump(new StringBuffer().append(prefix).append("   ").ToString());
		}
	}
}
