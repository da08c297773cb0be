/*
 * Declares an empty struct with no fields.
 */
namespace POSRest
{
    public struct Discount_Def
    {
    }
}
