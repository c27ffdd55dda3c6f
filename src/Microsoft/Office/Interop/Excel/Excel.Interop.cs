/*
 * Declares local COM interop types for part of Excel's object model: three application event
 * delegates, a font interface exposing only Bold, several Excel enums and a worksheet interface.
 * Each carries a TypeIdentifier attribute, so the runtime treats it as equivalent to the Excel
 * type with the same scope GUID and full name, and objects Excel hands over can be cast to it.
 * Font is reached through IDispatch by DispId, _Worksheet is dual, and enum members travel to
 * Excel as their plain integers.
 */
namespace Microsoft.Office.Interop.Excel {
    
    
    /// <summary>
    /// Sh arrives as a raw IDispatch object, so a handler must cast it to the sheet type it expects
    /// before use.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetActivateEven" +
        "tHandler")]
    public delegate void AppEvents_SheetActivateEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh);
    
    /// <summary>
    /// Cancel is passed by reference both ways: a handler that sets it to true stops Excel's own
    /// double-click action on Target, and leaving it false lets that action run.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetBeforeDoubleClickE" +
        "ventHandler")]
    public delegate void AppEvents_SheetBeforeDoubleClickEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Range Target, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool Cancel);
    
    /// <summary>
    /// Wb is marshaled as an interface pointer rather than IDispatch, so it arrives already typed
    /// as Workbook.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookActivateEvent" +
        "Handler")]
    public delegate void AppEvents_WorkbookActivateEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
    
    /// <summary>
    /// As a pure IDispatch interface, each member call goes through late-bound Invoke with its
    /// DispId, so the DispId and not the member's position locates it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("0002084D-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Font {
        
        /// <summary>
        /// Typed object and marshaled as a VARIANT, so a read returns a boxed value the caller must
        /// convert, and a write accepts any value COM can pack into a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        object Bold {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(96)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(96)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.XlCalculation")]
    public enum XlCalculation {
        
        xlCalculationAutomatic = -4105,
        
        xlCalculationManual = -4135,
        
        xlCalculationSemiautomatic = 2,
    }
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.XlHAlign")]
    public enum XlHAlign {
        
        xlHAlignCenter = -4108,
        
        xlHAlignCenterAcrossSelection = 7,
        
        xlHAlignDistributed = -4117,
        
        xlHAlignFill = 5,
        
        xlHAlignGeneral = 1,
        
        xlHAlignJustify = -4130,
        
        xlHAlignLeft = -4131,
        
        xlHAlignRight = -4152,
    }
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.XlInsertShiftDirection")]
    public enum XlInsertShiftDirection {
        
        xlShiftDown = -4121,
        
        xlShiftToRight = -4161,
    }
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPasteSpecialOperation")]
    public enum XlPasteSpecialOperation {
        
        xlPasteSpecialOperationAdd = 2,
        
        xlPasteSpecialOperationDivide = 5,
        
        xlPasteSpecialOperationMultiply = 4,
        
        xlPasteSpecialOperationNone = -4142,
        
        xlPasteSpecialOperationSubtract = 3,
    }
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000" +
        "-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPasteType")]
    public enum XlPasteType {
        
        xlPasteAll = -4104,
        
        xlPasteAllUsingSourceTheme = 13,
        
        xlPasteAllMergingConditionalFormats = 14,
        
        xlPasteAllExceptBorders = 7,
        
        xlPasteFormats = -4122,
        
        xlPasteFormulas = -4123,
        
        xlPasteComments = -4144,
        
        xlPasteValues = -4163,
        
        xlPasteColumnWidths = 8,
        
        xlPasteValidation = 6,
        
        xlPasteFormulasAndNumberFormats = 11,
        
        xlPasteValuesAndNumberFormats = 12,
    }

    /// <summary>
    /// Declared dual, so COM may reach each member either through its vtable slot or by its DispId
    /// through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("000208D8-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _Worksheet {
        
        /// <summary>
        /// LCIDConversion(0) makes the marshaler insert the current thread culture's locale id as
        /// the first unmanaged argument, so the managed call takes no parameters.
        /// </summary>
        [System.Runtime.InteropServices.LCIDConversionAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(304)]
        void Activate();
        
        /// <summary>
        /// Excel may ask the user to confirm a sheet deletion unless alerts are turned off on the
        /// application.
        /// </summary>
        [System.Runtime.InteropServices.LCIDConversionAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        void Delete();
        
        /// <summary>
        /// The name crosses COM as a BSTR in both directions; Excel refuses a name it considers
        /// invalid or already taken, and that refusal surfaces as a COM exception on set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The marshaler inserts the locale id here as well; Excel recalculates only this
        /// worksheet.
        /// </summary>
        [System.Runtime.InteropServices.LCIDConversionAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(279)]
        void Calculate();
        
        /// <summary>
        /// Returns a range over every cell of the sheet, which callers index by row and then
        /// column, so [2, 3] is cell C2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        Range Cells {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(238)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(241)]
        Range Columns {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(241)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Seen in C# as an indexer but named Range in metadata; Cell1 alone takes an address such
        /// as "A1:B2", while Cell1 "A1" with Cell2 "B2" covers the same four cells by giving
        /// opposite corners.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Range")]
        [System.Runtime.InteropServices.DispIdAttribute(197)]
        Range this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Cell1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Cell2] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(197)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Each member spans a full sheet row, so formatting or deleting through it touches every
        /// column of that row.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(258)]
        Range Rows {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(258)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Covers the first to the last cell Excel counts as used, not from A1, so data only in
        /// C3:D5 gives C3:D5; the getter also receives the inserted locale id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(412)]
        Range UsedRange {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [System.Runtime.InteropServices.LCIDConversionAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
