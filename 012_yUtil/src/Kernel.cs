/*
 * Reads one value from an INI-style file by scanning its lines in order on every call, with no
 * caching.
 */
using System;
using System.IO;

namespace yUtil
{
    public class Kernel
    {
        /// <summary>
        /// 读 INI 文件：[section] 下 key=value，找不到时为 ""
        /// </summary>
        public static string IniReadValue(string section, string key, string file)
        {
            if (!File.Exists(file))
            {
                return "";
            }
            // Section names and keys are trimmed and compared without regard to case. If a key
            // repeats within the section, the first matching line wins.
            string current = "";
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                // The check i > 0 skips lines that have no = or that start with it. For example, a
                // line "Port = 80 " under the requested section returns "80".
                int i = line.IndexOf('=');
                if (i > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(i + 1).Trim();
                }
            }
            return "";
        }
    }
}
