// Stand-in for the J# runtime (vjslib), written for this project: java.lang.reflect.Modifier's bits.
namespace java.lang.reflect
{
	public class Modifier
	{
		public const int PUBLIC = 0x1;

		public const int PRIVATE = 0x2;

		public const int PROTECTED = 0x4;

		public const int STATIC = 0x8;

		public const int FINAL = 0x10;
	}
}
