/*
 * Enums giving numeric positions for months, expense columns and tax display choices, plus small
 * records for term position, colour and monthly expense totals.
 */
using System.Windows.Forms;

public struct MyTermStruct
{
    public int prevPos;
    public int curPos;
    public string techName;
}

/// <summary>
/// Global counterpart of POSRest.MyColorStruct; code inside POSRest resolves to that one instead.
/// </summary>
public struct MyColorStruct
{
    public System.Drawing.Color colorCode;
}

public enum YEARLY_ROW
{
    /// <summary>
    /// Month m from DateTime.Month maps to m - 1, so March (3) is MAR (2), and TOTAL follows at 12.
    /// </summary>
    JAN = 0
    , FEB = 1
    , MAR = 2
    , APR = 3
    , MAY = 4
    , JUN = 5
    , JUL = 6
    , AUG = 7
    , SEP = 8
    , OCT = 9
    , NOV = 10
    , DEC = 11
    , TOTAL = 12
}

public enum Constants
{
    ONE_DAY = 1
    , NDAYS_PER_WEEK = 7
    , NDAYS_PER_YEAR = 373
    , NDAYS_PER_MONTH = 31
    , NMONTHS_PER_YEAR = 12
    , NMONTHS_PER_QUARTER = 3
    , NQUARTER_PER_YEAR = 4
    , NSALON = 10
}

enum SQL_EXPENSE_COLUMN_INDEX
{
    /// <summary>
    /// Each column from MONTH on sits one higher than in DGV_EXPENSE_COLUMN_INDEX, because YEAR
    /// takes slot 0: RENT is 2 here and 1 there.
    /// </summary>
    YEAR = 0,
    MONTH = 1,
    RENT = 2,
    ELECTRIC = 3,
    WATER = 4,
    INTERNET_AND_TV = 5,
    INSURRANCE = 6,
    SUPPLY = 7,
    OTHERS = 8,
    TOTAL = 9
}

enum DGV_EXPENSE_COLUMN_INDEX
{
    MONTH = 0,
    RENT = 1,
    ELECTRIC = 2,
    WATER = 3,
    INTERNET_AND_TV = 4,
    INSURRANCE = 5,
    SUPPLY = 6,
    OTHERS = 7,
    TOTAL = 8
}

public struct expenseRecDef
{
    public double jan_total;
    public double feb_total;
    public double mar_total;
    public double apr_total;
    public double may_total;
    public double jun_total;
    public double jul_total;
    public double aug_total;
    public double sep_total;
    public double oct_total;
    public double nov_total;
    public double dec_total;
    public double year_total;
}

public enum TAXDISPLAYTYPE { 
    ALL=0
 , INDIVIDUAL_EMP=1
	, SALON_ONLY=2
}
