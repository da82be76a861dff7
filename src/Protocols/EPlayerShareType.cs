/*
 * Share sources numbered 1 to 10, after None at 0; Max, 11, is one past the last.
 */
namespace Protocols
{
    public enum EPlayerShareType
    {
        None = 0,
        Mall = 1,
        WaitRoom = 2,
        WeddingScene = 3,
        UpGrade = 4,
        Photo = 5,
        Wish = 6,
        Bag = 7,
        DanceEnd = 8,
        WedidngStartScene = 9,
        Rank = 10,
        Max = 11,
    }
}
