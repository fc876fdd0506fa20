/*
 * Wraps a list of rows of any type with echo and count fields; the constructor sets aaData to an
 * empty list, so a new instance never has null rows.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities {
    /// <summary>
    /// 数据集
    /// </summary>
    public class TableDataMaster<T>
    {
        public string sEcho { get; set; }
        public int iTotalRecords { get; set; }
        public int iTotalDisplayRecords { get; set; }
        public List<T> aaData { get; set; }

        public TableDataMaster()
        {
            aaData = new List<T>();
        }
    }
}
