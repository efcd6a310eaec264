/*
 * A client alert that carries the repository thumbnail it concerns, as a read-only field.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.client;

namespace com.renvonix.repository.client
{
	public class RepositoryAlert : ClientAlert
	{
		public readonly DesignRepositoryThumbnail thumbnail;

		public RepositoryAlert(DesignRepositoryThumbnail thumbnail)
		{
			this.thumbnail = thumbnail;
		}
	}
}
