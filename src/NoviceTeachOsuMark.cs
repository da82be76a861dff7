/*
 * Turns finished tutorial beats into rank statistics and per-round records, then settles a round
 * by taking the lowest rank among them. HandleOsuBeat must be called for each beat before
 * HandleOsuRound, which empties the round's list once it is scored.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocols;

public class NoviceTeachOsuMark : MatchMarkBase
{
    // 洋流跳动集合
    private List<BubbleModeRoundInfo> m_OsuRoundBeats = new List<BubbleModeRoundInfo>();

    // 结算洋流
    public void HandleOsuBeat(EOsuOperator eOsuBall, EMatchBeatRank eBeatRank, EMatchBeatRank eEndRank, int nMidCount)
    {
        // 计算洋流情况
        BubbleModeRoundInfo roundInfo = CalculateOsuBeat(eOsuBall, eBeatRank, eEndRank, nMidCount);
        // 收集洋流持续
        CollectBeatRank(eBeatRank);
        // 如果是持续划动或是长时间压洋流球
        // 需要添加中途的判定，以及结束时的判定
        if (eOsuBall == EOsuOperator.LineSlide || eOsuBall == EOsuOperator.LongPress)
        {
            // Long presses also collect mid ranks for nMidCount; line slides and long presses both
            // collect an end rank after the start rank.
            if (eOsuBall == EOsuOperator.LongPress)
            {
                CollectMidRank(eBeatRank, nMidCount);
            }
            CollectBeatRank(eEndRank);
        }
        m_OsuRoundBeats.Add(roundInfo);
    }
    
    // 结算洋流轮
    public EMatchBeatRank HandleOsuRound()
    {
        // 标记最差(大于Miss)，这样在无跳动才会为Max
        ERoundRank eRankType = ERoundRank.Max;
        // A round with no beats returns Max cast to EMatchBeatRank and does not advance
        // m_nCheckIndex.
        if (m_OsuRoundBeats.Count > 0)
        {
            m_nCheckIndex++;
            for (int i = 0; i < m_OsuRoundBeats.Count; i++)
            {
                BubbleModeRoundInfo osuRoundInfo = m_OsuRoundBeats[i];
                // The round takes the worst rank of its beats.
                ERoundRank eBeatRank = GetWorstRank(osuRoundInfo);
                // A lower enum value counts as worse, so the minimum across all beats wins.
                if (eBeatRank < eRankType)
                {
                    eRankType = eBeatRank;
                }
            }
            m_OsuRoundBeats.Clear();
        }
        return (EMatchBeatRank)eRankType;
    }

    // 计算洋流情况
    private BubbleModeRoundInfo CalculateOsuBeat(EOsuOperator eOsuBall, EMatchBeatRank eBeatRank, EMatchBeatRank eEndRank, int nMidCount)
    {
        BubbleModeRoundInfo oBeatRoundInfo = new BubbleModeRoundInfo();
        oBeatRoundInfo.rank = (ERoundRank)eBeatRank;
        oBeatRoundInfo.opera = TransOsuOpera(eOsuBall);
        oBeatRoundInfo.midRankCount = nMidCount;
        oBeatRoundInfo.endRank = (ERoundRank)eEndRank;
        return oBeatRoundInfo;
    }

    private ERoundRank GetWorstRank(BubbleModeRoundInfo osuRoundInfo)
    {
        ERoundRank eRankType = ERoundRank.Miss;
        // Taps, multi-taps and short slides are judged on their start rank alone. Every other
        // operation, including None from an unmapped operator, takes the lower of its start and
        // end ranks.
        if (osuRoundInfo.opera == EBubbleOpera.SingleHit || osuRoundInfo.opera == EBubbleOpera.MultiHit
            || osuRoundInfo.opera == EBubbleOpera.ShortSlip)
        {
            eRankType = osuRoundInfo.rank;
        }
        else
        {
            eRankType = osuRoundInfo.rank <= osuRoundInfo.endRank ? osuRoundInfo.rank : osuRoundInfo.endRank;
        }
        return eRankType;
    }

    protected EBubbleOpera TransOsuOpera(EOsuOperator eOsuBall)
    {
        // Operators not listed below map to None.
        EBubbleOpera eOsuOpera = EBubbleOpera.None;
        switch (eOsuBall)
        {
            case EOsuOperator.OneClick: eOsuOpera = EBubbleOpera.SingleHit; break;
            case EOsuOperator.MultiClick: eOsuOpera = EBubbleOpera.MultiHit; break;
            case EOsuOperator.OneSlide: eOsuOpera = EBubbleOpera.ShortSlip; break;
            case EOsuOperator.LineSlide: eOsuOpera = EBubbleOpera.LongSlip; break;
            case EOsuOperator.LongPress: eOsuOpera = EBubbleOpera.LongClickDown; break;
        }
        return eOsuOpera;
    }
}
