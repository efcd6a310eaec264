/*
 * Grants the Everyone group full access to an existing file or directory by building a one-entry
 * DACL with advapi32 calls and writing it onto the path. main takes the path from its first
 * argument and prints any failure instead of letting it escape. setFullAccessForEveryoneToFile
 * must make its calls in order: initialize the descriptor, turn a raw buffer into an ACL, build
 * the Everyone SID, add an allow entry, mark it inheritable for directories, attach the ACL to the
 * descriptor, then apply only the DACL to the file.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace com.renvonix.executive.setup
{
    public class SecurityHelper {
	// Security defines
	private const int OWNER_SECURITY_INFORMATION = (0x00000001);
	private const int GROUP_SECURITY_INFORMATION = (0x00000002);
	/// <summary>
	/// This is the only flag passed to SetFileSecurity, so the file's owner, group and SACL are
	/// left as they are.
	/// </summary>
	private const int DACL_SECURITY_INFORMATION	= (0x00000004);
	private const int SACL_SECURITY_INFORMATION	= (0x00000008);
	
	[DllImport("ADVAPI32", CharSet=CharSet.Auto)]
	public static extern bool AddAccessAllowedAce(int pAcl, int dwAceRevision, int AccessMask, int pSD);
	[DllImport("ADVAPI32", CharSet=CharSet.Auto)]
	public static extern bool AllocateAndInitializeSid(
	   [In, Out] sbyte[] sideIdentifierAuthority,
	   sbyte subAuthorityCount,
	   int subAuthority0,
	   int subAuthority1,
	   int subAuthority2,
	   int subAuthority3,
	   int subAuthority4,
	   int subAuthority5,
	   int subAuthority6,
	   int subAuthority7,
	  [In, Out] int[]  pSidOut);
	[DllImport("advapi32.dll")]
	private static extern bool InitializeAcl(int pAcl, int nAclLength, int dwAclRevision);
	[DllImport("advapi32.dll")]
	private static extern bool InitializeSecurityDescriptor(SECURITY_DESCRIPTOR securityDescriptor, int dwRevision);
	[DllImport("advapi32.dll")]
	private static extern bool SetFileSecurity(string fileName, System.Int32 securityInformation, SECURITY_DESCRIPTOR securityDescriptor);
	[DllImport("advapi32.dll")]
	private static extern bool SetSecurityDescriptorDacl(SECURITY_DESCRIPTOR securityDescriptor, bool bDaclPresent, int pDacl, bool bDaclDefaulted);
	[DllImport("advapi32.dll")]
	public static extern bool GetAce(int pAcl, int aceIndex, int[] pAceOut);

	// security structs
[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)]
private class SECURITY_DESCRIPTOR
{
	/* Methods */
	public SECURITY_DESCRIPTOR(){}
	
	/* Fields */
	[MarshalAs(UnmanagedType.I1)]
	public sbyte revision;
	[MarshalAs(UnmanagedType.I1)]
	public sbyte sbz1;
	[MarshalAs(UnmanagedType.I2)]
	public short control;
	[MarshalAs(UnmanagedType.I4)]
	public int pSidOwner;
	[MarshalAs(UnmanagedType.I4)]
	public int pSidGroup;
	[MarshalAs(UnmanagedType.I4)]
	public int pAclSacl;
	[MarshalAs(UnmanagedType.I4)]
	public int pAclDacl;
}
	/// <summary>
	/// Each ACL value is held twice: in the public fields and in an ACLHelper that carries the
	/// marshalling layout. getUrtStruct copies the public fields into the helper, and
	/// copyToJavaStruct copies the other way. While a copy runs, _status_field is 1, so a nested
	/// call returns early instead of copying again.
	/// </summary>
	private class ACL : com.ms.vjsharp.@struct.IJavaStruct {
		private ACL(ACLHelper _obj){
		this._helper_struct = _obj;
	}

	private ACL(){
		_status_field = 0;
		this._helper_struct = new ACLHelper();
		this.initStructHelper(_helper_struct);
	}

	/* Fields */
	public sbyte AclRevision;
	public sbyte Sbz1;
	public short AclSize;
	public short AceCount;
	public short Sbz2;
	
	private ACLHelper _helper_struct;
	private int _status_field;
	private IntPtr _addr_of_struct_fld;
	
	[NonSerialized]
	private GCHandle _gc_handle_fld;
	
[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)]
private class ACLHelper
{
	/* Fields */
	[MarshalAs(UnmanagedType.I1)]
	public sbyte AclRevision;
	[MarshalAs(UnmanagedType.I1)]
	public sbyte Sbz1;
	[MarshalAs(UnmanagedType.I2)]
	public short AclSize;
	[MarshalAs(UnmanagedType.I2)]
	public short AceCount;
	[MarshalAs(UnmanagedType.I2)]
	public short Sbz2;
}
	/// <summary>
	/// The helper is pinned only on the first call and its address is cached. Every call rewrites
	/// the current helper values into that pinned memory, so callers always get the same address.
	/// </summary>
	public IntPtr getAddr(){
		if(this._addr_of_struct_fld.Equals(IntPtr.Zero)){
			this._gc_handle_fld = GCHandle.Alloc(this._helper_struct, GCHandleType.Pinned);
			this._addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
		}
		Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
		return this._addr_of_struct_fld;
	}

	public void copyToJavaStruct(Object _new_data){
		if(_new_data is ACLHelper)
		{
			// A copy already in progress makes this call a no-op.
			if(this._status_field != 0)
				return;
			this._status_field = 1;
			ACLHelper _tmp = (ACLHelper)_new_data;
			this._helper_struct.AceCount = _tmp.AceCount;
			this._helper_struct.AclRevision = _tmp.AclRevision;
			this._helper_struct.AclSize = _tmp.AclSize;
			this._helper_struct.Sbz1 = _tmp.Sbz1;
			this._helper_struct.Sbz2 = _tmp.Sbz2;
			this.AceCount = this._helper_struct.AceCount;
			this.AclRevision = this._helper_struct.AclRevision;
			this.AclSize = this._helper_struct.AclSize;
			this.Sbz1 = this._helper_struct.Sbz1;
			this.Sbz2 = this._helper_struct.Sbz2;
			this._status_field = 0;
		}else{
			// Only an ACLHelper is accepted; any other object, including null, is rejected here.
			throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.executive.setup.SecurityHelper+ACL+ACLHelper");
		}
	}

	public void initStructHelper(Object _struct_helper){
		this._helper_struct = (ACLHelper)_struct_helper;
	}

	public Object getUrtStruct(){
		if(this._status_field != 0)
			return this._helper_struct;
		this._status_field = 1;
		this._helper_struct.AceCount = this.AceCount;
		this._helper_struct.AclRevision = this.AclRevision;
		this._helper_struct.AclSize = this.AclSize;
		this._helper_struct.Sbz1 = this.Sbz1;
		this._helper_struct.Sbz2 = this.Sbz2;
		Object RetVal = (Object)this._helper_struct;
		this._status_field = 0;
		return RetVal;
	}

	public static Object toJavaStruct(Object _obj){
		if(_obj == null)
			return null; 
		// An IntPtr is first read from native memory into a helper, and any other object is cast
		// to ACLHelper. Copying the new instance's own helper then fills its public fields.
		ACL RetVal = new ACL((ACLHelper)(_obj is IntPtr ? global::com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(ACL)), (IntPtr)_obj) : _obj));
		RetVal.copyToJavaStruct(RetVal._helper_struct);
		return RetVal;
	}
}

