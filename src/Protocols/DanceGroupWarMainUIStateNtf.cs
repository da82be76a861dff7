/*
 * Notice carrying the player's total and used challenge counts and the guild war stages.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Protocols
{
    [ProtoContract]
    public class DanceGroupWarMainUIStateNtf : ProtoBody
    {
        public override ProtoID ID { get { return ProtoID.CMD_DANCEGROUP_WarMainUIStateNtf; } }

        [ProtoMember(1)]
        public int myTotalChallengeTimes;

        [ProtoMember(2)]
        public int myChallengeTimes;

        /// <summary>
        /// The list starts out empty, so a message that carries no stages leaves an empty list here
        /// rather than null.
        /// </summary>
        [ProtoMember(3)]
        public List<DanceGroupWarStage> stages = new List<DanceGroupWarStage>();
    }
}
