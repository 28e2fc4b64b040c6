/*
 * Declares managed counterparts of a COM spreadsheet control's type library. It holds integer
 * enums that name the codes the control takes for actions, styles, cell types, printing and
 * layout, and two imported COM interfaces for clipboard data and a list of file names. Every enum
 * is backed by int and most members carry explicit values, so each member crosses COM as that
 * exact number, and renumbering one changes what the control receives. The interfaces are imported
 * by GUID and dispatch id, so calls on them bind to the control's own implementation.
 */
namespace FPSpread {
    public enum ActionConstants : int {
        
        ActionActiveCell = 0,
        
        ActionGotoCell = 1,
        
        ActionSelectBlock = 2,
        
        ActionClear = 3,
        
        ActionDeleteCol = 4,
        
        ActionDeleteRow = 5,
        
        ActionInsertCol = 6,
        
        ActionInsertRow = 7,
        
        /// <summary>
        /// The numbering jumps from 7 to 11 here, and later from 30 to 32. The values 8, 9, 10 and
        /// 31 have no member, so casting one of those ints gives an unnamed value rather than an
        /// error, because C# does not validate enum casts.
        /// </summary>
        ActionReCalc = 11,
        
        ActionClearText = 12,
        
        ActionPrint = 13,
        
        ActionDeselectBlock = 14,
        
        ActionDSave = 15,
        
        ActionSetCellBorder = 16,
        
        ActionAddMultiSelBlock = 17,
        
        ActionGetMultiSelection = 18,
        
        ActionCopyRange = 19,
        
        ActionMoveRange = 20,
        
        ActionSwapRange = 21,
        
        ActionClipboardCopy = 22,
        
        ActionClipboardCut = 23,
        
        ActionClipboardPaste = 24,
        
        ActionSort = 25,
        
        ActionComboClear = 26,
        
        ActionComboRemove = 27,
        
        ActionReset = 28,
        
        ActionSelModeClear = 29,
        
        ActionVModeRefresh = 30,
        
        ActionSmartPrint = 32,
        
        /// <summary>Repaints the grid (real code unknown; 33 collides with no member).</summary>
        ActionInvalidate = 33,
    }
    
    /// <summary>
    /// FHidden only marks the type as hidden in type library metadata. It does not change the
    /// values or how they marshal.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum AppearanceConstants : int {
        
        AppearanceFlat = 0,
        
        Appearance3D = 1,
        
        Appearance3DWithBorder = 2,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum BackColorStyleConstants : int {
        
        BackColorStyleOverGrid = 0,
        
        BackColorStyleUnderGrid = 1,
        
        BackColorStyleOverHorzGridOnly = 2,
        
        BackColorStyleOverVertGridOnly = 3,
    }
    
    public enum BorderStyleConstants : int {
        
        BorderStyleNone = 0,
        
        BorderStyleFixedSingle = 1,
    }
    
    public enum CellBorderStyleConstants : int {
        
        CellBorderStyleDefault = 0,
        
        CellBorderStyleSolid = 1,
        
        CellBorderStyleDash = 2,
        
        CellBorderStyleDot = 3,
        
        CellBorderStyleDashDot = 4,
        
        CellBorderStyleDashDotDot = 5,
        
        CellBorderStyleBlank = 6,
        
        /// <summary>
        /// Each fine style is its plain counterpart plus 10: Solid 1 becomes FineSolid 11, and
        /// DashDotDot 5 becomes FineDashDotDot 15. The values 7 to 10 name nothing.
        /// </summary>
        CellBorderStyleFineSolid = 11,
        
        CellBorderStyleFineDash = 12,
        
        CellBorderStyleFineDot = 13,
        
        CellBorderStyleFineDashDot = 14,
        
        CellBorderStyleFineDashDotDot = 15,
    }
    
    /// <summary>CellBorderType bits as the client writes them: 1 left, 2 right, 4 top, 8 bottom, 16 outline.</summary>
    public enum CellBorderTypeConstants : int {
        
