/*
 * Item actions: None 0, Add 1, Remove 2.
 */
namespace Protocols
{
    public enum EItemAction
    {
        None = 0,
        Add = 1,
        Remove = 2,
    }
}
