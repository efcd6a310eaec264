/*
 * Collects DirectX shading, combine and z-buffer mode numbers together with success and error
 * result codes in one interface. A few codes are compile-time literals, while most are static
 * readonly fields whose values are not given in their declarations. The nested Helper builds
 * HRESULT-style values from a severity, a facility and a code, and MAKE_DDHRESULT fixes the
 * severity at 1 and the facility at 2166.
 */
using com.ms.vjsharp.cor;

namespace com.ms.directX
{
	[JavaInterface]
	public partial interface DirectXConstants
	{
		/// <summary>
		/// These const values are copied into calling code at compile time, so changing one needs
		/// the callers to be rebuilt before they see it.
		/// </summary>
		public const int D3DSHADE_FLAT = 1;

		public const int D3DSHADE_GOURAUD = 2;

		/// <summary>
		/// Combine modes run 0, 1, 2 and the z-buffer modes below reuse the same range, so a bare
		/// int cannot tell which family it came from.
		/// </summary>
		public const int D3DRMCOMBINE_REPLACE = 0;

		public const int D3DRMCOMBINE_BEFORE = 1;

		public const int D3DRMCOMBINE_AFTER = 2;

		public const int D3DRMZBUFFER_FROMPARENT = 0;

		public const int D3DRMZBUFFER_ENABLE = 1;

		public const int D3DRMZBUFFER_DISABLE = 2;

		[JavaFlags(42)]
		private partial class Helper
		{
			/// <summary>
			/// Every result it builds has severity 1 and facility 2166, so callers pass only the
			/// low code; the value is always negative because bit 31 is set.
			/// </summary>
			[JavaFlags(8)]
			public static int MAKE_DDHRESULT(int code)
			{
				int facility = 2166;
				return MAKE_HRESULT(1, facility, code);
			}

			/// <summary>
			/// Packs severity, facility and code into an HRESULT, as the Windows macro does.
			/// </summary>
			[JavaFlags(8)]
			public static int MAKE_HRESULT(int severity, int facility, int code)
			{
				// Fields are ORed without masking: severity lands in bit 31, facility in bits 16
				// and up, code in the low bits. For MAKE_DDHRESULT(5): 1 << 31 is -2147483648,
				// 2166 << 16 is 141950976, and ORing them with 5 gives -2005532667. Only the low
				// bit of severity survives the shift, and a code of 65536 or more, or a negative
				// one, spills into the facility and severity bits.
				return (severity << 31) | (facility << 16) | code;
			}

			/// <summary>
			/// The private constructor keeps Helper from being instantiated; all of its members are
			/// static.
			/// </summary>
			private Helper()
			{
			}
		}

		/// <summary>
		/// Static readonly fields like this one are read at run time rather than inlined, so unlike
		/// the const entries they cannot appear as switch case labels or attribute arguments.
		/// </summary>
		public static readonly int DDERR_ALREADYINITIALIZED;

		public static readonly int DDERR_CANNOTATTACHSURFACE;

		public static readonly int DDERR_CANNOTDETACHSURFACE;

		public static readonly int DDERR_CURRENTLYNOTAVAIL;

		public static readonly int DDERR_EXCEPTION;

		/// <summary>
		/// Literal negative constants such as this one are written directly instead of through
		/// MAKE_DDHRESULT, so although they sit among readonly entries they can be used anywhere a
		/// constant expression is required.
		/// </summary>
		public const int DDERR_GENERIC = -2147467259;

		public static readonly int DDERR_HEIGHTALIGN;

		public static readonly int DDERR_INCOMPATIBLEPRIMARY;

		public static readonly int DDERR_INVALIDCAPS;

		public static readonly int DDERR_INVALIDCLIPLIST;

		public static readonly int DDERR_INVALIDMODE;

		public static readonly int DDERR_INVALIDOBJECT;

		public const int DDERR_INVALIDPARAMS = -2147483645;

		public static readonly int DDERR_INVALIDPIXELFORMAT;

		public static readonly int DDERR_INVALIDRECT;

		public static readonly int DDERR_LOCKEDSURFACES;

