/*
 * Byte-backed brush colors 1 to 3, with None at 0.
 */
namespace Protocols
{
    public enum EDGActivityDoodleBrushTypes : byte
    {
        None = 0,
        Pink = 1,
        Green = 2,
        Purple = 3,
    }
}
