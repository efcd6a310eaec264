/*
 * A FileRepository subclass with no added members; its constructor only passes identifier and
 * owner description to the base.
 */
using System;

using java.io;

namespace com.renvonix.repository.server
{
public class WinFilesRepository : FileRepository
{
    public WinFilesRepository(RepositoryIdentifier identifier, String ownerDescription)
        : base(identifier, ownerDescription)
    {
    }
}
}
