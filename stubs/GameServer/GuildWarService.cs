// Stands in for the game's server: the guild war. The client code sends no guild-war request, so the
// service only pushes the phase notice when a client connects.
using System;
using Protocols;

/// <summary>
/// The guild war's phase and time windows as the server keeps them.
/// </summary>
public class GuildWarState
{
    public DanceGroupWarPhase Phase = DanceGroupWarPhase.Enroll;
    public DateTime EnrollBeginTime = DateTime.Today;
    public DateTime EnrollEndTime = DateTime.Today.AddDays(1);
    public DateTime PrepareBeginTime = DateTime.Today.AddDays(1);
    public DateTime PrepareEndTime = DateTime.Today.AddDays(2);
    public DateTime StartBeginTime = DateTime.Today.AddDays(2);
    public DateTime StartEndTime = DateTime.Today.AddDays(3);
    public bool Enroll;
    public EDGJob Job = EDGJob.Member;
}

static class GuildWarService
{
    public static void Register(GameServer server)
    {
        server.OnConnect(session =>
        {
            var state = server.GetState<GuildWarState>();
            session.Send(new DanceGroupWarPhaseNtf
            {
                phase = state.Phase,
                enrollBeginTime = state.EnrollBeginTime,
                enrollEndTime = state.EnrollEndTime,
                prepareBeginTime = state.PrepareBeginTime,
                prepareEndTime = state.PrepareEndTime,
                startBeginTime = state.StartBeginTime,
                startEndTime = state.StartEndTime,
                enroll = state.Enroll,
                job = state.Job,
            });
        });
    }
}