[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)]
private class ACE_HEADER
{
	/* Methods */
	public ACE_HEADER(){}
	
	/* Fields */
	[MarshalAs(UnmanagedType.I1)]
	public sbyte AceType;
	[MarshalAs(UnmanagedType.I1)]
	public sbyte AceFlags;
	[MarshalAs(UnmanagedType.I2)]
	public short AceSize;
}
	/// <summary>
	/// args[0] must hold the path. With no arguments the index exception is caught and printed like
	/// any other failure.
	/// </summary>
	public static void main(String[] args){
		try{
			setFullAccessForEveryoneToFile(new java.io.File(args[0]));
		}catch(global::System.Exception ex){
			global::java.lang.Throwable e;
			e = global::com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			java.lang.System.@out.println(e);
		}finally{
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
	}
	
	public static void setFullAccessForEveryoneToFile(java.io.File file){
		// A missing path or a Windows 9x system makes this method return without doing anything or
		// reporting an error.
		if(file.exists() && !is9x()){
			// When you only create the Security Descriptor, this makes a NULL DACL, which gives full access to everyone
			SECURITY_DESCRIPTOR sd = new SECURITY_DESCRIPTOR();
			// Revision 1 is the standard security descriptor revision.
			bool ret = InitializeSecurityDescriptor(sd, 1);
			
			// ACL to get structure size
			int pAcl = com.ms.dll.DllLib.allocHGlobal(1024);
			try{
				// The ACL size given matches the 1024 bytes allocated, which leaves room for the
				// single entry added below. Revision 2 is the standard ACL revision.
				bool returnCall = InitializeAcl(pAcl, 1024, 2);
				if(!returnCall)
					throw new java.lang.RuntimeException("InitializeAcl failed, error code = "+com.ms.win32.Kernel32.GetLastError());
				
				// Create a SID that corresponds to the Everyone group.
				int[] pEveryoneSID = new int[1];
				// A six-byte identifier authority whose last byte is 1 is the world authority.
				// With one sub-authority of 0, it forms the Everyone SID.
				sbyte[] SIDAuthWorld = {0,0,0,0,0, 0x01 };
				returnCall = AllocateAndInitializeSid(SIDAuthWorld, 1, 0, 0, 0, 0, 0, 0, 0, 0, pEveryoneSID);
				if(!returnCall)
					throw new java.lang.RuntimeException("AllocateAndInitializeSid failed, error code = "+com.ms.win32.Kernel32.GetLastError());
				
				// Get sid
				int pSidEveryone = pEveryoneSID[0];
				// ACL to use!
				returnCall = AddAccessAllowedAce(pAcl, 2, -1, pSidEveryone);
				// The access mask of -1 passed above sets all 32 bits, so the entry allows every
				// right to Everyone.
				if(!returnCall)
					throw new java.lang.RuntimeException("AddAccessAllowedAce failed, error code = "+com.ms.win32.Kernel32.GetLastError());
				
				// Object inheritence for subdirectories
				if (file.isDirectory())
				{
					// Entry 0 is the allow entry that was just added, because the ACL started out
					// empty.
					int[] gotAceList = new int[1];
					returnCall = GetAce(pAcl, 0, gotAceList);
					if(!returnCall)
						throw new java.lang.RuntimeException("GetAce failed, error code = "+com.ms.win32.Kernel32.GetLastError());
					// Get the ace pointer
					int realAcePtr = gotAceList[0];
					// This reads the entry header from native memory into a managed copy, so the
					// flag change must be written back.
					ACE_HEADER pAceList = (ACE_HEADER)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(ACE_HEADER)), realAcePtr, false);
					// Bits 1 and 2 are the object-inherit and container-inherit flags, so files
					// and subfolders created later under the directory receive the same entry.
					pAceList.AceFlags = (sbyte)(pAceList.AceFlags|1|2);
					// Without this write-back the flags would change only in the managed copy, and
					// the directory's children would not inherit the entry.
					com.ms.dll.DllLib.propagateStructFields(pAceList, false);
				}
				
				// Set all that on the security descriptor
				returnCall = SetSecurityDescriptorDacl(sd, true, pAcl, false);
				if(!returnCall)
					throw new java.lang.RuntimeException("SetSecurityDescriptorDacl failed, error code = "+com.ms.win32.Kernel32.GetLastError());
				
				// Only the DACL part of the descriptor is applied, and the absolute path is used.
				returnCall = SetFileSecurity(file.getAbsolutePath(), DACL_SECURITY_INFORMATION, sd);
				if(!returnCall)
					throw new java.lang.RuntimeException("SetFileSecurity failed, error code = "+com.ms.win32.Kernel32.GetLastError());
			}finally{
				// The ACL buffer is freed on every path, including after any of the failures
				// thrown above.
				com.ms.dll.DllLib.freeHGlobal(pAcl);
			}
		}
	}
	
	private static bool is9x(){
		// GetVersion sets its high bit on the Windows 9x family, which has no file ACLs.
		return (com.ms.win32.Kernel32.GetVersion() & 0x80000000) != 0;
	}
    }
}