		public static readonly int DDERR_NO3D;

		public static readonly int DDERR_NOALPHAHW;

		public static readonly int DDERR_NOSTEREOHARDWARE;

		public static readonly int DDERR_NOSURFACELEFT;

		public static readonly int DDERR_NOCLIPLIST;

		public static readonly int DDERR_NOCOLORCONVHW;

		public static readonly int DDERR_NOCOOPERATIVELEVELSET;

		public static readonly int DDERR_NOCOLORKEY;

		public static readonly int DDERR_NOCOLORKEYHW;

		public static readonly int DDERR_NODIRECTDRAWSUPPORT;

		public static readonly int DDERR_NOEXCLUSIVEMODE;

		public static readonly int DDERR_NOFLIPHW;

		public static readonly int DDERR_NOGDI;

		public static readonly int DDERR_NOMIRRORHW;

		public static readonly int DDERR_NOTFOUND;

		public static readonly int DDERR_NOOVERLAYHW;

		public static readonly int DDERR_OVERLAPPINGRECTS;

		public static readonly int DDERR_NORASTEROPHW;

		public static readonly int DDERR_NOROTATIONHW;

		public static readonly int DDERR_NOSTRETCHHW;

		public static readonly int DDERR_NOT4BITCOLOR;

		public static readonly int DDERR_NOT4BITCOLORINDEX;

		public static readonly int DDERR_NOT8BITCOLOR;

		public static readonly int DDERR_NOTEXTUREHW;

		public static readonly int DDERR_NOVSYNCHW;

		public static readonly int DDERR_NOZBUFFERHW;

		public static readonly int DDERR_NOZOVERLAYHW;

		public static readonly int DDERR_OUTOFCAPS;

		public const int DDERR_OUTOFMEMORY = (-2147024882);

		public static readonly int DDERR_OUTOFVIDEOMEMORY;

		public static readonly int DDERR_OVERLAYCANTCLIP;

		public static readonly int DDERR_OVERLAYCOLORKEYONLYONEACTIVE;

		public static readonly int DDERR_PALETTEBUSY;

		public static readonly int DDERR_COLORKEYNOTSET;

		public static readonly int DDERR_SURFACEALREADYATTACHED;

		public static readonly int DDERR_SURFACEALREADYDEPENDENT;

		public static readonly int DDERR_SURFACEBUSY;

		public static readonly int DDERR_CANTLOCKSURFACE;

		public static readonly int DDERR_SURFACEISOBSCURED;

		public static readonly int DDERR_SURFACELOST;

		public static readonly int DDERR_SURFACENOTATTACHED;

		public static readonly int DDERR_TOOBIGHEIGHT;

		public static readonly int DDERR_TOOBIGSIZE;

		public static readonly int DDERR_TOOBIGWIDTH;

		public const int DDERR_UNSUPPORTED = (-2147467263);

		public static readonly int DDERR_UNSUPPORTEDFORMAT;

		public static readonly int DDERR_UNSUPPORTEDMASK;

		public static readonly int DDERR_INVALIDSTREAM;

		public static readonly int DDERR_VERTICALBLANKINPROGRESS;

		public static readonly int DDERR_WASSTILLDRAWING;

		public static readonly int DDERR_DDSCAPSCOMPLEXREQUIRED;

		public static readonly int DDERR_XALIGN;

		public static readonly int DDERR_INVALIDDIRECTDRAWGUID;

		public static readonly int DDERR_DIRECTDRAWALREADYCREATED;

		public static readonly int DDERR_NODIRECTDRAWHW;

		public static readonly int DDERR_PRIMARYSURFACEALREADYEXISTS;

		public static readonly int DDERR_NOEMULATION;

		public static readonly int DDERR_REGIONTOOSMALL;

		public static readonly int DDERR_CLIPPERISUSINGHWND;

		public static readonly int DDERR_NOCLIPPERATTACHED;

		public static readonly int DDERR_NOHWND;

		public static readonly int DDERR_HWNDSUBCLASSED;

		public static readonly int DDERR_HWNDALREADYSET;

