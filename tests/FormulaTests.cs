/*
 * Types PF, PF_Subset and EntryPF formulas into cells of a running Excel through the shared AddIn,
 * then checks the text each cell shows. Each test starts with Reset and then logs the worksheet
 * functions out or in by themselves, because they keep a login apart from the ribbon's: even with
 * Reset(loggedIn: true), a cell shows the not-logged-in text until FunctionsLogin runs.
 */
using Xunit;

namespace TalneTor.Tests
{
    /// <summary>
    /// W2-W5: the worksheet functions that talk to the server, typed into cells.
    /// </summary>
    [Collection("AddIn")]
    public class FormulaTests
    {
        private readonly AddIn addIn;

        /// <summary>
        /// xUnit gives every class in the "AddIn" collection the same AddIn and runs those classes
        /// one after another, so no two tests drive Excel at once.
        /// </summary>
        public FormulaTests(AddIn addIn)
        {
            this.addIn = addIn;
        }

        [Fact]
        public void W2_W4_PF_reads_a_value_once_PF_Login_has_logged_the_functions_in()
        {
            addIn.Reset(loggedIn: true);
            addIn.FunctionsLogout();
            addIn.Excel.Type("A1", "=PF(\"Sales\",\"East\",\"Phone\",\"2026\",\"Revenue\")");
            Assert.Equal("用户未登录", addIn.Text("A1"));
            addIn.FunctionsLogin();
            addIn.Excel.Type("A1", "=PF(\"Sales\",\"East\",\"Phone\",\"2026\",\"Revenue\")");
            Assert.Equal("2220", addIn.Text("A1"));
            // An element the server does not know gives text naming that element instead of a
            // value.
            addIn.Excel.Type("A2", "=PF(\"Sales\",\"Nowhere\",\"Phone\",\"2026\",\"Revenue\")");
            Assert.Contains("Nowhere", addIn.Text("A2"));

            // A failed PF_Login logs the functions out instead of taking Excel down.
            addIn.Excel.Type("Z1", "=PF_Login(\"admin\",\"wrong\",\"127.0.0.1\",\"" + addIn.Port + "\")");
            // Until gets a check that types the formula again, so each try recalculates PF against
            // the state that the failed PF_Login left behind.
            addIn.Until(() =>
            {
                addIn.Excel.Type("A1", "=PF(\"Sales\",\"East\",\"Phone\",\"2026\",\"Revenue\")");
                return addIn.Text("A1") == "用户未登录";
            });
        }

        [Fact]
        public void W3_PF_Subset_numbers_the_elements_in_the_chosen_order()
        {
            addIn.Reset(loggedIn: true);
            addIn.FunctionsLogout();
            addIn.Excel.Type("A1", "=PF_Subset(1,\"elementValue\",\"asc\",\"\",3)");
            Assert.Equal("用户未登录", addIn.Text("A1"));
            addIn.FunctionsLogin();
            addIn.Excel.Type("A1", "=PF_Subset(1,\"elementValue\",\"asc\",\"\",3)");
            addIn.Excel.Type("A2", "=PF_Subset(1,\"sortIndex\",\"desc\",\"\",2)");
            addIn.Excel.Type("A3", "=PF_Subset(1,\"elementValue\",\"asc\",\"an\",2)");
            // Position 99 is past the last element, so the cell shows empty text rather than an
            // error.
            addIn.Excel.Type("A4", "=PF_Subset(1,\"elementValue\",\"asc\",\"\",99)");
            Assert.Equal("Hangzhou", addIn.Text("A1"));
            Assert.Equal("North", addIn.Text("A2"));
            Assert.Equal("Shanghai", addIn.Text("A3"));
            Assert.Equal("", addIn.Text("A4"));
        }

        [Fact]
        public void W5_EntryPF_writes_the_value_that_PF_then_reads()
        {
            addIn.Reset(loggedIn: true);
            addIn.FunctionsLogin();
            addIn.Excel.Type("A1", "=EntryPF(\"7\",\"Sales\",\"Tianjin\",\"Laptop\",\"2026\",\"Cost\")");
            Assert.Equal("7", addIn.Text("A1"));
            // North was never written directly, yet it reads 7 after Tianjin was given 7, so the
            // value reaches North through Tianjin; writing North itself answers with text naming
            // North instead of the value.
            addIn.Excel.Type("A2", "=PF(\"Sales\",\"North\",\"Laptop\",\"2026\",\"Cost\")");
            Assert.Equal("7", addIn.Text("A2"));
            addIn.Excel.Type("A3", "=EntryPF(\"7\",\"Sales\",\"North\",\"Laptop\",\"2026\",\"Cost\")");
            Assert.Contains("North", addIn.Text("A3"));
        }
    }
}
