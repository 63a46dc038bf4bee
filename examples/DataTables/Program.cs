/*
 * Answers one DataTables request given as JSON in the first argument. It opens a MariaDB
 * connection, seeds a five-row table if needed and counts its rows, then reads one sorted page as
 * Persona objects and prints the ResponseDT as JSON. The request's SqlOrder and SqlLimit text goes
 * straight into the page query.
 */
using MySql.Data.MySqlClient;
using System;

namespace MIDANIX.Utils
{
    /// <summary>
    /// fila de la tabla del ejemplo
    /// </summary>
    public class Persona
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public DateTime alta { get; set; }
        public string telefono { get; set; }
    }

    /// <summary>
    /// responde una peticion de DataTables desde MariaDB, como lo haria un controlador
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Runs before the try, so a missing argument or bad JSON ends the program without
            // printing any response.
            var request = Utils.DeserializeJson<RequestDT>(args[0]);
            var response = new ResponseDT();
            try
            {
                using var conexion = new MySqlConnection(
                    Environment.GetEnvironmentVariable("MIDANIX_DB") ?? "Server=localhost;Database=midanix;Uid=midanix;Pwd=midanix;");
                conexion.Open();
                // INSERT IGNORE skips ids that already exist, so repeated runs keep five rows and
                // recordsTotal stays 5.
                using (var reader = new MySqlCommand(
                    "CREATE TABLE IF NOT EXISTS personas (id INT PRIMARY KEY, nombre VARCHAR(40), alta DATE, telefono VARCHAR(20) NULL);" +
                    "INSERT IGNORE INTO personas VALUES (1, 'Ana', '2026-01-10', '555-0101'), (2, 'Bruno', '2026-02-11', NULL)," +
                    " (3, 'Carla', '2026-03-12', '555-0103'), (4, 'Diego', '2026-04-13', NULL), (5, 'Elena', '2026-05-14', '555-0105');" +
                    "SELECT COUNT(*) AS total FROM personas", conexion).ExecuteReader())
                    response.recordsTotal = Utils.AutoMapperField<long>(reader, "total");
                using (var reader = new MySqlCommand(
                    "SELECT id, nombre, alta, telefono FROM personas " + request.SqlOrder + " " + request.SqlLimit, conexion).ExecuteReader())
                    response.data = Utils.AutoMapperList<Persona>(reader);
                // Set only after both queries succeed; a MySqlException skips it and fills error
                // instead.
                response.state = true;
            }
            catch (MySqlException e)
            {
                response.error = e.Message;
            }
            Console.WriteLine(Utils.SerializeJson(response));
        }
    }
}
