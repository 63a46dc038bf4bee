/*
 * Pins the exact JSON text of the request and response shapes used by widgets and callers, so
 * property order, names and default values are all part of what these tests check.
 */
using Xunit;

namespace MIDANIX.Utils
{
    /// <summary>
    /// Pruebas del JSON que leen o envian los widgets y los llamadores
    /// </summary>
    public class JsonTests
    {
        [Fact]
        public void DataTablesAnswer()
        {
            // recordsFiltered is never set yet serializes as 3, matching recordsTotal, and the
            // unset error appears as null.
            var response = new ResponseDT { recordsTotal = 3, data = new[] { 1 }, state = true, message = "ok" };

            Assert.Equal("{\"state\":true,\"message\":\"ok\",\"recordsTotal\":3,\"recordsFiltered\":3,\"data\":[1],\"error\":null}",
                Utils.SerializeJson(response));
        }

        [Fact]
        public void JsonRoundTrips()
        {
            var json = "{\"start\":\"2026-12-01\",\"end\":\"2026-12-31\"}";

            // start and end come back as the same text, so they are held as strings rather than
            // parsed dates, as the check on end also shows.
            Assert.Equal(json, Utils.SerializeJson(Utils.DeserializeJson<RequestFC>(json)));
            Assert.Equal("[" + json + "]", Utils.SerializeJsonFromList(Utils.DeserializeJsonToList<RequestFC>("[" + json + "]")));
        }

        [Fact]
        public void FullCalendarRangeInEventsOut()
        {
            var request = Utils.DeserializeJson<RequestFC>("{\"start\":\"2026-12-01\",\"end\":\"2027-01-12\"}");
            var response = new ResponseFC { events = new[] { new { title = "cita", start = request.start } } };

            Assert.Equal("2027-01-12", request.end);
            Assert.Equal("{\"events\":[{\"title\":\"cita\",\"start\":\"2026-12-01\"}]}", Utils.SerializeJson(response));
        }

        [Fact]
        public void GijgoTreeWithChildrenAndChecked()
        {
            // The JSON key checked maps to @checked because checked is a C# keyword; children
            // holds nested nodes with their own population and checked.
            var nodo = Utils.DeserializeJson<RequestGijgo>(
                "{\"id\":1,\"text\":\"raiz\",\"checked\":true,\"children\":[{\"id\":2,\"text\":\"hoja\",\"population\":7,\"checked\":false}]}");

            Assert.True(nodo.@checked);
            Assert.Equal(7, nodo.children[0].population);
            Assert.False(nodo.children[0].@checked);
        }

        [Fact]
        public void CanvasSeries()
        {
            var barras = new ResponseCanvasBarras { dataPoints = new[] { new { label = "ene", y = 4 } } };

            // ResponseCanvasBarras fixes type to column; a fresh ResponseCanvasPie already carries
            // its pie type, empty points and its legend and tooltip formats.
            Assert.Equal("{\"type\":\"column\",\"dataPoints\":[{\"label\":\"ene\",\"y\":4}]}", Utils.SerializeJson(barras));
            Assert.Equal("{\"type\":\"pie\",\"dataPoints\":[],\"showInLegend\":true,\"toolTipContent\":\"{y} - #percent %\"," +
                "\"yValueFormatString\":\"#0.#,,. Horas\",\"legendText\":\"{indexLabel}\"}", Utils.SerializeJson(new ResponseCanvasPie()));
        }

        [Fact]
        public void PlainAnswers()
        {
            var transaction = new Transaction();

            Assert.Equal("{\"data\":[],\"state\":false,\"message\":null,\"sesion\":true}", Utils.SerializeJson(new ResponseP()));
            Assert.Equal(TransactionState.Failure, transaction.State);
            transaction.State = TransactionState.Success;
            // State is written as its number, 1 for Success, while Message defaults to an empty
            // string and Result to null.
            Assert.Equal("{\"Result\":null,\"RecordsTotal\":0,\"Message\":\"\",\"State\":1}", Utils.SerializeJson(transaction));
        }
    }
}
