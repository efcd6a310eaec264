/*
 * Eight integer codes, 0 to 7, one for each primitive type name: boolean, char, byte, short, int,
 * long, float and double.
 */
namespace com.renvonix.repository.store
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface ITypeInfoConstants
	{
		
		const int TYPE_INFO_BOOLEAN = 0;
		
		const int TYPE_INFO_CHAR = 1;
		
		const int TYPE_INFO_BYTE = 2;
		
		const int TYPE_INFO_SHORT = 3;
		
		const int TYPE_INFO_INT = 4;
		
		const int TYPE_INFO_LONG = 5;
		
		const int TYPE_INFO_FLOAT = 6;
		
		const int TYPE_INFO_DOUBLE = 7;
	}
}
