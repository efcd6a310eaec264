/*
 * Immutable record of a repository's identifier, location and owner. Equality and hashing use only
 * the identifier, so records differing only in location or owner count as one repository.
 */
using System;
using com.renvonix.repository;
using java.io;
public class RepositoryInformation
{
    public readonly RepositoryIdentifier identifier;

    public readonly File location;

    public readonly String owner;

    public RepositoryInformation(RepositoryIdentifier identifier, File location, String owner)
    {
        this.identifier = identifier;
        this.location = location;
        this.owner = owner;
    }

    public override bool Equals(System.Object that)
    {
        // A null or unrelated argument fails this test and gives false.
        if (!(that is RepositoryInformation))
        {
            return false;
        }
        RepositoryInformation r = (RepositoryInformation)that;
        return r.identifier.Equals(this.identifier);
    }

    public override int GetHashCode()
    {
        return identifier.GetHashCode();
    }
}
