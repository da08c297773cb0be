/*
 * Declares an empty class with no members.
 */
namespace POSRest
{
    class IncomeOrderTypeDisplay
    {
    }
}
