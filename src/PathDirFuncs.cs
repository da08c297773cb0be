/*
 * An empty class, and the start window's Backup button passes an instance.
 */
namespace POSRest
{
    class PathDirFuncs
    {
    }
}