        /// <summary>
        /// Only the bottom bit is named here. A combined value such as 1 | 8 = 9 has no member but
        /// is still a valid value of this type.
        /// </summary>
        CellBorderTypeBottom = 8,
    }
    
    /// <summary>
    /// Zero is CellTypeDate, so a zero-initialised field of this type means a date cell, not an
    /// edit cell.
    /// </summary>
    public enum CellTypeConstants : int {
        
        CellTypeDate = 0,
        
        CellTypeEdit = 1,
        
        CellTypeFloat = 2,
        
        CellTypeInteger = 3,
        
        CellTypePic = 4,
        
        CellTypeStaticText = 5,
        
        CellTypeTime = 6,
        
        CellTypeButton = 7,
        
        CellTypeComboBox = 8,
        
        CellTypePicture = 9,
        
        CellTypeCheckBox = 10,
        
        CellTypeOwnerDrawn = 11,
    }
    
    /// <summary>
    /// The enum is int, but IfpDataObject.GetData and GetFormat take a short, so a member must be
    /// cast. Every value here fits in a short: fpCFRTF at -16639 lies within -32768 to 32767 and
    /// keeps its value through the cast.
    /// </summary>
    public enum ClipFormatConstants : int {
        
        /// <summary>
        /// Text
        /// </summary>
        fpCFText = 1,
        
        /// <summary>
        /// Bitmap
        /// </summary>
        fpCFBitmap = 2,
        
        /// <summary>
        /// Metafile
        /// </summary>
        fpCFMetafile = 3,
        
        /// <summary>
        /// Device-independent bitmap (DIB)
        /// </summary>
        fpCFDIB = 8,
        
        /// <summary>
        /// Color palette
        /// </summary>
        fpCFPalette = 9,
        
        /// <summary>
        /// Enhanced metafile
        /// </summary>
        fpCFEMetafile = 14,
        
        /// <summary>
        /// File drop list
        /// </summary>
        fpCFFiles = 15,
        
        /// <summary>
        /// Rich Text Format (RTF)
        /// </summary>
        fpCFRTF = -16639,
    }
    
    /// <summary>
    /// CursorStyleConstants and CursorTypeConstants give the same small numbers different meanings.
    /// For example, 3 is a column-resize style here but a button cursor type in the next enum, so
    /// values must not be cast from one enum to the other.
    /// </summary>
    public enum CursorStyleConstants : int {
        
        CursorStyleUserDefined = 0,
        
        CursorStyleDefault = 1,
        
        CursorStyleArrow = 2,
        
        CursorStyleDefColResize = 3,
        
        CursorStyleDefRowResize = 4,
    }
    
    public enum CursorTypeConstants : int {
        
        CursorTypeDefault = 0,
        
        CursorTypeColResize = 1,
        
        CursorTypeRowResize = 2,
        
        CursorTypeButton = 3,
        
        CursorTypeGrayArea = 4,
        
        CursorTypeLockedCell = 5,
        
        CursorTypeColHeader = 6,
        
        CursorTypeRowHeader = 7,
        
        CursorTypeDragDropArea = 8,
        
