/*
 * Byte-backed catalogues: Normal 0, Resource 1.
 */
namespace Protocols
{
    public enum EItemCatalogues : byte
    {
        Normal = 0,
        Resource = 1,
    }
}
