using System;

namespace DevComponents.WPF.Controls
{
    public enum AdvGridHeaderCornerClickBehavior
    {
        Auto,
        NotClickable,
        SelectAllColumns,
        Custom,
    }

    public enum AdvGridRowDetailsShowMode
    {
        ShowAll,
        ShowNone,
        ShowWhenRowSelected,
        ShowWithToggleButton,
    }

    public enum AdvGridSelectionUnit
    {
        None,
        Cell,
        Row,
        CellOrRowHeader,
    }

    /// <summary>
    /// A combined flag value requires every selected rule, e.g. SameLevel | SameType = 5. AnyNode
    /// is 0, so it cannot be tested with HasFlag.
    /// </summary>
    [Flags]
    public enum AdvTreeMultiSelectRule
    {
        AnyNode = 0,
        SameLevel = 1,
        SameParent = 2,
        SameType = 4,
        SameColumn = 8,
    }

    public enum AdvTreeNodeCheckBoxType
    {
        None,
        TwoState,
        ThreeState,
    }

    public enum AdvTreeNodeExpanderButtonType
    {
        Triangle,
        PlusMinus,
        Custom,
    }

    public enum AdvTreeNodeInheritsColumnsMode
    {
        IfColumnDataPresent,
        Always,
        Never,
    }

    public enum AdvTreeNodeSearchMethod
    {
        DataTraversal,
        NodeTraversal,
    }

    public enum AdvTreeSelectionBoxType
    {
        None,
        Full,
        Contained,
    }

    public enum AdvTreeVisualStyle
    {
        Default,
        WindowsExplorer,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
    }

    public enum AnimatableIsOpenState
    {
        Open,
        Opening,
        Closed,
        Closing,
    }

    /// <summary>
    /// ReadOnly and FreeText are separate bits; DontConvertCase (4) is combined with one of them.
    /// Off is 0, so test with equality, not HasFlag.
    /// </summary>
    [Flags]
    public enum AutoCompleteOptions
    {
        Off = 0,
        ReadOnly = 1,
        FreeText = 2,
        DontConvertCase = 4,
    }

    public enum BeginEditTriggerMode
    {
        Click,
        ClickSelected,
        ClickOrKeyDown,
        ClickOrKeyDownSelected,
        DoubleClick,
        DoubleClickSelected,
        DoubleClickOrKeyDown,
        DoubleClickOrKeyDownSelected,
        GotFocus,
        Manual,
    }

    public enum CircularProgressControlMode
    {
        Percent,
        Endless,
    }

    public enum CircularProgressControlType
    {
        Custom,
        Basic,
        Pie,
        Line,
        Line3,
        Dot,
        Dot3,
        Wedge,
        Cone,
        Content,
        Pod,
        VanishingDot,
    }

    public enum CollectionEditorType
    {
        PropertyGrid,
        DataForm,
        InPlaceSingleValue,
    }

    public enum ColorControlAutoToolTipOption
    {
        None,
        HsvOrHsl,
        Argb,
        All,
    }

    public enum ColumnHeaderClickBehavior
    {
        Nothing,
        SortByColumn,
        SortByColumnWithClear,
        SelectColumn,
        Custom,
    }

    /// <summary>
    /// Menu entries combine bitwise, e.g. Pin | Sort = 5; None (0) shows no entries.
    /// </summary>
    [Flags]
    public enum ColumnHeaderContextMenuOptions
    {
        None = 0,
        Pin = 1,
        Group = 2,
        Sort = 4,
        Hide = 8,
    }

    public enum ColumnPin
    {
        NotPinned,
        Left,
        Right,
    }

    public enum ColumnRenderDataInvlidatedReason
    {
        None,
        CollectionChanged,
        ColumnPixelWidthChanged,
        ColumnPinChanged,
        ColumnVisibility,
        ColumnIsVirtualizedChanged,
        ColumnGroupByLevel,
        ColumnFilter,
        ColumnSort,
        ColumnSortPriorityLevel,
        ColumnIndex,
    }

    public enum ColumnSort
    {
        None,
        Ascending,
        Descending,
        Unsortable,
    }

    public enum CustomChromeStyle
    {
        Default,
        Office2013,
        Windows10,
    }

    /// <summary>
    /// GotFocus is 0, so it is the default and cannot be detected with HasFlag; the other triggers
    /// combine as bits.
    /// </summary>
    [Flags]
    public enum DataFormFieldBeginEditTrigger
    {
        GotFocus = 0,
        MouseDownFocused = 1,
        TextInput = 2,
        EnterKeyDown = 4,
    }

