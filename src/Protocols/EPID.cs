/*
 * Ids with None at 0 and Y1 to Y21 at 1 to 21 without gaps, then Y31 to Y54 with 22 to 30, 35, 37,
 * 44, 45, 47 and 48 unnamed. After them come MOMO 55, Internal 56 and YTest 57, then a second
 * block at 500 to 504. Max, 505, is one past that block, not a member count.
 */
namespace Protocols
{
    public enum EPID
    {
        None = 0,
        Y1 = 1,
        Y2 = 2,
        Y3 = 3,
        Y4 = 4,
        Y5 = 5,
        Y6 = 6,
        Y7 = 7,
        Y8 = 8,
        Y9 = 9,
        Y10 = 10,
        Y11 = 11,
        Y12 = 12,
        Y13 = 13,
        Y14 = 14,
        Y15 = 15,
        Y16 = 16,
        Y17 = 17,
        Y18 = 18,
        Y19 = 19,
        Y20 = 20,
        Y21 = 21,
        Y31 = 31,
        Y32 = 32,
        Y33 = 33,
        Y34 = 34,
        Y36 = 36,
        Y38 = 38,
        Y39 = 39,
        Y40 = 40,
        Y41 = 41,
        Y42 = 42,
        Y43 = 43,
        Y46 = 46,
        Y49 = 49,
        Y50 = 50,
        Y51 = 51,
        Y52 = 52,
        Y53 = 53,
        Y54 = 54,
        MOMO = 55,
        Internal = 56,
        YTest = 57,
        NORTHAMERICA = 500,
        INDONESIA = 501,
        INDONESIAUC = 502,
        INDONESIABAIDU = 503,
        VIETNAM = 504,
        Max = 505,
    }
}
