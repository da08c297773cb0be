// Replacement for WMI (System.Management), which Mono doesn't implement: the members that
// User_config_dialog.GetAllPrinterList calls, compiled into the program. "SELECT * from
// Win32_Printer" is answered from this machine's printers (PrinterSettings.InstalledPrinters).
using System.Collections.Generic;
using System.Drawing.Printing;

namespace System.Management
{
    public class ManagementObject
    {
        readonly Dictionary<string, object> properties;
        internal ManagementObject(Dictionary<string, object> properties) { this.properties = properties; }

        public object GetPropertyValue(string propertyName) => properties[propertyName];
    }

    public class ManagementObjectSearcher
    {
        readonly string query;
        public ManagementObjectSearcher(string queryString) { query = queryString; }

        public List<ManagementObject> Get()
        {
            if (!query.Trim().EndsWith("Win32_Printer", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException(query);
            string defaultPrinter = new PrinterSettings().PrinterName;
            List<ManagementObject> printers = new List<ManagementObject>();
            // Status is fixed to "OK" and Network to false here for every printer. WMI reports
            // each printer's real status and whether it is a network printer.
            foreach (string name in PrinterSettings.InstalledPrinters)
                printers.Add(new ManagementObject(new Dictionary<string, object>
                {
                    ["Name"] = name, ["Status"] = "OK", ["Default"] = name == defaultPrinter, ["Network"] = false
                }));
            return printers;
        }
    }
}
