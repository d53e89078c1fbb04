using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace BrinotiaBELTENOR.Entity
{
    /// <summary>
    /// 接口返回结果
    /// </summary>
    public class BaseReturn
    {
        /// <summary>
        /// 1 成功, 0 失败
        /// </summary>
        public int Success { get; set; }

        public string Errcode { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// 带数据行的返回结果: 每个DataRow生成一个T, T的属性名即SQL给出的列别名
    /// </summary>
    public abstract class DataReturn<T> : BaseReturn where T : new()
    {
        public T[] Rows { get; set; }

        public bool Build(DataTable dt)
        {
            try
            {
                List<T> rows = new List<T>();
                foreach (DataRow dr in dt.Rows)
                {
                    T row = new T();
                    foreach (DataColumn column in dt.Columns)
                    {
                        PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (property != null && dr[column] != DBNull.Value)
                        {
                            property.SetValue(row, Convert.ToString(dr[column]), null);
                        }
                    }
                    rows.Add(row);
                }
                Rows = rows.ToArray();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
