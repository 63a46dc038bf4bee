using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MIDANIX.Utils
{
    /// <summary>
    /// formato de entrada de datos para datatables
    /// </summary>
    public class RequestDT
    {
        /// <summary>
        /// cadena informada en el buscar del datatable
        /// </summary>
        public class SearchDT { public string value { get; set; } public bool regex { get; set; } }
        /// <summary>
        /// modelo del OrderDT
        /// </summary>
        public class OrderDT { public int column { get; set; } public string dir { get; set; } }
        /// <summary>
        /// modelo de las columnas
        /// </summary>
        public class ColumnsDT
        {
            public string data { get; set; } public string name { get; set; } public bool searchable { get; set; } public bool orderable { get; set; } public SearchDT search { get; set; }
        }
        /// <summary>
        /// posicion de inicio
        /// </summary>
        public int start { get; set; }
        /// <summary>
        /// cantidad de filas
        /// </summary>
        public int length { get; set; }
        /// <summary>
        /// filtro de busqueda
        /// </summary>
        public SearchDT search { get; set; }
        /// <summary>
        /// orden de datos
        /// </summary>
        public OrderDT[] order { get; set; }
        /// <summary>
        /// columnas de la grilla
        /// </summary>
        public ColumnsDT[] columns { get; set; }
        /// <summary>
        /// Variables adiciones para la consulta
        /// </summary>
        public IDictionary<string, string> adicional  { get; set; }
        /// <summary>
        /// Formula SQL LIMIT
        /// </summary>
        public string SqlLimit {
            get {
                // Length comes before start because MySQL reads LIMIT as the row count and OFFSET
                // as the rows skipped. For example, start 20 and length 10 give "LIMIT 10 OFFSET
                // 20".
                return string.Format("LIMIT {0} OFFSET {1}", this.length, this.start);
            }
        }
        /// <summary>
        /// Formula SQL ORDER
        /// </summary>
        public string SqlOrder
        {
            get
            {
                // A null order yields no clause at all, while an empty array falls through to
                // "ORDER BY 1".
                if (this.order == null) return string.Empty;
                var rowOrders = new List<string>();
                foreach (var o in this.order)
                {
                    // o.column indexes columns directly, so an index outside the array throws.
                    var col = this.columns[o.column];
                    var data = col.data;
                    // Anything other than "desc", in any case, becomes "asc", so only these two
                    // keywords reach the SQL.
                    var dir = string.Equals(o.dir, "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                    // Names with characters other than letters, digits, underscore and dot are
                    // skipped silently.
                    if (!string.IsNullOrEmpty(data) && Regex.IsMatch(data, @"^[A-Za-z0-9_.]+$"))
                        rowOrders.Add(data + " " + dir);
                }
                // When no column is accepted, ordering by the first selected column keeps the
                // clause valid.
                var srowOrders = rowOrders.Count > 0 ? string.Join(",", rowOrders) : "1";

                return "ORDER BY " + srowOrders;
            }
        }
        public RequestDT()
        {
            this.start = 1;
            this.length = 10;
            this.adicional = new Dictionary<string, string>();
        }
    }
}
