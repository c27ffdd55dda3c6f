// Stand-in for Excel's calculation of worksheet functions registered through Excel-DNA: a formula
// =NAME(arg, ...) calls the add-in's [ExcelFunction] method NAME with the arguments converted as
// Excel-DNA converts them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDna.Integration;
using static ExcelStandIn.Book;

namespace ExcelStandIn
{
    internal static class Formulas
    {
        private static readonly Regex Call = new Regex(@"^=\s*([A-Za-z_][\w.]*)\s*\((.*)\)\s*$", RegexOptions.Singleline);
        private static readonly Regex CellReference = new Regex(@"^\$?[A-Za-z]{1,3}\$?\d+$");

        /// <summary>Excel-DNA's registration: the public static [ExcelFunction] methods, by name, any case.</summary>
        public static Dictionary<string, MethodInfo> Register(Assembly assembly)
        {
            return assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .Where(m => m.IsDefined(typeof(ExcelFunctionAttribute)))
                .ToDictionary(m => m.GetCustomAttribute<ExcelFunctionAttribute>().Name ?? m.Name, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The formula's value: the function's result, "#NAME?" for an unknown function or
        /// argument, "#VALUE!" for an argument that does not convert or a function that throws.</summary>
        public static object Evaluate(ExcelWorksheet sheet, string formula)
        {
            Match call = Call.Match(formula);
            if (!call.Success || !sheet.App.Functions.TryGetValue(call.Groups[1].Value, out MethodInfo function)) return "#NAME?";
            List<object> args;
            try { args = Split(call.Groups[2].Value).Select(a => Argument(sheet, a)).ToList(); }
            catch (FormatException) { return "#NAME?"; }
            ParameterInfo[] parameters = function.GetParameters();
            if (args.Count > parameters.Length) return "#VALUE!";
            try
            {
                object[] values = parameters.Select((p, i) => Convert(i < args.Count ? args[i] : ExcelMissing.Value, p.ParameterType)).ToArray();
                object result = OutsideContext.Run(() => function.Invoke(null, values));
                return function.ReturnType == typeof(void) || result is string ? result : Normalize(result);
            }
            catch (Exception) { return "#VALUE!"; }
        }

        /// <summary>The argument texts between the commas outside quotes; none for "()".</summary>
        private static List<string> Split(string text)
        {
            var args = new List<string>();
            if (text.Trim().Length == 0) return args;
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char ch in text)
            {
                if (ch == '"') quoted = !quoted;
                if (ch == ',' && !quoted) { args.Add(current.ToString().Trim()); current.Clear(); }
                else current.Append(ch);
            }
            args.Add(current.ToString().Trim());
            return args;
        }

        /// <summary>"text" (with "" for a quote), a number, TRUE/FALSE, a cell reference (its value) or empty (missing).</summary>
        private static object Argument(ExcelWorksheet sheet, string arg)
        {
            if (arg.Length == 0) return ExcelMissing.Value;
            if (arg.Length >= 2 && arg[0] == '"' && arg[arg.Length - 1] == '"') return arg.Substring(1, arg.Length - 2).Replace("\"\"", "\"");
            if (arg.Equals("TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (arg.Equals("FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            if (double.TryParse(arg, System.Globalization.NumberStyles.Float, Invariant, out double number)) return number;
            if (CellReference.IsMatch(arg)) { ExcelRange cell = sheet.get_Range(arg); return sheet.Find(cell.Row, cell.Column)?.Value; }
            throw new FormatException(arg);
        }

        /// <summary>Excel-DNA's conversion: missing is ExcelMissing for object, "" for string, 0 for numbers;
        /// numbers become text or int as the parameter needs.</summary>
        private static object Convert(object value, Type type)
        {
            if (type == typeof(object)) return value;
            bool empty = value == null || value is ExcelMissing;
            if (type == typeof(string)) return empty ? "" : Display(value, null);
            if (empty) return Activator.CreateInstance(type);
            if (value is string text) value = double.Parse(text, Invariant);
            return System.Convert.ChangeType(value, type, Invariant);
        }
    }
}
