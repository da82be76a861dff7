/*
 * Listens for player attribute notices as a lazily made singleton. When no main player exists yet,
 * a notice builds attribute data with its role id and creates the main player. Later notices merge
 * their attributes into that player's existing data.
 */
using System.Collections.Generic;
using Protocols;

/// <summary>
/// The main player: made from the first attribute notice, updated by the later ones.
/// </summary>
public class PlayerLogic : LogicModule
{
    static PlayerLogic s_Instance;

    PlayerLogic()
    {
    }

    public static PlayerLogic Instance
    {
        get
        {
            return s_Instance ?? (s_Instance = new PlayerLogic());
        }
    }

    public override void RegistLogicMsg()
    {
        AttachLogicMsgProcesser((ushort)ProtoID.CMD_PLAYER_ATTR_NTF, OnHandlePlayerAttrNtf);
    }

    void OnHandlePlayerAttrNtf(Protocol protocol)
    {
        // A body of another type gives null, and the notice is then ignored.
        var ntf = protocol.GetBody() as PlayerAttrNtf;

        if (ntf != null)
        {
            // The string pairs are copied into an object-valued dictionary, which is the form
            // Merge takes.
            var attrDic = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> attr in ntf.attrs)
            {
                attrDic.Add(attr.Key, attr.Value);
            }

            // The notice's roleId is used only when the player is created; later notices leave it
            // unread.
            if (GamePlayer.MainPlayer == null)
            {
                var attrData = new PlayerAttrData();
                attrData.SetRoleId(ntf.roleId);
                attrData.Merge(attrDic);
                GamePlayer.CreatePlayer(attrData, true);
            }
            else
            {
                GamePlayer.MainPlayer.PlayerAttr.AttrData.Merge(attrDic);
            }
        }
    }
}
