/*
 * Remaining boss health per stage, keyed by stage id as in the boss map reply; the map starts
 * empty, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerBossBloodRsp : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_BOSS_BLOOD_RSP; } }

        [ProtoMember(1)]
        public Dictionary<int, float> LeftBloodPerList = new Dictionary<int, float>();
    }
}
