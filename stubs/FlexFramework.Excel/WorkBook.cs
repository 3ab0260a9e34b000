// Stand-in for FlexFramework.Excel's WorkBook (that library is not available here): it reads an
// .xlsx through ExcelDataReader.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ExcelDataReader;

namespace FlexFramework.Excel
{
	public class WorkBook
	{
		readonly List<WorkSheet> _sheets = new List<WorkSheet>();

		public WorkBook(byte[] data)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			using (var reader = ExcelReaderFactory.CreateReader(new MemoryStream(data)))
			{
				do
				{
					var sheet = new WorkSheet(reader.Name);
					while (reader.Read())
						sheet.Add(new Row(Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i))));
					_sheets.Add(sheet);
				}
				while (reader.NextResult());
			}
		}

		/// <summary> Throws when the workbook has no sheet of that name. </summary>
		public WorkSheet this[string name] => _sheets.First(s => s.Name == name);
	}
}
