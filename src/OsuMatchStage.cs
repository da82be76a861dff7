using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The stage of an Osu match: its notes, the starts of its sections and its show times, read from the stage
/// data one entry a line ("BPM 120", "Operator 2.5 LongPress 1", "Section 2" ...; README, Stage data).
/// </summary>
public class OsuMatchStage : MatchStageBase
{
    private float m_fBeatD = 0f;
    private float m_fOffset = 0f;
    private List<OsuMatchOperator> m_OsuOperator = new List<OsuMatchOperator>();
    private List<float> m_OsuSectionBegin = new List<float>();
    private List<float> m_OsuShowTimeBegin = new List<float>();
    private List<float> m_OsuShowTimeEnd = new List<float>();

    /// <summary>
    /// Beats in one round.
    /// </summary>
    public float BeatD { get { return m_fBeatD; } }
    /// <summary>
    /// Seconds added to every note, section and show time.
    /// </summary>
    public float Offset { get { return m_fOffset; } }
    public List<OsuMatchOperator> OsuOperator { get { return m_OsuOperator; } }
    public List<float> OsuSectionBegin { get { return m_OsuSectionBegin; } }
    public List<float> OsuShowTimeBegin { get { return m_OsuShowTimeBegin; } }
    public List<float> OsuShowTimeEnd { get { return m_OsuShowTimeEnd; } }

    public override void ParseStageData(string stageData)
    {
        string[] lines = stageData.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string[] words = lines[i].Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                continue;

            float fValue = ParseFloat(words[1]);
            switch (words[0])
            {
                case "BPM": m_fBPM = fValue; break;
                case "BeatD": m_fBeatD = fValue; break;
                case "Dance": m_fDance = fValue; break;
                case "Offset": m_fOffset = fValue; break;
                case "Section": m_OsuSectionBegin.Add(fValue); break;
                case "ShowTimeBegin": m_OsuShowTimeBegin.Add(fValue); break;
                case "ShowTimeEnd": m_OsuShowTimeEnd.Add(fValue); break;
                case "Operator":
                    // Operator <time> <kind> [<duration>]
                    EOsuOperator opType = (EOsuOperator)Enum.Parse(typeof(EOsuOperator), words[2]);
                    float fDuration = words.Length > 3 ? ParseFloat(words[3]) : 0f;
                    m_OsuOperator.Add(new OsuMatchOperator(fValue, opType, fDuration));
                    break;
            }
        }
    }

    private static float ParseFloat(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
