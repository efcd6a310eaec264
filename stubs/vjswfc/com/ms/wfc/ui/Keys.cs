// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Key codes and modifiers (System.Windows.Forms.Keys' values).</summary>
	public class Keys : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int BACK = 8;

		public const int TAB = 9;

		public const int RETURN = 13;

		public const int ENTER = 13;

		public const int CONTROLKEY = 17;

		public const int MENU = 18;

		public const int ESCAPE = 27;

		public const int SPACE = 32;

		public const int PAGEUP = 33;

		public const int PAGEDOWN = 34;

		public const int NEXT = 34;

		public const int END = 35;

		public const int HOME = 36;

		public const int LEFT = 37;

		public const int UP = 38;

		public const int RIGHT = 39;

		public const int DOWN = 40;

		public const int INSERT = 45;

		public const int DELETE = 46;

		public const int D0 = 48;

		public const int D1 = 49;

		public const int D2 = 50;

		public const int D4 = 52;

		public const int D6 = 54;

		public const int D7 = 55;

		public const int A = 65;

		public const int B = 66;

		public const int C = 67;

		public const int D = 68;

		public const int E = 69;

		public const int F = 70;

		public const int G = 71;

		public const int H = 72;

		public const int I = 73;

		public const int J = 74;

		public const int K = 75;

		public const int L = 76;

		public const int M = 77;

		public const int N = 78;

		public const int O = 79;

		public const int P = 80;

		public const int Q = 81;

		public const int R = 82;

		public const int S = 83;

		public const int T = 84;

		public const int U = 85;

		public const int V = 86;

		public const int W = 87;

		public const int X = 88;

		public const int Y = 89;

		public const int Z = 90;

		public const int APPS = 93;

		public const int F1 = 112;

		public const int F2 = 113;

		public const int F3 = 114;

		public const int F9 = 120;

		public const int F10 = 121;

		public const int SHIFT = 0x10000;

		public const int CONTROL = 0x20000;

		public const int ALT = 0x40000;
	}
}
