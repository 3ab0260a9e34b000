// Stand-in for FlexFramework.Excel's Cell (that library is not available here): numbers read as
// invariant text, so 3 reads "3".
using System;
using System.Globalization;

namespace FlexFramework.Excel
{
	public class Cell
	{
		internal Cell(object value)
		{
			Text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
		}

		public string Text { get; }
	}
}
