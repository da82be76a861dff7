/*
 * Request to fight one guild boss stage, naming the acting role and the stage id.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossChallengeReq : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_CHALLENGE_REQ; } }

        [ProtoMember(1)]
        public ulong RoleId;

        [ProtoMember(2)]
        public int StageId;
    }
}
