/*
 * Base for a table store held in the static _instance. It reads and writes binary and JSON files
 * and turns sheet rows into JDataInfo objects through reflection. Each reader builds a fresh
 * object and adopts it when no instance exists; otherwise it passes it to the existing instance's
 * CloneDataInfos. Each reader then calls OnLoad on the fresh object. Subclasses supply their
 * tables by overriding Clear, ImportExcelDatas, OnLoad and CloneDataInfos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FlexFramework.Excel;
using UnityEngine.Networking;

namespace Zensator
{
	[Serializable]
	public class JDataInfoManager
	{
		protected static JDataInfoManager _instance;

		public static JDataInfoManager Instance
		{
			get { return _instance; }
		}

		public JDataInfoManager()
		{
			// Every construction replaces the shared instance, including construction through a
			// subclass.
			_instance = this;
		}

		public virtual void Clear()
		{
			// GetFields() returns public fields only, so a subclass must clear its private tables
			// itself. A null dictionary or list field throws here.
			foreach (FieldInfo fi in GetType().GetFields())
			{
				if (typeof (IDictionary).IsAssignableFrom(fi.FieldType))
				{
					((IDictionary) fi.GetValue(this)).Clear();
				}

				if (typeof (IList).IsAssignableFrom(fi.FieldType))
				{
					((IList) fi.GetValue(this)).Clear();
				}
			}
		}

		public void WriteAllBinaryDataInfos(string filename)
		{
			JUtil.SerializeBinary(filename, this);
			JLogger.Write("[DataInfoManager] WriteAllBinaryDataInfos:" + filename);
		}

		public void ReadAllBinaryDataInfos(string filename)
		{
			JDataInfoManager newInstance = JUtil.DeserializeBinary<JDataInfoManager>(filename);
			if (_instance == null)
			{
				_instance = newInstance;
			}
			else
			{
				_instance.CloneDataInfos(newInstance);
			}

			// OnLoad runs on the fresh object, not on _instance. When the two differ, its work
			// reaches _instance only through references that CloneDataInfos shared.
			newInstance.OnLoad();
			JLogger.Write("[DataInfoManager] ReadAllBinaryDataInfos:" + filename);
		}

		public void ReadAllBinaryDataInfos(byte[] data)
		{
			JDataInfoManager newInstance = JUtil.DeserializeBinary<JDataInfoManager>(data);
			if (_instance == null)
			{
				_instance = newInstance;
			}
			else
			{
				_instance.CloneDataInfos(newInstance);
			}

			newInstance.OnLoad();
			JLogger.Write("[DataInfoManager] ReadAllBinaryDataInfos:");
		}

		public void WriteAllJsonFile(string filename)
		{
			JUtil.WriteAllText(filename, JUtil.ToJson(this));
			JLogger.Write("[DataInfoManager] WriteAllJsonDataInfos:" + filename);
		}

		public void ReadAllJsonText(string json)
		{
			JDataInfoManager newInstance = JUtil.FromJson<JDataInfoManager>(json);
			if (_instance == null)
			{
				_instance = newInstance;
			}
			else
			{
				_instance.CloneDataInfos(newInstance);
			}

			newInstance.OnLoad();
			JLogger.Write("[DataInfoManager] ReadAllJsonDataInfos:");
		}

		public bool LoadExcelDataInfos(string excelFilename, bool forceImportExcel)
		{
			return false;
		}

		/// <summary>
		/// Awaits the request and returns a workbook built from the downloaded bytes; a failed
		/// request throws with its error.
		/// </summary>
		public static async Task<WorkBook> LoadExcelAsync(string fullExcelPath)
		{
			using (var www = UnityWebRequest.Get(fullExcelPath))
			{
				await www.SendWebRequest();
				if (www.result != UnityWebRequest.Result.Success) throw new Exception(fullExcelPath + ": " + www.error);
				return new WorkBook(www.downloadHandler.data);
			}
		}

		public static WorkBook LoadExcel(string fullExcelPath)
		{
			using (var www = UnityWebRequest.Get(fullExcelPath))
			{
				JUtil.WaitSync(www.SendWebRequest());
				if (www.result != UnityWebRequest.Result.Success) throw new Exception(fullExcelPath + ": " + www.error);
				return new WorkBook(www.downloadHandler.data);
			}
		}

		public static IEnumerable<T> LoadExcelSheet<T>(WorkBook workBook, string sheetName) where T : JDataInfo, new()
		{
			// This is an iterator, so nothing is read until the result is enumerated, and the row
			// count is logged only if enumeration runs to the end.
			WorkSheet ws = workBook[sheetName];
			int rowIndex = 0, rowCount = 0;
			foreach (var xlRow in ws.Rows)
			{
				T di = new T();
				var attr = di.GetType().GetCustomAttributes(true).OfType<TableAttribute>().FirstOrDefault();
				if (attr != null)
				{
					// rowIndex advances only when the type has a Table attribute. Rows whose index
					// is in its Ignore list are skipped and not counted.
					if (attr.Ignore.Contains(rowIndex++))
						continue;
				}

				di.FindAllFields().ForEach(f =>
				{
					var fieldType = f.FieldType;
					var column = f.GetCustomAttributes(true).OfType<ColumnAttribute>().FirstOrDefault();
					if (column == null)
						return;

					try
					{
						// A failed conversion is logged and the field keeps its default. A null
						// result also leaves the field unchanged.
						var result = di.AutoConvert(fieldType, xlRow[column.Column].Text);
						if (result != null)
							f.SetValue(di, result);
					}
					catch (Exception ex)
					{
						JLogger.Write("[Exception]Load [{0}]-{1}", sheetName, ex.Message);
					}
				});

				// The first row that fails IsValid ends the sheet, so rows after it are never
				// returned.
				if (!di.IsValid)
					break;

				rowCount++;
				yield return di;
			}

			JLogger.Write("[Excel]Load [{0}]-{1}Rows", sheetName, rowCount);
		}

		public virtual void ImportExcelDatas(WorkBook workBook)
		{
		}

		/// <summary>
		/// DataInfo 로딩후 법기타 처리. DeserializeOnLoad()에서 해도 됨
		/// </summary>
		public virtual void OnLoad()
		{
		}

		public virtual void CloneDataInfos(JDataInfoManager src)
		{
		}
	}
}
