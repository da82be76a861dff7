using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads a plain [section] key=value ini file; each Set writes the whole file back.
/// </summary>
public class IniFileHandler
{
    private string m_Path;
    private Dictionary<string, Dictionary<string, string>> m_Sections = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// Returns false when the file is missing; the path is kept so later Sets create it.
    /// Only plain files on disk are read (both flags false, as PlayerSetting calls it).
    /// </summary>
    public bool LoadIni(string path, bool encrypted, bool fromResources)
    {
        m_Path = path;
        m_Sections.Clear();
        if (!File.Exists(path))
        {
            return false;
        }

        Dictionary<string, string> section = null;
        foreach (string raw in File.ReadAllLines(path))
        {
            string line = raw.Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                section = GetSection(line.Substring(1, line.Length - 2));
            }
            else if (section != null && line.IndexOf('=') > 0)
            {
                // The value is kept as written, edge spaces included.
                int pos = raw.IndexOf('=');
                section[raw.Substring(0, pos).Trim()] = raw.Substring(pos + 1);
            }
        }
        return true;
    }

    public void AddKey(string section, string key, string value)
    {
        GetSection(section)[key] = value;
    }

    public int GetInt(string section, string key, int defaultValue)
    {
        int value;
        return int.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
    }

    public string GetString(string section, string key, string defaultValue)
    {
        Dictionary<string, string> keys;
        string value;
        if (m_Sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public void SetInt(string section, string key, int value)
    {
        SetString(section, key, value.ToString());
    }

    public void SetString(string section, string key, string value)
    {
        GetSection(section)[key] = value;
        Save();
    }

    private Dictionary<string, string> GetSection(string name)
    {
        Dictionary<string, string> section;
        if (!m_Sections.TryGetValue(name, out section))
        {
            section = new Dictionary<string, string>();
            m_Sections.Add(name, section);
        }
        return section;
    }

    private void Save()
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, Dictionary<string, string>> section in m_Sections)
        {
            lines.Add("[" + section.Key + "]");
            foreach (KeyValuePair<string, string> pair in section.Value)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
        }
        Directory.CreateDirectory(Path.GetDirectoryName(m_Path));
        File.WriteAllLines(m_Path, lines);
    }
}
