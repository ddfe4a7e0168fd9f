using System.Collections.Generic;

// The protector's runtime parts that the obfuscated code calls: its start call and its string table.
namespace PBEH6rJENkYhZxdKVj
{
    internal static class lgS81VB8SHMfjBida5
    {
        // Start call of the protector's runtime; this build carries no protection layer to start.
        internal static void MjGhL1vzR3QDs()
        {
        }
    }
}

namespace KhAtGmmqmds5mmhq2c
{
    internal static class gNLQsEEYGG8ZbAMIk5
    {
        // Strings of the protected code, by their offset in the original string blob.
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 26, ".html" }, { 3350, "" }, { 9842, "PST" }, { 9880, "MBOX" }, { 9918, "MSG" }, { 9954, "EML" },
            { 9992, "ICS" }, { 10030, "EMLX" }, { 10072, "VCF" }, { 25500, "HTML" }, { 10690, "\\" }, { 10696, "/" },
            { 10936, ".." }, { 10944, "Free" }, { 10956, "distlist" }, { 10976, "contact" }, { 10994, "appointment" },
            { 11020, "task" }, { 11032, "journal" }, { 11110, " : " }, { 11318, ".eml" }, { 17624, ":" }, { 24986, "?" },
            { 18126, "Licensed" }, { 25410, ".vcf" }, { 25422, ".ics" }, { 25434, ".msg" }, { 25446, ".mbox" },
            { 25460, "From - " }, { 25478, "\r\n" }, { 25486, ".emlx" }, { 25512, "\\done.htm" },
            { 25534, "<html><body><h3>Export completed.</h3></body></html>" }
        };

        internal static string zQZl6Savx0(int id)
        {
            return strings[id];
        }
    }
}
