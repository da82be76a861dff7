/*
 * Empty notice sent under the guild boss challenge result id, with no fields.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class GuildBossChallengeResultNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_GUILDBOSS_CHALLENGE_RESULT_NTF; } }
    }
}
