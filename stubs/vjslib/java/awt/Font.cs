// Stand-in for the J# runtime (java.awt), written for this project.
namespace java.awt
{
	/// <summary>java.awt.Font: a face name, a style (PLAIN, BOLD, ITALIC bits) and a point size.</summary>
	[System.Serializable]
	public class Font : java.io.Serializable
	{
		public const int PLAIN = 0, BOLD = 1, ITALIC = 2;

		protected string name;

		protected int style;

		protected int size;

		public Font(string name, int style, int size)
		{
			this.name = name ?? "Default";
			this.style = (style & ~3) == 0 ? style : PLAIN;
			this.size = size;
		}

		public string getName() => name;

		public string getFamily() => name;

		public int getStyle() => style;

		public int getSize() => size;

		public bool isBold() => (style & BOLD) != 0;

		public bool isItalic() => (style & ITALIC) != 0;

		public override bool Equals(object obj) => obj is Font && ((Font)obj).name == name && ((Font)obj).style == style && ((Font)obj).size == size;

		public override int GetHashCode() => name.GetHashCode() ^ style ^ size;

		public override string ToString() => "java.awt.Font[family=" + name + ",name=" + name + ",style=" + (style == PLAIN ? "plain" : style == BOLD ? "bold" : style == ITALIC ? "italic" : "bolditalic") + ",size=" + size + "]";
	}
}
