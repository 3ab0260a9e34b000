/*
 * Checks that the quiz table gives the same quizzes by every route: workbook import, binary and
 * JSON round trips and the shipped text asset, plus random selection and how sheet rows are read.
 * DaDataInfoManager.QuizDatas is static, so each check reads whatever the last load or import left
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ClosedXML.Excel;
using FlexFramework.Excel;
using UnityEngine;
using Xunit;
using Zensator;
using Zensator.DreamMonsterArrest;

public class QuizDataTests
{
	/// <summary>
	/// Folder holding the shipped workbook and text asset under Application.dataPath.
	/// </summary>
	static readonly string _dataInfo = Path.Combine(Application.dataPath, "Resources", "99. DataInfo");

	static DaDataInfoManager imported(WorkBook workbook)
	{
		// nonPublic: true allows a non-public parameterless constructor.
		var manager = (DaDataInfoManager)Activator.CreateInstance(typeof(DaDataInfoManager), true);
		manager.ImportExcelDatas(workbook);
		return manager;
	}

	static List<string> quizzes(int grade)
	{
		// One '|'-joined line per quiz, in stored order, so lists compare field by field.
		return DaDataInfoManager.QuizDatas[grade].Select(q => $"{q.QuestionCode}|{q.Grade}|{q.Difficulty}|{q.Type}|{q.Title}|{q.Question}|{q.Answer}").ToList();
	}

	static void loadShippedAsset()
	{
		DaDataInfoManager.LoadAll(new TextAsset(File.ReadAllBytes(Path.Combine(_dataInfo, "DaQuizTable.txt"))));
	}

	[Fact]
	public void Shipped_workbook_imported_and_written_holds_the_quizzes_of_the_shipped_asset()
	{
		string file = Path.GetTempFileName();
		DaDataInfoManager manager = imported(JDataInfoManager.LoadExcel(Path.Combine(_dataInfo, "DaQuizTable.xlsx")));
		manager.WriteAllBinaryDataInfos(file);
		manager.Clear();
		manager.ReadAllBinaryDataInfos(file);
		// Range(3, 4) yields grades 3 to 6, so written[grade - 3] is that grade's list, e.g. grade
		// 5 at index 2.
		var written = Enumerable.Range(3, 4).Select(quizzes).ToList();

		loadShippedAsset();
		for (int grade = 3; grade <= 6; grade++)
		{
			Assert.True(quizzes(grade).Count >= 4);
			Assert.Equal(quizzes(grade), written[grade - 3]);
		}
	}

	[Fact]
	public async Task Json_file_reads_back_the_same_quizzes()
	{
		string file = Path.GetTempFileName();
		DaDataInfoManager manager = imported(await JDataInfoManager.LoadExcelAsync(Path.Combine(_dataInfo, "DaQuizTable.xlsx")));
		var before = quizzes(5);
		manager.WriteAllJsonFile(file);

		manager.Clear();
		Assert.Empty(DaDataInfoManager.QuizDatas);
		manager.ReadAllJsonText(File.ReadAllText(file));

		Assert.Equal(before, quizzes(5));
	}

	[Fact]
	public void Random_quizzes_are_of_the_grade_with_the_opposite_wrong_answer()
	{
		loadShippedAsset();
		DaNetDataCenter.Quizzes.Clear();
		DaNetDataCenter.InitVirtualDatas();

		var found = DaNetDataCenter.FindRandomQuizzes(4, 3, 3);

		Assert.Equal(3, found.Count);
		Assert.All(found, q => Assert.Equal(4, q.Grade));
		// WrongAnswer must be "1" for an answer of "0" and "0" for anything else.
		Assert.All(found, q => Assert.Equal(q.Answer == "0" ? "1" : "0", q.WrongAnswer));
		// Asking grade 4 for one quiz more than it holds must throw ArgumentException or a
		// subtype.
		Assert.ThrowsAny<ArgumentException>(() => DaNetDataCenter.FindRandomQuizzes(4, 1, DaDataInfoManager.QuizDatas[4].Count + 1));
	}

	[Fact]
	public void Sheet_rows_skip_the_header_log_a_bad_cell_end_at_an_invalid_row_and_drop_other_grades()
	{
		string file = Path.ChangeExtension(Path.GetTempFileName(), ".xlsx");
		using (var workbook = new XLWorkbook())
		{
			for (int grade = 3; grade <= 6; grade++)
			{
				var sheet = workbook.Worksheets.Add($"Grade{grade}");
				sheet.Cell(1, 1).Value = "QuestionCode";
				sheet.Cell(1, 2).Value = "Grade";
				sheet.Cell(1, 12).Value = "Answer";
			}
			var rows = workbook.Worksheet("Grade3");
			// Row 1 is the header; A and B are grade 3, B with "bad" as Answer, C is grade 7, and
			// row 5 stays empty.
			rows.Cell(2, 1).Value = "A";
			rows.Cell(2, 2).Value = 3;
			rows.Cell(3, 1).Value = "B";
			rows.Cell(3, 2).Value = 3;
			rows.Cell(3, 12).Value = "bad";
			rows.Cell(4, 1).Value = "C";
			rows.Cell(4, 2).Value = 7;
			rows.Cell(6, 1).Value = "after the empty row";
			rows.Cell(6, 2).Value = 3;
			workbook.SaveAs(file);
		}
		var output = Play.CaptureConsole();

		WorkBook read = JDataInfoManager.LoadExcel(file);
		var sheetRows = JDataInfoManager.LoadExcelSheet<DaDataInfo_Quiz>(read, "Grade3").ToList();
		imported(read);

		// The header is skipped and the empty row 5 ends reading, so row 6 never appears; B still
		// comes back beside the logged exception, and the import keeps grade-3 rows only, dropping
		// C and leaving one grade.
		Assert.Equal(new[] { "A", "B", "C" }, sheetRows.Select(q => q.QuestionCode));
		Assert.Contains("[Exception]Load [Grade3]", output.ToString());
		Assert.Equal(new[] { "A", "B" }, DaDataInfoManager.QuizDatas[3].Select(q => q.QuestionCode));
		Assert.Single(DaDataInfoManager.QuizDatas);
	}
}
