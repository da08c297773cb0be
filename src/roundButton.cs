/*
 * Declares an empty class with no members or behaviour.
 */
namespace POSRest
{
    class roundButton
    {
    }
}
