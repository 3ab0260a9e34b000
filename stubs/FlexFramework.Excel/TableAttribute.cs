// Stand-in for FlexFramework.Excel's TableAttribute (that library is not available here): the sheet
// rows that a table skips.
using System;

namespace FlexFramework.Excel
{
	[AttributeUsage(AttributeTargets.Class)]
	public class TableAttribute : Attribute
	{
		public TableAttribute(params int[] ignore)
		{
			Ignore = ignore;
		}

		public int[] Ignore { get; }
	}
}
