/*
 * Operations 0 to 2, with None at 0.
 */
namespace Protocols
{
    public enum EBeatupOpera
    {
        None = 0,
        SingleClick = 1,
        LongPress = 2,
    }
}
