using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FlexFramework.Excel;

namespace Zensator
{
	/// <summary>
	/// Base of a data row read from a sheet; each field with a Column attribute takes one cell.
	/// </summary>
	[Serializable]
	public class JDataInfo
	{
		public List<FieldInfo> FindAllFields()
		{
			return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).ToList();
		}

		/// <summary>
		/// Converts cell text to the field's type; empty text gives null, and text that does not fit
		/// the type throws.
		/// </summary>
		public object AutoConvert(Type type, string text)
		{
			if (string.IsNullOrEmpty(text))
				return null;
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text, true);
			return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A row is valid when the field of column 0 got a value from its cell.
		/// </summary>
		public bool IsValid
		{
			get
			{
				FieldInfo key = FindAllFields().FirstOrDefault(f => f.GetCustomAttributes(true).OfType<ColumnAttribute>().Any(c => c.Column == 0));
				if (key == null)
					return true;

				object value = key.GetValue(this);
				object initial = key.GetValue(Activator.CreateInstance(GetType()));
				return value != null && !value.Equals(initial);
			}
		}

		public virtual void OnDeserialized()
		{
		}
	}
}
