using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Protocols;
using Xunit;

public class NetworkTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    [Fact]
    public void StartConnectsAndPushedNoticesReachTheirModules()
    {
        m_Env.StartServer().GetState<GuildWarState>().Phase = DanceGroupWarPhase.Prepare;
        m_Env.StartGame();

        Assert.NotNull(GameMain.maingame);
        Assert.True(TestEnv.RunFramesUntil(() => GuildBattleLogic.Instance.State == DanceGroupWarPhase.Prepare));
        Assert.Equal(EDGJob.Member, GuildBattleLogic.Instance.Job);
    }

    [Fact]
    public void PlayerSettingsPushedAtStartAreStoredAppliedAndTold()
    {
        m_Env.StartServer().GetState<PlayerSettingState>().Settings[(byte)EPlayerSettingType.BackgroundMusic] = 0;
        int told = 0;
        EventManager.AddL2UEventListener("L2U_PlayerSettings_PlayerSettingNtf", () => told++);
        m_Env.StartGame();

        Assert.True(TestEnv.RunFramesUntil(() => told == 1));
        Assert.False(BgMusicManager.Instance.EnableBgMusic);
        Assert.False(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(EPlayerSettingType.BackgroundMusic));
        Assert.True(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(EPlayerSettingType.GameSound));
    }

    [Fact]
    public void RequestRoundTripReachesTheAttachedProcesserWhileWaiting()
    {
        m_Env.StartGame();
        var heard = new List<EPlayerSettingType>();
        EventManager.AddL2UEventListener<EPlayerSettingType>("L2U_PlayerSettings_PlayerSettingRsp", heard.Add);

        NetWaitControl.StartWaiting(ProtoID.CMD_PLAYER_SETTING_RSP);
        ClientNet.SendMessage(new PlayerSettingReq { settingType = EPlayerSettingType.CloseScene, settingValue = 1 });

        Assert.True(NetWaitControl.IsWaiting);
        Assert.True(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting));
        Assert.Equal(new[] { EPlayerSettingType.CloseScene }, heard);
        Assert.True(PlayerSettingsLogic.Instance.GetPlayerSettingsData().GetPlayerSettingsByType(EPlayerSettingType.CloseScene));
        Assert.Equal(1, m_Env.Server.GetState<PlayerSettingState>().Settings[(byte)EPlayerSettingType.CloseScene]);
    }

    [Fact]
    public void AClosedLineEndsTheWaitsAndASendReturns()
    {
        m_Env.StartGame();
        Assert.True(TestEnv.RunFramesUntil(() => GuildBattleLogic.Instance.State == DanceGroupWarPhase.Enroll));
        NetWaitControl.StartWaiting(ProtoID.CMD_PLAYER_SETTING_RSP);

        m_Env.Server.Stop();
        Assert.True(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting));
        ClientNet.SendMessage(new PlayerSettingReq { settingType = EPlayerSettingType.CloseScene, settingValue = 1 });
    }

    [Fact]
    public void WaitingOnSeveralIdsLastsUntilEachArrives()
    {
        m_Env.StartGame();
        Assert.True(TestEnv.RunFramesUntil(() => GuildBattleLogic.Instance.State == DanceGroupWarPhase.Enroll));

        NetWaitControl.StartWaiting(new[] { ProtoID.CMD_DANCEGROUP_WarEnrollRsp, ProtoID.CMD_DANCEGROUP_WarSettingRsp });
        m_Env.Server.PushToAll(new DanceGroupWarEnrollRsp());
        Assert.False(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting, 0.5));

        m_Env.Server.PushToAll(new DanceGroupWarSettingRsp());
        Assert.True(TestEnv.RunFramesUntil(() => !NetWaitControl.IsWaiting));
    }

    [Fact]
    public void FramesSplitAcrossReadsOrSharingOneReadAllArriveInOrder()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var phases = new List<DanceGroupWarPhase>();
        EventManager.AddL2UEventListener("L2U_GuildBattle_WarPhaseNtf", () => phases.Add(GuildBattleLogic.Instance.State));
        m_Env.StartGame(((IPEndPoint)listener.LocalEndpoint).Port);

        using (TcpClient client = listener.AcceptTcpClient())
        {
            NetworkStream stream = client.GetStream();
            byte[] prepare = new Protocol(new DanceGroupWarPhaseNtf { phase = DanceGroupWarPhase.Prepare }).Encode();
            byte[] start = new Protocol(new DanceGroupWarPhaseNtf { phase = DanceGroupWarPhase.Start }).Encode();
            byte[] closed = new Protocol(new DanceGroupWarPhaseNtf { phase = DanceGroupWarPhase.Closed }).Encode();

            // Two whole frames in one write, then one frame in pieces cut inside the length and inside the body.
            var both = new byte[prepare.Length + start.Length];
            prepare.CopyTo(both, 0);
            start.CopyTo(both, prepare.Length);
            stream.Write(both, 0, both.Length);
            Assert.True(TestEnv.RunFramesUntil(() => phases.Count == 2));

            stream.Write(closed, 0, 2);
            Thread.Sleep(50);
            stream.Write(closed, 2, 5);
            Assert.False(TestEnv.RunFramesUntil(() => phases.Count == 3, 0.3));

            stream.Write(closed, 7, closed.Length - 7);
            Assert.True(TestEnv.RunFramesUntil(() => phases.Count == 3));
        }

        listener.Stop();
        Assert.Equal(new[] { DanceGroupWarPhase.Prepare, DanceGroupWarPhase.Start, DanceGroupWarPhase.Closed }, phases);
    }
}
