// Stand-in for FlexFramework.Excel's ColumnAttribute (that library is not available here): the sheet
// column a field reads.
using System;

namespace FlexFramework.Excel
{
	[AttributeUsage(AttributeTargets.Field)]
	public class ColumnAttribute : Attribute
	{
		public ColumnAttribute(int column)
		{
			Column = column;
		}

		public int Column { get; }
	}
}
