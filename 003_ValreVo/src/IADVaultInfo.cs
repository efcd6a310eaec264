using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// The Renvonix Vault information class.
    /// </summary>
    [ComVisible(true), Guid("262300A8-2FFC-4480-A1C7-F7A3D373E0DD"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("The Renvonix Vault information class.")]
    public interface IADVaultInfo
    {
        /// <summary>
        /// Returns true if the user has selected to use the Renvonix Vault to save their designs.
        /// </summary>

        [DispId(1)]
        bool IsUsingVault { [Description("Returns true if the user has selected to use the Renvonix Vault to save their designs.")] get; }

        /// <summary>
        /// Gets the drive letter for the Vault.
        /// </summary>

        [DispId(2)]
        string VaultDriveLetter { [Description("Gets the drive letter for the Vault.")] get; }

        /// <summary>
        /// Gets the name of the active Vault.
        /// </summary>

        [DispId(3)]
        string SelectedVaultName { [Description("Gets the name of the active Vault.")] get; }

        /// <summary>
        /// Returns the automation root object.
        /// </summary>

        [DispId(4)]
        ValreVo.IADRoot Root { [Description("Returns the automation root object.")] get; }
    }
}
