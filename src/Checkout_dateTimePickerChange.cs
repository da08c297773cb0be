/*
 * Holds its own Global and tips_dialog instances. Its method takes the register grid, date picker,
 * totals grid, config and paths, and returns 0 without using them.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using static POSRest.Global;
using Newtonsoft.Json;

namespace POSRest
{
    class Checkout_dateTimePickerChange
    {

        Global Global = new Global();
        tips_dialog tips_dialog = new tips_dialog();
        public int Checkout_getSelectedDateDataFromSQL(DataGridView dataGridViewMainDisplay, DateTimePicker dateTimePickerTicketLog, DataGridView dataGridViewCheckoutTotal, userConfigRecDef userConfig, dirPathDef dirPath)
        {


            return 0;

        }



    }
}
