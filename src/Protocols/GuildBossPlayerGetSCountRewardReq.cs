/*
 * Claims one scouting reward for a role by its configuration id; the matching reply carries an Id
 * beside its error code.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossPlayerGetSCountRewardReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_PLAYER_GET_SOCUNT_REWARD_REQ; } }

        [ProtoMember(1)]
        public ulong roleId;

        /// <summary>
        /// The GuildBossPlayerScountRewardConf id.
        /// </summary>
        [ProtoMember(2)]
        public int Id;
    }
}