		public static readonly int DDERR_NOPALETTEATTACHED;

		public static readonly int DDERR_NOPALETTEHW;

		public static readonly int DDERR_BLTFASTCANTCLIP;

		public static readonly int DDERR_NOBLTHW;

		public static readonly int DDERR_NODDROPSHW;

		public static readonly int DDERR_OVERLAYNOTVISIBLE;

		public static readonly int DDERR_NOOVERLAYDEST;

		public static readonly int DDERR_INVALIDPOSITION;

		public static readonly int DDERR_NOTAOVERLAYSURFACE;

		public static readonly int DDERR_EXCLUSIVEMODEALREADYSET;

		public static readonly int DDERR_NOTFLIPPABLE;

		public static readonly int DDERR_CANTDUPLICATE;

		public static readonly int DDERR_NOTLOCKED;

		public static readonly int DDERR_CANTCREATEDC;

		public static readonly int DDERR_NODC;

		public static readonly int DDERR_WRONGMODE;

		public static readonly int DDERR_IMPLICITLYCREATED;

		public static readonly int DDERR_NOTPALETTIZED;

		public static readonly int DDERR_UNSUPPORTEDMODE;

		public static readonly int DDERR_NOMIPMAPHW;

		public static readonly int DDERR_INVALIDSURFACETYPE;

		public static readonly int DDERR_NOOPTIMIZEHW;

		public static readonly int DDERR_NOTLOADED;

		public static readonly int DDERR_NOFOCUSWINDOW;

		public static readonly int DDERR_NOTONMIPMAPSUBLEVEL;

		public static readonly int DDERR_DCALREADYCREATED;

		public static readonly int DDERR_NONONLOCALVIDMEM;

		public static readonly int DDERR_CANTPAGELOCK;

		public static readonly int DDERR_CANTPAGEUNLOCK;

		public static readonly int DDERR_NOTPAGELOCKED;

		public static readonly int DDERR_MOREDATA;

		public static readonly int DDERR_EXPIRED;

		public static readonly int DDERR_TESTFINISHED;

		public static readonly int DDERR_NEWMODE;

		public static readonly int DDERR_D3DNOTINITIALIZED;

		public static readonly int DDERR_VIDEONOTACTIVE;

		public static readonly int DDERR_NOMONITORINFORMATION;

		public static readonly int DDERR_NODRIVERSUPPORT;

		public static readonly int DDERR_DEVICEDOESNTOWNSURFACE;

		/// <summary>
		/// From here the names move from the DDERR_ prefix to D3DERR_ and D3DRMERR_ ones; D3DRMERR_
		/// entries continue again after DD_OK.
		/// </summary>
		public static readonly int D3DERR_BADMAJORVERSION;

		public static readonly int D3DERR_BADMINORVERSION;

		public static readonly int D3DRMERR_BADFILE;

		public static readonly int D3DRMERR_BADDEVICE;

		public static readonly int D3DRMERR_BADVALUE;

		public static readonly int D3DRMERR_UNABLETOEXECUTE;

		/// <summary>
		/// The execute, texture, matrix, scene, light and material groups list related failures
		/// side by side; their values are not visible in these declarations, so compare results
		/// against the fields rather than against numbers.
		/// </summary>
		public static readonly int D3DERR_EXECUTE_CREATE_FAILED;

		public static readonly int D3DERR_EXECUTE_DESTROY_FAILED;

		public static readonly int D3DERR_EXECUTE_LOCK_FAILED;

		public static readonly int D3DERR_EXECUTE_UNLOCK_FAILED;

		public static readonly int D3DERR_EXECUTE_LOCKED;

		public static readonly int D3DERR_EXECUTE_NOT_LOCKED;

		public static readonly int D3DERR_EXECUTE_FAILED;

		public static readonly int D3DERR_EXECUTE_CLIPPED_FAILED;

		public static readonly int D3DERR_TEXTURE_NO_SUPPORT;

		public static readonly int D3DERR_TEXTURE_CREATE_FAILED;

		public static readonly int D3DERR_TEXTURE_DESTROY_FAILED;

