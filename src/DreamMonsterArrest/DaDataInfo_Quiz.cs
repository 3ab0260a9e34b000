/*
 * One quiz row read from a sheet. Each Column attribute gives the cell index read for its field,
 * so indexes 2 and 7 to 10 are not mapped.
 */
using System;
using Newtonsoft.Json;
using FlexFramework.Excel;

namespace Zensator.DreamMonsterArrest
{
	[Serializable]
	[Table(0)]
	public class DaDataInfo_Quiz : JDataInfo
	{
		[Column(0)]
		public string QuestionCode = string.Empty;

		[Column(1)]
		public int Grade;

		[Column(3)] 
		public int Difficulty;

		[Column(4)] 
        public int Type;
		
		[Column(5)]
		public string Title = string.Empty;

		[Column(6)]
		public string Question = string.Empty;

		[Column(11)]
		public int Answer;
	}
}
