// Stand-in for what Office, VSTO and Excel-DNA do to start the add-in and to call it: registry entry,
// Application, worksheet functions, ThisAddIn, ribbons, startup, ribbon Load; then ribbon clicks,
// typing into cells and double-clicks, each made as Office makes its calls (no SynchronizationContext).
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading;
using ExcelDna.Integration;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;

namespace ExcelStandIn
{
    /// <summary>Runs a call as Office runs add-in code: with SynchronizationContext.Current null on the
    /// calling thread for the call, restored afterwards.</summary>
    internal static class OutsideContext
    {
        public static T Run<T>(Func<T> call)
        {
            SynchronizationContext saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { return call(); }
            finally { SynchronizationContext.SetSynchronizationContext(saved); }
        }

        public static void Run(Action call) { Run<object>(() => { call(); return null; }); }
    }

    /// <summary>Loads the add-in TalneTor into a new Excel stand-in, without any window.</summary>
    public class Loader
    {
        public ExcelApplication Application { get; }
        public IEntryPoint AddIn { get; }
        public IReadOnlyList<RibbonBase> Ribbons { get; }

        public Loader()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Excel\Addins\TalneTor"))
            {
                key.SetValue("FriendlyName", "TalneTor");
                key.SetValue("Description", "TalneTor");
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                key.SetValue("Manifest", typeof(TalneTor.ThisAddIn).Assembly.Location + "|vstolocal");
            }
            Application = ExcelApplication.Create();
            ExcelDnaUtil.Application = Application;
            Application.Functions = Formulas.Register(typeof(TalneTor.ThisAddIn).Assembly);

            var services = new ServiceContainer();
            services.AddService(typeof(Microsoft.Office.Interop.Excel.Application), Application);
            IEntryPoint addIn = null;
            var ribbons = new List<RibbonBase>();
            OutsideContext.Run(() =>
            {
                addIn = new TalneTor.ThisAddIn(new ApplicationFactory(), services);
                addIn.Initialize();
                ribbons.AddRange(typeof(TalneTor.ThisAddIn).Assembly.GetTypes()
                    .Where(t => t.IsSubclassOf(typeof(RibbonBase)) && !t.IsAbstract && t.GetConstructor(System.Type.EmptyTypes) != null)
                    .Select(t => (RibbonBase)Activator.CreateInstance(t)));
                addIn.FinishInitialization();
                foreach (RibbonBase ribbon in ribbons) ribbon.PerformLoad();
            });
            AddIn = addIn;
            Ribbons = ribbons;
        }

        /// <summary>Clicks the ribbon button with this control Name (one argument) or whose labels end
        /// with these, e.g. Click("功能", "刷新数据"), Click("展开", "一级"), Click("btnRefresh").</summary>
        public void Click(params string[] path)
        {
            var found = Buttons().Where(b => path.Length == 1 && b.Button.Name == path[0]
                || b.Labels.Length >= path.Length && b.Labels.Skip(b.Labels.Length - path.Length).SequenceEqual(path)).ToList();
            if (found.Count != 1) throw new ArgumentException((found.Count == 0 ? "No" : "More than one") + " ribbon button " + string.Join("/", path));
            Click(found[0].Button);
        }

        public void Click(RibbonButton button) { OutsideContext.Run(button.PerformClick); }

        /// <summary>Types text into a cell of the active sheet and presses Enter: "=..." is a formula.</summary>
        public void Type(string address, string text)
        {
            ExcelRange cell = Application.ActiveSheet.get_Range(address);
            OutsideContext.Run(() => cell.Formula = text);
        }

        /// <summary>Double-clicks a cell of the active sheet: selects it and raises SheetBeforeDoubleClick;
        /// true when the add-in cancelled (otherwise Excel would start editing the cell).</summary>
        public bool DoubleClick(string address)
        {
            ExcelRange cell = Application.ActiveSheet.get_Range(address);
            cell.Select();
            return OutsideContext.Run(() => Application.RaiseSheetBeforeDoubleClick(cell));
        }

        /// <summary>Every ribbon button with its labels: tab, group, menu (if any), button.</summary>
        private IEnumerable<(RibbonButton Button, string[] Labels)> Buttons()
        {
            foreach (RibbonTab tab in Ribbons.SelectMany(r => r.Tabs))
                foreach (RibbonGroup group in tab.Groups)
                    foreach (RibbonControl item in group.Items)
                    {
                        if (item is RibbonButton button) yield return (button, new[] { tab.Label, group.Label, button.Label });
                        if (item is RibbonMenu menu)
                            foreach (RibbonButton inner in menu.Items.OfType<RibbonButton>())
                                yield return (inner, new[] { tab.Label, group.Label, menu.Label, inner.Label });
                    }
        }
    }
}
