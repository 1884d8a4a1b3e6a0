using System.Configuration;
using System.Data;
using Npgsql;

namespace Retail.DataLayer
{
    /// <summary>
    /// Reads the barcode label templates (schema: BarcodeSlips.sql) from the database that the
    /// "Retail" connection string of Retail.BarcodePrinter.dll.config names.
    /// </summary>
    public class DLBarcodeSlips
    {
        private const string SelectTemplates =
            "SELECT \"Id\", \"TemplateName\", \"LabelPrintDensity\" FROM \"BarcodeSlipTemplate\" ORDER BY \"Id\";" +
            "SELECT \"TemplateId\", \"DataFor\", \"Enabled\", \"FontSize\", \"Xposition\", \"Yposition\", \"Height\" " +
            "FROM \"BarcodeSlipTemplateField\" ORDER BY \"TemplateId\", \"Id\"";

        /// <summary>
        /// Table 0 holds the templates, table 1 the field rows of all of them.
        /// </summary>
        public DataSet FillData()
        {
            string connectionString = ConfigurationManager.OpenExeConfiguration(typeof(DLBarcodeSlips).Assembly.Location)
                                                          .ConnectionStrings.ConnectionStrings["Retail"].ConnectionString;
            DataSet result = new DataSet();
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(SelectTemplates, connection))
            {
                adapter.Fill(result);
            }
            return result;
        }
    }
}
