/*
 * Converts between lists of objects and DataTables by reflection over public properties, pairing
 * columns with properties by name. FillDataTable asks CreateData for a schema built from the type
 * T and then adds one row per item. DT2EntityList goes the other way: it creates a T for every row
 * and copies each cell that has a matching writable property. Both return null rather than an
 * empty result when given nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Data;

namespace Common
{
    public class DataConvert
    {
        public static DataTable FillDataTable<T>(List<T> modelList)
        {
            if (modelList == null || modelList.Count == 0)
            {
                return null;
            }
            // Only the type T matters to CreateData, so the first item's values are never read;
            // the item only fixes the generic argument.
            DataTable dt = CreateData(modelList[0]);

            foreach (T model in modelList)
            {
                DataRow dataRow = dt.NewRow();
                foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
                {
                    // Nullable properties become columns of their underlying type; a null value
                    // goes into the row as DBNull.
                    dataRow[propertyInfo.Name] = propertyInfo.GetValue(model, null) ?? DBNull.Value;
                }
                dt.Rows.Add(dataRow);
            }
            return dt;
        }

        /// <summary>
        /// DataTble转List
        /// </summary>
        public static List<T> DT2EntityList<T>(DataTable dtSoure)
        {
            if (dtSoure == null || dtSoure.Rows.Count == 0)
            {
                return null;
            }
            List<T> list = new List<T>();
            T model = default(T);

            foreach (DataRow dr in dtSoure.Rows)
            {
                // T needs a public parameterless constructor. A column with no same-named property
                // is ignored, and a DBNull cell leaves the property at its default. SetValue does
                // no conversion, so the column type must be assignable to the property type or an
                // ArgumentException is thrown.
                model = Activator.CreateInstance<T>();

                PropertyInfo[] propertys = model.GetType().GetProperties();

                foreach (PropertyInfo item in propertys)
                {
                    if (dtSoure.Columns.Contains(item.Name))
                    {
                        if (!item.CanWrite)
                            continue;

                        if (dr[item.Name] != DBNull.Value)
                        {
                            item.SetValue(model, dr[item.Name], null);
                        }
                    }
                }
                list.Add(model);

            }
            return list;
        }

        public static DataTable CreateData<T>(T model)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                // A property named CTimestamp always becomes a DateTime column, whatever its
                // declared type. Other Nullable<X> properties become X columns, because a
                // DataColumn cannot take a Nullable type.
                if (propertyInfo.Name != "CTimestamp")
                {
                    if (propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        dataTable.Columns.Add(new DataColumn(propertyInfo.Name, propertyInfo.PropertyType.GetGenericArguments()[0]));
                    }
                    else
                    {
                        dataTable.Columns.Add(new DataColumn(propertyInfo.Name, propertyInfo.PropertyType));
                    }
                }
                else
                {
                    dataTable.Columns.Add(new DataColumn(propertyInfo.Name, typeof(DateTime)));
                }
            }


            return dataTable;
        }


    }
}
