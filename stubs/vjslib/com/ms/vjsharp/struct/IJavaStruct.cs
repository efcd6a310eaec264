// Stand-in for the J# runtime (vjslib), written for this project: a Java class laid out as a native struct.
namespace com.ms.vjsharp.@struct
{
	public interface IJavaStruct
	{
		void copyToJavaStruct(object _new_data);

		System.IntPtr getAddr();

		object getUrtStruct();
	}
}