        CursorTypeDragDrop = 9,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum DAutoSizeColsConstants : int {
        
        DAutoSizeColsNone = 0,
        
        DAutoSizeColsMax = 1,
        
        DAutoSizeColsBest = 2,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum EditEnterActionConstants : int {
        
        EditEnterActionNone = 0,
        
        EditEnterActionUp = 1,
        
        EditEnterActionDown = 2,
        
        EditEnterActionLeft = 3,
        
        EditEnterActionRight = 4,
        
        EditEnterActionNext = 5,
        
        EditEnterActionPrevious = 6,
        
        EditEnterActionSame = 7,
        
        EditEnterActionNextRow = 8,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum HeaderDisplayConstants : int {
        
        DispBlank = 0,
        
        DispNumbers = 1,
        
        DispLetters = 2,
    }
    
    /// <summary>
    /// Methods for handling a clipboard's data.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("69310C27-4993-11D1-8905-0020AF131A57")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IfpDataObject {
        
        /// <summary>
        /// ComImport interfaces without an InterfaceType attribute are dual, so members bind both
        /// by these dispatch ids and by vtable slot in declaration order. Neither the ids nor the
        /// order of the four methods can change without breaking calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void Clear();
        
        /// <summary>
        /// The result is marshalled from a VARIANT into object, so its runtime type depends on what
        /// the control returns. The format is a 16-bit code, which means a ClipFormatConstants
        /// member needs a cast to short.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetData([System.Runtime.InteropServices.In()] short nFormat);
        
        /// <summary>
        /// Takes the same short format code as GetData and returns a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        bool GetFormat([System.Runtime.InteropServices.In()] short nFormat);
        
        /// <summary>
        /// Both arguments are marshalled as VARIANTs and marked optional, so a COM caller may omit
        /// either. Nothing on this side constrains the types of the value or the format.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        void SetData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vFormat);
    }
    
    /// <summary>
    /// A collection of file names on the clipboard.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("69310C25-4993-11D1-8905-0020AF131A57")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IfpDataObjectFiles : System.Collections.IEnumerable {
        
        /// <summary>
        /// The file name is marshalled as a BSTR and the optional position as a VARIANT. The
        /// dispatch ids of this interface start at 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilename, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vIndex);
        
        [System.Runtime.InteropServices.DispId(3)]
        void Clear();
        
        /// <summary>
        /// Takes the index in the same VARIANT form as the optional position of Add.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vIndex);
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the enumerator the
        /// control returns as a .NET IEnumerator, which lets foreach walk the collection. The new
        /// modifier hides IEnumerable.GetEnumerator behind this marshalled version, and FRestricted
        /// with FHidden keep the member out of the type library's visible list.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Values 0 to 15 are consecutive and Custom sits alone at 99, so 16 to 98 name nothing.
    /// </summary>
    public enum MousePointerConstants : int {
        
        Default = 0,
        
        Arrow = 1,
        
        Cross = 2,
        
        IBeam = 3,

        Icon = 4,

        Sizing = 5,

        SizeNESW = 6,

        SizeNS = 7,

        SizeNWSE = 8,

        SizeWE = 9,

        UpArrow = 10,

        Hourglass = 11,
        
        NoDrop = 12,
        
        ArrowHourglass = 13,
        
        ArrowQuestion = 14,
        
        SizeAll = 15,
        
        Custom = 99,
    }
    
    /// <summary>
    /// OLE drag over constants.
    /// </summary>
    public enum OLEDragOverConstants : int {
        
        fpEnter = 0,
        
        fpLeave = 1,
        
        fpOver = 2,
    }
    
    /// <summary>
    /// OLE drop mode constants.
    /// </summary>
    public enum OLEDropModeConstants : int {
        
        fpOLEDropNone = 0,
        
        fpOLEDropManual = 1,
    }
    
    /// <summary>
    /// OLE drop effect constants.
    /// </summary>
    public enum OLEDropModeEffectConstants : int {
        
        fpOLEDropEffectNone = 0,
        
        fpOLEDropEffectCopy = 1,
        
        fpOLEDropEffectMove = 2,
        
        /// <summary>
        /// -2147483648 is int.MinValue, with only the top bit 0x80000000 set. It can be OR-ed with
        /// Copy (1) or Move (2) without overlap, so Copy | Scroll gives -2147483647.
        /// </summary>
        fpOLEDropEffectScroll = -2147483648,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum OperationModeConstants : int {
        
        OperationModeNormal = 0,
        
        OperationModeRead = 1,
        
        OperationModeRow = 2,
        
        OperationModeSingle = 3,
        
        OperationModeMulti = 4,
        
        OperationModeExtended = 5,
        
        /// <summary>Read-only as OperationModeRead (real code unknown; 6 collides with no member).</summary>
        OperationModeReadOnly = 6,
    }
    
    public enum PVGrayAreaMarginTypeConstants : int {
        
        GrayAreaMarginTypeScaled = 0,
        
        GrayAreaMarginTypeActual = 1,
    }
    
    public enum PVPageViewTypeConstants : int {
        
        PageViewTypeWholePage = 0,
        
        PageViewTypeNormalSize = 1,
        
        PageViewTypePercentage = 2,
        
        PageViewTypePageWidth = 3,
        
        PageViewTypePageHeight = 4,
        
        PageViewTypeMultiplePages = 5,
    }
    
    public enum PVScrollBarConstants : int {
        
        ScrollBarShow = 0,
        
        ScrollBarAuto = 1,
        
        ScrollBarHide = 2,
    }
    
    public enum PVZoomStateConstants : int {
        
        ZoomStateIndeterminate = 0,
        
        ZoomStateIn = 1,
        
        ZoomStateOut = 2,
        
        ZoomStateSwitch = 3,
    }
    
    /// <summary>
    /// The nine positions run row by row across a three-by-three grid: upper is 0 to 2, center is 3
    /// to 5 and bottom is 6 to 8. So value / 3 gives the row and value % 3 gives the column;
    /// PositionCenterRight, 5, is row 1, column 2.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum PositionConstants : int {
        
        PositionUpperLeft = 0,
        
        PositionUpperCenter = 1,
        
        PositionUpperRight = 2,
        
        PositionCenterLeft = 3,
        
        PositionCenter = 4,
        
        PositionCenterRight = 5,
        
        PositionBottomLeft = 6,
        
        PositionBottomCenter = 7,
        
        PositionBottomRight = 8,
    }
    
    public enum PrintOrientationConstants : int {
        
        PrintOrientationDefault = 0,
        
        PrintOrientationPortrait = 1,
        
        PrintOrientationLandscape = 2,
    }
    
    public enum PrintPageOrderConstants : int {
        
        PageOrderAuto = 0,
        
        PageOrderDownThenOver = 1,
        
        PageOrderOverThenDown = 2,
    }
    
    public enum PrintTypeConstants : int {
        
        PrintTypeAll = 0,
        
        PrintTypeCellRange = 1,
        
        PrintTypeCurrentPage = 2,
        
        PrintTypePageRange = 3,
    }
    
    /// <summary>
    /// ScrollBarTrackBoth 3 equals Vertical 1 | Horizontal 2. ScrollBarsConstants below puts the
    /// two axes the other way round, so a value cast between these enums swaps the axis.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum ScrollBarTrackConstants : int {
        
        ScrollBarTrackOff = 0,
        
        ScrollBarTrackVertical = 1,
        
        ScrollBarTrackHorizontal = 2,
        
        ScrollBarTrackBoth = 3,
    }
    
