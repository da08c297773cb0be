/*
 * Defines printDef, which holds a printer's Name, Status, Default and Network as strings, all
 * starting null.
 */
using System;
using System.Windows.Forms;


public class printDef
{
    public String Name { get; set; }
    public String Status { get; set; }
    public String Default { get; set; }
    public String Network { get; set; }

    public printDef()
    {
        Name = null;
        Status = null;
        Default = null;
    }
}
