using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADUsers interface
    /// IADUsers collection contains user names who are authorized to check-in/out designs into an
    /// RenvoNix Vault.
    /// </summary>
    [ComVisible(true), Guid("2E231F97-BDC1-4d2e-B020-CE98085BC905"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADUsers interface")]
    public interface IADUsers
    {
        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(-4)]
        [Description("Returns an enumerator for the collection")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Given an index into the collection, returns the corresponding user's interface
        /// </summary>

        [DispId(0)]
        [Description("Given an index into the collection, returns the corresponding user's interface")]
        IADUser Item(
            object index);

        /// <summary>
        /// Returns the number of users in this collection
        /// </summary>

        [DispId(1)]
        int Count { [Description("Returns the number of users in this collection")] get; }

        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(2)]
        ValreVo.DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
    }
}