    public enum DataFormFieldEnterKeyAction
    {
        None,
        CommitEdit,
        CommitAndEndEdit,
        CommitAndMoveNext,
    }

    public enum DropAction
    {
        Move,
        Copy,
    }

    public enum EditEndingAction
    {
        Commit,
        Cancel,
    }

    public enum EnumPickerEmulationMode
    {
        ComboBox,
        ListBox,
        None,
    }

    public enum InRowContentRelativePosition
    {
        BelowProperty,
        CategoryEnd,
    }

    public enum InsertionAdornerLineCapPosition
    {
        Both,
        Start,
        End,
        None,
    }

    public enum InsertionAdornerMode
    {
        InsertAfter,
        InsertBefore,
        InsertInto,
    }

    public enum LayoutUnit
    {
        Logical,
        Pixel,
    }

    public enum MenuItemClickAction
    {
        Nothing,
        CloseMenu,
        CloseSubmenu,
    }

    public enum MouseSelectMode
    {
        Left,
        Right,
        Both,
    }

    public enum MultiWindowSupportOption
    {
        Default,
        SingleWindowWithPopup,
        MultipleWindows,
    }

    public enum NavigationDirection
    {
        Up,
        Down,
        Left,
        Right,
    }

    public enum Office2010SkinColor
    {
        None,
        Blue,
        Silver,
        Black,
    }

    public enum PasswordOption
    {
        PlainText,
        HidePassword,
        SecurePassword,
        SecurePasswordBindable,
    }

    public enum PinnedColumnSeparatorVisiblityOption
    {
        HeaderAndRows,
        HeaderOnly,
        HeaderOnlyWhenGrouping,
    }

    /// <summary>
    /// Each state is its own bit so several states can hot-track at once, e.g. Started | Active =
    /// 10.
    /// </summary>
    [Flags]
    public enum ProgressStepHotTrackMode
    {
        None = 0,
        NotStarted = 1,
        Started = 2,
        Completed = 4,
        Active = 8,
        PriorToActive = 16,
        Any = 32,
    }

    public enum PropertyGridExpanderAlignment
    {
        LeftMargin,
        Indented,
    }

    public enum PropertySorting
    {
        Unsorted,
        Ascending,
        Descending,
    }

    public enum RadialMenuColorTheme
    {
        Default,
        Red,
        Blue,
        Green,
        Orange,
        Yellow,
        Purple,
    }

    internal enum RadialMenuMode
    {
        Button,
        ContextMenu,
    }

    public enum RowPin
    {
        NotPinned,
        Top,
        Bottom,
    }

    public enum ScrollMode
    {
        Normal,
        ByItem,
        ByItemBottomFlush,
    }

    /// <summary>
    /// OnFocused | OnLoaded = 3 selects all text in both cases.
    /// </summary>
    [Flags]
    public enum SelectAllOption
    {
        None = 0,
        OnFocused = 1,
        OnLoaded = 2,
    }

    public enum TextBoxFocusAction
    {
        None,
        SelectAll,
        DeleteAll,
    }

    public enum ToastNotificationGlowColor
    {
        Default,
        Custom,
        Red,
        Blue,
        Green,
        Orange,
        Purple,
        Yellow,
        Teal,
        None,
        Black,
        Gray,
        Silver,
        Cyan,
        Magenta,
    }

    public enum ToggleSwitchContentPlacement
    {
        Center,
        Left,
        Right,
        Top,
        Bottom,
    }

    public enum ValidationErrorNotificationType
    {
        None,
        MessageBox,
        ErrorTemplate,
    }

    public enum VirtualizingMode
    {
        None,
        Recycling,
    }

    /// <summary>
    /// Names the styles that can be loaded; any value added needs a matching resource set.
    /// </summary>
    public enum VisualStyle
    {
        Default,
        WindowsExplorer,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
        VisualStudio2010,
        Office2013White,
        Office2013LightGray,
        Office2013DarkGray,
        Office2016Colorful,
        Office2016White,
        Office2016DarkGray,
    }

    public enum VisualStyleLoadOption
    {
        ElementLevel,
        ApplicationLevel,
    }

    public enum WizardButtonState
    {
        Auto,
        Disabled,
        Enabled,
        Hidden,
    }

    public enum WizardMethodInvocationTrigger
    {
        None,
        Next,
        Back,
        Finish,
        Cancel,
        Help,
    }
}
