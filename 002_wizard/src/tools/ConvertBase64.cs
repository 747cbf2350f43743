using System;
using System.Text;

namespace tools
{
	/// <summary>
	/// Base64 of UTF-8 text. Null stays null, so an unset message is left out of the XML.
	/// </summary>
	public static class ConvertBase64
	{
		public static string ToBase64(string text)
		{
			if (text == null)
				return null;
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		public static string FromBase64(string base64)
		{
			if (base64 == null)
				return null;
			return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
		}
	}
}
