/*
 * Declares an empty class, with no fields or methods.
 */
namespace POSRest
{
    class SQL_allYearSales
    {
    }
}
