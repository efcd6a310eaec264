using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTappedThreadInfo object contains properties of a thread.
    /// </summary>
    [ComVisible(true), Guid("F52C8E2B-A212-4732-A1B2-142AE42031B7"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTappedThreadInfo interface")]
    public interface IADTappedThreadInfo
    {
        /// <summary>
        /// Returns the thread type.
        /// </summary>

        [DispId(1)]
        ValreVo.ADTappedThreadType ThreadType { [Description("Returns the thread type.")] get; }

        /// <summary>
        /// Returns the name of the thread.
        /// </summary>

        [DispId(2)]
        string Name { [Description("Returns the name of the thread.")] get; }

        /// <summary>
        /// Returns the class of the thread.
        /// </summary>

        [DispId(3)]
        string ThreadClass { [Description("Returns the class of the thread.")] get; }

        /// <summary>
        /// Returns the pitch of the thread.
        /// </summary>

        [DispId(4)]
        double Pitch { [Description("Returns the pitch of the thread.")] get; }

        /// <summary>
        /// Returns the tap drill diameter of the thread.
        /// </summary>

        [DispId(5)]
        double TapDrillDiameter { [Description("Returns the tap drill diameter of the thread.")] get; }

        /// <summary>
        /// Returns the major diameter of the thread.
        /// </summary>

        [DispId(6)]
        double MajorDiameter { [Description("Returns the major diameter of the thread.")] get; }

        /// <summary>
        /// Returns the minor diameter of the thread.
        /// </summary>

        [DispId(7)]
        double MinorDiameter { [Description("Returns the minor diameter of the thread.")] get; }

        /// <summary>
        /// Returns the pitch diameter of the thread.
        /// </summary>

        [DispId(8)]
        double PitchDiameter { [Description("Returns the pitch diameter of the thread.")] get; }

        /// <summary>
        /// Returns the length of the thread.
        /// </summary>

        [DispId(9)]
        double ThreadLength { [Description("Returns the length of the thread.")] get; }

        /// <summary>
        /// Returns true if the thread is valid.
        /// </summary>

        [DispId(10)]
        bool IsValidThread { [Description("Returns true if the thread is valid.")] get; }
    }
}
