/*
 * Chat channels 1 to 12 between None 0 and Max 13; the five System_ channels fill 7 to 11 without
 * gaps, and MessageBox is 12.
 */
namespace Protocols
{
    public enum EChatChannel
    {
        None = 0,
        Private = 1,
        Current = 2,
        City = 3,
        SmallLoudSpeaker = 4,
        BigLoudSpeaker = 5,
        DanceGroup = 6,
        System_News = 7,
        System_Maintenance = 8,
        System_Emergent = 9,
        System_Prompt = 10,
        System_DanceGroup = 11,
        MessageBox = 12,
        Max = 13,
    }
}
