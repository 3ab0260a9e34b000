// Stand-in for FlexFramework.Excel's WorkSheet (that library is not available here).
using System.Collections.Generic;

namespace FlexFramework.Excel
{
	public class WorkSheet
	{
		readonly List<Row> _rows = new List<Row>();

		internal WorkSheet(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public IEnumerable<Row> Rows => _rows;

		internal void Add(Row row)
		{
			_rows.Add(row);
		}
	}
}
