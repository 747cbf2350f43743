using System;

namespace wizard
{
	/// <summary>
	/// Expands environment variables and the product's folder macros such as %WindowsFolder%.
	/// A result that still holds '%' names a macro that could not be resolved.
	/// </summary>
	public static class StringExpander
	{
		public static string Expand(string text)
		{
			cliLib.StringExpander expander = new cliLib.StringExpanderClass();
			return expander.Expand(text);
		}
	}
}
