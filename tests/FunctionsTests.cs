/*
 * Calls PF_Name, BPF and BEntryPF as plain C# methods, with no Excel and no server, and checks
 * what they return.
 */
using ExcelDna.Integration;
using Xunit;

namespace TalneTor.Tests
{
    /// <summary>
    /// W1, W6, W7: the worksheet functions that answer without the server.
    /// </summary>
    public class FunctionsTests
    {
        [Theory]
        [InlineData(1, "Sales")]
        [InlineData(2, "Region")]
        [InlineData(4, "Region")]
        [InlineData(5, "East")]
        [InlineData(9, "")]
        public void PF_Name_answers_by_type(int type, string expected)
        {
            // After the type, the arguments come in id and name pairs: type 1 gives "Sales", types
            // 2 and 4 give "Region", type 5 gives "East", and type 9 gives empty text.
            Assert.Equal(expected, Functions.PF_Name(type, "1", "Sales", "1", "Region", "102", "East"));
        }

        [Fact]
        public void BPF_and_BEntryPF_build_the_text_the_ribbon_sends_and_stop_at_the_first_missing_argument()
        {
            // ExcelMissing.Value is what Excel passes for an omitted argument. BPF's fifth
            // argument is missing, so the "2025" after it is dropped, and the target cell C5 does
            // not appear in the built text.
            object m = ExcelMissing.Value;
            Assert.Equal("=bpf(\"Sales\",\"East\",\"Phone\")",
                Functions.BPF("C5", "Sales", "East", "Phone", m, "2025", m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m));
            Assert.Equal("=bentrypf(\"7\",\"Sales\",\"Shanghai\")",
                Functions.BEntryPF("D5", "7", "Sales", "Shanghai", m, "Phone", m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m, m));
        }
    }
}
