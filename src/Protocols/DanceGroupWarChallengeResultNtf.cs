/*
 * Server notice of a guild war challenge result. It has no fields, only its message ID.
 */
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarChallengeResultNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WAR_CHALLENGE_RESULT_NTF; } }
    }
}
