// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	/// <summary>java.net.URLEncoder: application/x-www-form-urlencoded (space as '+').</summary>
	public class URLEncoder
	{
		public static string encode(string s) => encode(s, "UTF-8");

		public static string encode(string s, string enc)
		{
			byte[] bytes = java.io.Encodings.get(enc).GetBytes(s);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (byte b in bytes)
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '-' || c == '*' || c == '_')
				{
					sb.Append(c);
				}
				else if (c == ' ')
				{
					sb.Append('+');
				}
				else
				{
					sb.Append('%').Append(((int)b).ToString("X2"));
				}
			}
			return sb.ToString();
		}
	}
}
