/*
 * Two war settings; WarAutoApplication, 0, is the default.
 */
namespace Protocols
{
    public enum DanceGroupWarSettingType
    {
        WarAutoApplication = 0,
        WarAutoEnroll = 1,
    }
}
