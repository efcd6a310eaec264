/*
 * Adds named Direct3D error codes, as signed 32-bit int values, to the DirectX constants this
 * interface extends, so results can be compared against them by name.
 */
namespace com.renvonix.ui.directX {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/directX/DirectXConstants;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IDirectXConstants: com.ms.directX.DirectXConstants {
        /// <summary>
        /// The four D3DENUMERR values are consecutive, from NODIRECTDRAW at -2130706431 up to
        /// NOCOMPATIBLEDEVICES at -2130706428.
        /// </summary>
        public const int D3DENUMERR_NODIRECTDRAW = -2130706431;
        public const int D3DENUMERR_ENUMERATIONFAILED = -2130706430;
        public const int D3DENUMERR_SUGGESTREFRAST = -2130706429;
        public const int D3DENUMERR_NOCOMPATIBLEDEVICES = -2130706428;
        /// <summary>
        /// The D3DERR values have gaps; for example, nothing is defined between -2005531933 and
        /// -2005531928. A result in such a gap matches none of these names.
        /// </summary>
        public const int D3DERR_INVALID_DEVICE = -2005531967;
        public const int D3DERR_INITFAILED = -2005531966;
        public const int D3DERR_DEVICEAGGREGATED = -2005531965;
        public const int D3DERR_INVALIDCURRENTVIEWPORT = -2005531937;
        public const int D3DERR_INVALIDPRIMITIVETYPE = -2005531936;
        public const int D3DERR_INVALIDVERTEXTYPE = -2005531935;
        public const int D3DERR_TEXTURE_BADSIZE = -2005531934;
        public const int D3DERR_INVALIDRAMPTEXTURE = -2005531933;
        public const int D3DERR_INVALIDPALETTE = -2005531928;
        public const int D3DERR_ZBUFF_NEEDS_SYSTEMMEMORY = -2005531927;
        public const int D3DERR_ZBUFF_NEEDS_VIDEOMEMORY = -2005531926;
        public const int D3DERR_SURFACENOTINVIDMEM = -2005531925;
        public const int D3DERR_LIGHTHASVIEWPORT = -2005531921;
        public const int D3DERR_LIGHTNOTINTHISVIEWPORT = -2005531920;
        public const int D3DERR_INBEGIN = -2005531902;
        public const int D3DERR_NOTINBEGIN = -2005531901;
        public const int D3DERR_NOVIEWPORTS = -2005531900;
        public const int D3DERR_VIEWPORTDATANOTSET = -2005531899;
        public const int D3DERR_VIEWPORTHASNODEVICE = -2005531898;
        public const int D3DERR_NOCURRENTVIEWPORT = -2005531897;
        public const int D3DERR_INVALIDVERTEXFORMAT = -2005530624;
        public const int D3DERR_COLORKEYATTACHED = -2005530622;
        public const int D3DERR_VERTEXBUFFEROPTIMIZED = -2005530612;
        public const int D3DERR_VBUF_CREATE_FAILED = -2005530611;
        public const int D3DERR_VERTEXBUFFERLOCKED = -2005530610;
        public const int D3DERR_VERTEXBUFFERUNLOCKFAILED = -2005530609;
        public const int D3DERR_ZBUFFER_NOTPRESENT = -2005530602;
        public const int D3DERR_STENCILBUFFER_NOTPRESENT = -2005530601;
        public const int D3DERR_WRONGTEXTUREFORMAT = -2005530600;
        public const int D3DERR_UNSUPPORTEDCOLOROPERATION = -2005530599;
        public const int D3DERR_UNSUPPORTEDCOLORARG = -2005530598;
        public const int D3DERR_UNSUPPORTEDALPHAOPERATION = -2005530597;
        public const int D3DERR_UNSUPPORTEDALPHAARG = -2005530596;
        public const int D3DERR_TOOMANYOPERATIONS = -2005530595;
        public const int D3DERR_CONFLICTINGTEXTUREFILTER = -2005530594;
        public const int D3DERR_UNSUPPORTEDFACTORVALUE = -2005530593;
        public const int D3DERR_CONFLICTINGRENDERSTATE = -2005530591;
        public const int D3DERR_UNSUPPORTEDTEXTUREFILTER = -2005530590;
        public const int D3DERR_TOOMANYPRIMITIVES = -2005530589;
        public const int D3DERR_INVALIDMATRIX = -2005530588;
        public const int D3DERR_TOOMANYVERTICES = -2005530587;
        public const int D3DERR_CONFLICTINGTEXTUREPALETTE = -2005530586;
        public const int D3DERR_INVALIDSTATEBLOCK = -2005530572;
        public const int D3DERR_INBEGINSTATEBLOCK = -2005530571;
        public const int D3DERR_NOTINBEGINSTATEBLOCK = -2005530570;
        /// <summary>
        /// Listed after the state-block codes, but its value, -2005530585, is one above
        /// CONFLICTINGTEXTUREPALETTE. The list is not in value order, so mapping a value to a name
        /// must search by value.
        /// </summary>
        public const int D3DERR_DRIVERINTERNALERROR = -2005530585;
        public const int D3DERR_NOTFOUND = -2005530522;
        public const int D3DERR_MOREDATA = -2005530521;
        public const int D3DERR_DEVICELOST = -2005530520;
        public const int D3DERR_DEVICENOTRESET = -2005530519;
        public const int D3DERR_NOTAVAILABLE = -2005530518;
        /// <summary>
        /// This value and WASSTILLDRAWING (-2005532132) lie below every other D3DERR value here,
        /// the next lowest being INVALID_DEVICE at -2005531967.
        /// </summary>
        public const int D3DERR_OUTOFVIDEOMEMORY = -2005532292;
        public const int D3DERR_INVALIDDEVICE = -2005530517;
        public const int D3DERR_INVALIDCALL = -2005530516;
        public const int D3DERR_DRIVERINVALIDCALL = -2005530515;
        public const int D3DERR_WASSTILLDRAWING = -2005532132;
    }
}
