/*
 * Two item columns; Equipment, 0, is the default.
 */
namespace Protocols
{
    public enum EItemColumn
    {
        Equipment = 0,
        Props = 1,
    }
}
