/*
 * Result of buying fight times: an error code, such as GuildBoss_BuyFightTimesMax or
 * GuildBoss_MoneyNotEnough, and the count bought so far.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerBuyFightTimesRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_BUY_FIGHT_TIMES_RSP; } }

        [ProtoMember(1)]
        public Error.ErrorID errCode;

        [ProtoMember(2)]
        public int AlreayBuyFightTimes;
    }
}
