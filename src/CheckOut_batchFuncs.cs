/*
 * A class holding only a Global instance it creates itself.
 */
using System.Windows.Forms;

namespace POSRest
{
    class CheckOut_batchFuncs
    {
        Global Global = new Global();
    }
}