    /// <summary>
    /// ScrollBarsBoth 3 equals Horizontal 1 | Vertical 2.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum ScrollBarsConstants : int {
        
        ScrollBarsNone = 0,
        
        ScrollBarsHorizontal = 1,
        
        ScrollBarsVertical = 2,
        
        ScrollBarsBoth = 3,
    }
    
    public enum SortByConstants : int {
        
        SortByRow = 0,
        
        SortByCol = 1,
    }
    
    /// <summary>
    /// Zero is SortKeyOrderNone, so a zero-initialised key order means that key is not sorted.
    /// </summary>
    public enum SortKeyOrderConstants : int {
        
        SortKeyOrderNone = 0,
        
        SortKeyOrderAscending = 1,
        
        SortKeyOrderDescending = 2,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum TextTipConstants : int {
        
        TextTipOff = 0,
        
        TextTipFixed = 1,
        
        TextTipFloating = 2,
        
        TextTipFixedFocusOnly = 3,
        
        TextTipFloatingFocusOnly = 4,
    }
    
    public enum TypeButtonAlignConstants : int {
        
        TypeButtonAlignBottom = 0,
        
        TypeButtonAlignTop = 1,
        
        TypeButtonAlignLeft = 2,
        
        TypeButtonAlignRight = 3,
    }
    
    public enum TypeButtonTypeConstants : int {
        
        TypeButtonTypeNormal = 0,
        
        TypeButtonTypeTwoState = 1,
    }
    
