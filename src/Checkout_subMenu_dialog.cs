/*
 * Declares an empty class with no members.
 */
namespace POSRest
{
    class Checkout_subMenu_dialog
    {
    }
}
