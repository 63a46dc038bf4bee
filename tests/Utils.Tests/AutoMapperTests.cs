/*
 * Checks the reader-to-object helpers against a real MariaDB table rebuilt for each test: list
 * mapping, single-object mapping and single-field reads, including empty results and NULL values.
 */
using MySql.Data.MySqlClient;
using System;
using Xunit;

namespace MIDANIX.Utils
{
    /// <summary>
    /// Fila de la tabla de prueba
    /// </summary>
    public class Fila
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public int? cantidad { get; set; }
        /// <summary>
        /// This initializer value survives when the column is NULL, as row 2 shows.
        /// </summary>
        public string nota { get; set; } = "sin nota";
    }

    /// <summary>
    /// Pruebas de los AutoMapper sobre una tabla real de MariaDB
    /// </summary>
    public class AutoMapperTests : IDisposable
    {
        private readonly MySqlConnection conexion = new MySqlConnection(
            Environment.GetEnvironmentVariable("MIDANIX_DB") ?? "Server=localhost;Database=midanix;Uid=midanix;Pwd=midanix;");

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from the same two rows. Nombre
        /// differs in case from the property and extra has no property, so both must be tolerated.
        /// </summary>
        public AutoMapperTests()
        {
            conexion.Open();
            new MySqlCommand(
                "DROP TABLE IF EXISTS prueba_utils;" +
                "CREATE TABLE prueba_utils (id INT, Nombre VARCHAR(20), cantidad INT NULL, nota VARCHAR(20) NULL, extra INT);" +
                "INSERT INTO prueba_utils VALUES (1, 'uno', 5, 'a', 9), (2, 'dos', NULL, NULL, 9);", conexion).ExecuteNonQuery();
        }

        public void Dispose()
        {
            conexion.Dispose();
        }

        /// <summary>
        /// Each caller disposes the reader before opening another on the same connection.
        /// </summary>
        private MySqlDataReader Leer(string sql)
        {
            return new MySqlCommand(sql, conexion).ExecuteReader();
        }

        [Fact]
        public void RowsGiveOneObjectEachMatchingAnyCaseSkippingNullAndFillingNullable()
        {
            using var reader = Leer("SELECT * FROM prueba_utils ORDER BY id");

            var filas = Utils.AutoMapperList<Fila>(reader);

            Assert.Equal(new[] { 1, 2 }, filas.ConvertAll(f => f.id));
            Assert.Equal("uno", filas[0].nombre);
            // Row 1 gives 5, while row 2's NULL cantidad becomes null in the nullable int and its
            // NULL nota leaves the initializer value.
            Assert.Equal(5, filas[0].cantidad);
            Assert.Null(filas[1].cantidad);
            Assert.Equal("sin nota", filas[1].nota);
        }

        [Fact]
        public void OneObjectTakesTheLastRow()
        {
            // With two rows the single-object mapper returns the last one, dos; with no rows it
            // still returns an object whose id is the default 0.
            using (var reader = Leer("SELECT * FROM prueba_utils ORDER BY id"))
                Assert.Equal("dos", Utils.AutoMapper<Fila>(reader).nombre);
            using (var reader = Leer("SELECT * FROM prueba_utils WHERE id = 0"))
                Assert.Equal(0, Utils.AutoMapper<Fila>(reader).id);
        }

        [Fact]
        public void FieldReadsCount()
        {
            using var reader = Leer("SELECT COUNT(*) AS total FROM prueba_utils");

            Assert.Equal(2L, Utils.AutoMapperField<long>(reader, "total"));
        }

        [Fact]
        public void FieldWithNoRowOrNullGivesDefault()
        {
            // A missing row and a NULL value both give an empty string, not null.
            using (var reader = Leer("SELECT nota FROM prueba_utils WHERE id = 0"))
                Assert.Equal("", Utils.AutoMapperField<string>(reader, "nota"));
            using (var reader = Leer("SELECT nota FROM prueba_utils WHERE id = 2"))
                Assert.Equal("", Utils.AutoMapperField<string>(reader, "nota"));
        }
    }
}
