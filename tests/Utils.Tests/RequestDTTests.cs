/*
 * Checks how a DataTables request becomes SQL paging and sorting text, and which column names and
 * directions are let through.
 */
using Xunit;

namespace MIDANIX.Utils
{
    /// <summary>
    /// Pruebas de la paginacion y el orden de DataTables
    /// </summary>
    public class RequestDTTests
    {
        [Fact]
        public void DataTablesRequestGivesLimitAndOrder()
        {
            var request = Utils.DeserializeJson<RequestDT>(
                "{\"start\":20,\"length\":10,\"order\":[{\"column\":1,\"dir\":\"desc\"},{\"column\":0,\"dir\":\"asc\"}]," +
                "\"columns\":[{\"data\":\"id\"},{\"data\":\"t.nombre\"}]}");

            Assert.Equal("LIMIT 10 OFFSET 20", request.SqlLimit);
            // Each order entry picks columns[column].data, so column 1 gives t.nombre; entries
            // keep their array order, joined by commas without spaces.
            Assert.Equal("ORDER BY t.nombre desc,id asc", request.SqlOrder);
        }

        /// <summary>
        /// Direction is lowercased and anything but asc or desc becomes asc; a column name that is
        /// not plain, or null, gives ORDER BY 1.
        /// </summary>
        [Theory]
        [InlineData("DESC", "id", "ORDER BY id desc")]
        [InlineData("desc;drop", "id", "ORDER BY id asc")]
        [InlineData("asc", "nombre;drop", "ORDER BY 1")]
        [InlineData("asc", null, "ORDER BY 1")]
        public void OrderKeepsOnlyAscDescAndPlainColumnNames(string dir, string data, string expected)
        {
            var request = new RequestDT
            {
                order = new[] { new RequestDT.OrderDT { column = 0, dir = dir } },
                columns = new[] { new RequestDT.ColumnsDT { data = data } }
            };

            Assert.Equal(expected, request.SqlOrder);
        }

        [Fact]
        public void NoOrderGivesEmptyOrder()
        {
            // With no order the text is empty, so the page query has no ORDER BY.
            Assert.Equal("", new RequestDT().SqlOrder);
        }
    }
}