    public enum TypeCheckTextAlignConstants : int {
        
        TypeCheckTextAlignLeft = 0,
        
        TypeCheckTextAlignRight = 1,
    }
    
    public enum TypeCheckTypeConstants : int {
        
        TypeCheckTypeNormal = 0,
        
        TypeCheckTypeThreeState = 1,
    }
    
    /// <summary>
    /// No values are written here, so the members take 0 through 8 in declaration order.
    /// TypeDateFormatMMDDYY is 2, and inserting or reordering a member shifts every later number
    /// the control receives.
    /// </summary>
    public enum TypeDateFormatConstants : int {
        
        TypeDateFormatDDMONYY,
        
        TypeDateFormatDDMMYY,
        
        TypeDateFormatMMDDYY,
        
        TypeDateFormatYYMMDD,
        
        TypeDateFormatYYMM,
        
        TypeDateFormatMMDD,
        
        TypeDateFormatGEEMMDD,
        
        TypeDateFormatGGEEMMDD,
        
        TypeDateFormatGGGGEEMMDD,
    }
    
    /// <summary>
    /// SetNone is 1, not 0, so a zero-initialised field of this type selects lower case.
    /// </summary>
    public enum TypeEditCharCaseConstants : int {
        
        TypeEditCharCaseSetLower = 0,
        
        TypeEditCharCaseSetNone = 1,
        
        TypeEditCharCaseSetUpper = 2,
    }
    
    public enum TypeEditCharSetConstants : int {
        
        TypeEditCharSetASCII = 0,
        
        TypeEditCharSetAlpha = 1,
        
        TypeEditCharSetAlphanumeric = 2,
        
        TypeEditCharSetNumeric = 3,
        
        TypeEditCharSetKanjiOnly = 4,
        
        TypeEditCharSetKanjiOnlyIME = 5,
        
        TypeEditCharSetAllIME = 6,
    }
    
    public enum TypeHAlignConstants : int {
        
        TypeHAlignLeft = 0,
        
        TypeHAlignRight = 1,
        
        TypeHAlignCenter = 2,
    }
    
    /// <summary>
    /// Here the vertical codes run Bottom 0, Center 1, Top 2, while TypeVAlignConstants runs Top 0,
    /// Bottom 1, Center 2. A value cast between the two changes the alignment: Top, 2 here, would
    /// read as Center there.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum TypeTextAlignVertConstants : int {
        
        TypeTextAlignVertBottom = 0,
        
        TypeTextAlignVertCenter = 1,
        
        TypeTextAlignVertTop = 2,
    }
    
    public enum TypeTime24HourConstants : int {
        
        TypeTime24Hour12HourClock = 0,
        
        TypeTime24Hour24HourClock = 1,
        
        TypeTime12HourClockAm = 2,
        
        TypeTime12AmHourClock = 3,
    }
    
    public enum TypeVAlignConstants : int {
        
        TypeVAlignTop = 0,
        
        TypeVAlignBottom = 1,
        
        TypeVAlignCenter = 2,
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum UnitTypeConstants : int {
        
        UnitTypeNormal = 0,
        
        UnitTypeVGABase = 1,
        
        UnitTypeTwips = 2,
    }
    
    /// <summary>
    /// UserResizeBoth 3 equals Columns 1 | Rows 2.
    /// </summary>
    public enum UserResizeConstants : int {
        
        UserResizeNone = 0,
        
        UserResizeColumns = 1,
        
        UserResizeRows = 2,
        
        UserResizeBoth = 3,
        
        /// <summary>Columns resizable as UserResizeColumns (real code unknown; 4 is the next free bit).</summary>
        UserResizeCol = 4,
    }
    
    /// <summary>
    /// Here 0 is UserResizeDefault, while in UserResizeConstants 0 means no resizing and 1 means
    /// columns rather than On. The two enums' values therefore don't interchange.
    /// </summary>
    public enum UserResizeConstants2 : int {
        
        UserResizeDefault = 0,
        
        UserResizeOn = 1,
        
        UserResizeOff = 2,
    }
}
