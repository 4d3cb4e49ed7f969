using System;
using System.Collections.Generic;

namespace FIBUExport.Configuration.DataType
{
	/// <summary>
	/// Finds the data type strategies of this assembly by the Guid of their DataTypeInfo.
	/// </summary>
	public class DataTypeHelper
	{
		private static DataTypeHelper instance;
		private readonly List<DataTypeStrategy> dataTypes = new List<DataTypeStrategy>();

		private DataTypeHelper()
		{
			foreach (Type type in typeof(DataTypeStrategy).Assembly.GetTypes())
			{
				if (type.IsClass && !type.IsAbstract && type.IsSubclassOf(typeof(DataTypeStrategy)))
				{
					dataTypes.Add((DataTypeStrategy)Activator.CreateInstance(type));
				}
			}
		}

		public static DataTypeHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new DataTypeHelper();
				}
				return instance;
			}
		}

		/// <summary>
		/// Returns null for an unknown Guid.
		/// </summary>
		public DataTypeStrategy GetDataTypeInstance(Guid guid)
		{
			foreach (DataTypeStrategy dataType in dataTypes)
			{
				if (dataType.Guid == guid)
				{
					return dataType;
				}
			}
			return null;
		}
	}
}
