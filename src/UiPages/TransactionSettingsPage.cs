/*
 * Declares an empty class, with no fields or methods.
 */
namespace POSRest.UiPages
{
    class TransactionSettingsPage
    {
    }
}
