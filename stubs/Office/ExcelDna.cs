// Stand-in for Excel-DNA (ExcelDna.Integration): the attribute that marks worksheet functions, the
// value of a missing argument, and the Excel application object. The Excel stand-in sets and uses them.
using System;

namespace ExcelDna.Integration
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ExcelFunctionAttribute : Attribute
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The value an omitted argument of an object parameter takes.</summary>
    public sealed class ExcelMissing
    {
        public static readonly ExcelMissing Value = new ExcelMissing();
        private ExcelMissing() { }
    }

    public static class ExcelDnaUtil
    {
        public static object Application { get; set; }
    }
}