		public static readonly int D3DERR_TEXTURE_LOCK_FAILED;

		public static readonly int D3DERR_TEXTURE_UNLOCK_FAILED;

		public static readonly int D3DERR_TEXTURE_LOAD_FAILED;

		public static readonly int D3DERR_TEXTURE_SWAP_FAILED;

		public static readonly int D3DERR_TEXTURE_LOCKED;

		public static readonly int D3DERR_TEXTURE_NOT_LOCKED;

		public static readonly int D3DERR_TEXTURE_GETSURF_FAILED;

		public static readonly int D3DERR_MATRIX_CREATE_FAILED;

		public static readonly int D3DERR_MATRIX_DESTROY_FAILED;

		public static readonly int D3DERR_MATRIX_SETDATA_FAILED;

		public static readonly int D3DERR_MATRIX_GETDATA_FAILED;

		public static readonly int D3DERR_SETVIEWPORTDATA_FAILED;

		public static readonly int D3DERR_SCENE_IN_SCENE;

		public static readonly int D3DERR_SCENE_NOT_IN_SCENE;

		public static readonly int D3DERR_SCENE_BEGIN_FAILED;

		public static readonly int D3DERR_SCENE_END_FAILED;

		public static readonly int D3DERR_LIGHT_SET_FAILED;

		public static readonly int D3DERR_MATERIAL_CREATE_FAILED;

		public static readonly int D3DERR_MATERIAL_DESTROY_FAILED;

		public static readonly int D3DERR_MATERIAL_SETDATA_FAILED;

		public static readonly int D3DERR_MATERIAL_GETDATA_FAILED;

		/// <summary>
		/// The only zero among the literal result codes; every other literal code here is negative,
		/// so a test for a value of at least zero separates it from them.
		/// </summary>
		public const int DD_OK = 0;

		/// <summary>
		/// Like the other readonly codes, compare a result against this field with ==; because it
		/// is not a constant, a switch over results needs an if/else branch for it.
		/// </summary>
		public static readonly int D3DRMERR_BADOBJECT;

		public static readonly int D3DRMERR_BADTYPE;

		public static readonly int D3DRMERR_BADALLOC;

		public static readonly int D3DRMERR_FACEUSED;

		public static readonly int D3DRMERR_NOTFOUND;

		public static readonly int D3DRMERR_NOTDONEYET;

		public static readonly int D3DRMERR_FILENOTFOUND;

		public static readonly int D3DRMERR_BADMAJORVERSION;

		public static readonly int D3DRMERR_BADMINORVERSION;

		public static readonly int D3DRMERR_LIBRARYNOTFOUND;

		public static readonly int D3DRMERR_INVALIDLIBRARY;

		public static readonly int D3DRMERR_PENDING;

		public static readonly int D3DRMERR_NOTENOUGHDATA;

		public static readonly int D3DRMERR_REQUESTTOOLARGE;

		public static readonly int D3DRMERR_REQUESTTOOSMALL;

		public static readonly int D3DRMERR_CONNECTIONLOST;

		public static readonly int D3DRMERR_LOADABORTED;

		public static readonly int D3DRMERR_NOINTERNET;

		public static readonly int D3DRMERR_BADCACHEFILE;

		public static readonly int D3DRMERR_BOXNOTSET;

		public static readonly int D3DRMERR_BADPMDATA;

		public static readonly int D3DRMERR_CLIENTNOTREGISTERED;

		public static readonly int D3DRMERR_NOTCREATEDFROMDDS;

		public static readonly int D3DRMERR_NOSUCHKEY;

		public static readonly int D3DRMERR_INCOMPATABLEKEY;

		public static readonly int D3DRMERR_ELEMENTINUSE;

		public static readonly int D3DRMERR_TEXTUREFORMATNOTFOUND;

		public static readonly int D3DRMERR_NOTAGGREGATED;

		/// <summary>
		/// Placed after the readonly block, this last literal is negative like the other literal
		/// error codes.
		/// </summary>
		public const int DDERR_NOTINITIALIZED = -2147221008;
	}
}
