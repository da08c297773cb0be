using System.IO.Ports;
using System.Threading.Tasks;

namespace POSRest
{
    /// <summary>
    /// Opens the cash drawer: sends the drawer's kick code on the serial port named by the
    /// settings' cashDrawComport, nothing when it is SKIP_OPENDRAW.
    /// </summary>
    class CashDrawer_volcora
    {
        FileUtilities FileUtilities = new FileUtilities();
        private static readonly byte[] kickCode = { 0x1B, 0x70, 0x00, 0x19, 0xFA };

        public Task open_cashDraw()
        {
            string port = FileUtilities.getUserConfig(Global.UserConfigFile).cashDrawComport;
            return Task.Run(() =>
            {
                if (string.IsNullOrEmpty(port) || port.Trim() == "SKIP_OPENDRAW")
                    return;
                using (SerialPort sp = new SerialPort(port.Trim(), 9600))
                {
                    sp.Open();
                    sp.Write(kickCode, 0, kickCode.Length);
                }
            });
        }
    }
}
