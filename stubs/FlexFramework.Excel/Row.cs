// Stand-in for FlexFramework.Excel's Row (that library is not available here): a missing cell
// throws.
using System.Collections.Generic;
using System.Linq;

namespace FlexFramework.Excel
{
	public class Row
	{
		readonly List<Cell> _cells;

		internal Row(IEnumerable<object> values)
		{
			_cells = values.Select(v => new Cell(v)).ToList();
		}

		public Cell this[int column] => _cells[column];
	}
}
