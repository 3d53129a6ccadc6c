// Stand-in for Sirenix Odin Inspector's attributes (inspector-only markers; nothing reads them here).
using System;

namespace Sirenix.OdinInspector
{
    public enum TitleAlignments { Left, Centered, Right, Split }

    public enum InfoMessageType { None, Info, Warning, Error }

    public enum InlineEditorModes { GUIAndHeader, GUIOnly, GUIAndPreview, SmallPreview, LargePreview, FullEditor }

    public enum InlineEditorObjectFieldModes { Boxed, Foldout, Hidden, CompletelyHidden }

    public enum ObjectFieldAlignment { Left, Center, Right }

    #region Groups

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class BoxGroupAttribute : Attribute
    {
        /// <summary>
        /// Every argument is dropped, so ShowLabel and CenterLabel stay false even when showLabel
        /// is left at its default of true; Odin's attribute keeps the group name and these flags.
        /// </summary>
        public BoxGroupAttribute(string group, bool showLabel = true, bool centerLabel = false, float order = 0) { }
        public bool ShowLabel { get; set; }
        public bool CenterLabel { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class FoldoutGroupAttribute : Attribute
    {
        public FoldoutGroupAttribute(string groupName, float order = 0) { }
        /// <summary>
        /// The expanded argument is dropped, so Expanded stays false unless it is set by name;
        /// Odin's attribute takes Expanded from this argument.
        /// </summary>
        public FoldoutGroupAttribute(string groupName, bool expanded, float order = 0) { }
        public bool Expanded { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TitleGroupAttribute : Attribute
    {
        public TitleGroupAttribute(string title, string subtitle = null, TitleAlignments alignment = TitleAlignments.Left,
                                   bool horizontalLine = true, bool boldTitle = true, bool indent = false, float order = 0) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class VerticalGroupAttribute : Attribute
    {
        public VerticalGroupAttribute(string groupId, float order = 0) { }
        public float PaddingTop { get; set; }
        public float PaddingBottom { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class HorizontalGroupAttribute : Attribute
    {
        /// <summary>
        /// The width and margins are dropped, so MarginLeft and MarginRight stay 0 unless they are
        /// set by name; Odin's attribute stores them from these arguments.
        /// </summary>
        public HorizontalGroupAttribute(string group, float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0) { }
        public HorizontalGroupAttribute(float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0) { }
        public float LabelWidth { get; set; }
        public float MarginLeft { get; set; }
        public float MarginRight { get; set; }
    }

    #endregion

    #region Labels and layout

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TitleAttribute : Attribute
    {
        /// <summary>
        /// The arguments are dropped, so Bold stays false and TitleAlignment stays Left even though
        /// bold defaults to true; Odin's attribute sets both from the constructor.
        /// </summary>
        public TitleAttribute(string title, string subtitle = null, TitleAlignments titleAlignment = TitleAlignments.Left,
                              bool horizontalLine = true, bool bold = true) { }
        public bool Bold { get; set; }
        public TitleAlignments TitleAlignment { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LabelTextAttribute : Attribute
    {
        public LabelTextAttribute(string text) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class SuffixLabelAttribute : Attribute
    {
        /// <summary>
        /// The label and overlay are dropped, so Overlay stays false unless it is set by name;
        /// Odin's attribute keeps both.
        /// </summary>
        public SuffixLabelAttribute(string label, bool overlay = false) { }
        public bool Overlay { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LabelWidthAttribute : Attribute
    {
        public LabelWidthAttribute(float width) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class InfoBoxAttribute : Attribute
    {
        public InfoBoxAttribute(string message, InfoMessageType infoMessageType = InfoMessageType.Info, string visibleIfMemberName = null) { }
        public InfoBoxAttribute(string message, string visibleIfMemberName) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class PropertyTooltipAttribute : Attribute
    {
        public PropertyTooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(float order = 0) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TableColumnWidthAttribute : Attribute
    {
        /// <summary>
        /// The resizable argument is dropped, so Resizable stays false even though the argument
        /// defaults to true; Odin's attribute stores it.
        /// </summary>
        public TableColumnWidthAttribute(int width, bool resizable = true) { }
        public bool Resizable { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TableListAttribute : Attribute
    {
        public bool AlwaysExpanded { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ListDrawerSettingsAttribute : Attribute
    {
        public bool DraggableItems { get; set; }
        public bool Expanded { get; set; }
        public bool IsReadOnly { get; set; }
        public string ListElementLabelName { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class InlineEditorAttribute : Attribute
    {
        /// <summary>
        /// Both modes are dropped, so ObjectFieldMode stays Boxed, the enum's first value, unless
        /// it is set by name; Odin's attribute takes it from the objectFieldMode argument.
        /// </summary>
        public InlineEditorAttribute(InlineEditorModes inlineEditorMode = InlineEditorModes.GUIAndHeader,
                                     InlineEditorObjectFieldModes objectFieldMode = InlineEditorObjectFieldModes.Boxed) { }
        public bool Expanded { get; set; }
        public InlineEditorObjectFieldModes ObjectFieldMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class PreviewFieldAttribute : Attribute
    {
        public PreviewFieldAttribute() { }
        public PreviewFieldAttribute(float height) { }
        public PreviewFieldAttribute(float height, ObjectFieldAlignment alignment) { }
        public PreviewFieldAttribute(ObjectFieldAlignment alignment) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MultiLinePropertyAttribute : Attribute
    {
        public MultiLinePropertyAttribute(int lines = 3) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class ShowInInspectorAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class HideLabelAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class InlinePropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class HideMonoScriptAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class HideReferenceObjectPickerAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class HideInTablesAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class EnableGUIAttribute : Attribute { }

    #endregion

    #region Conditions and validation

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, bool animate = true) { }
        public ShowIfAttribute(string condition, object optionalValue, bool animate = true) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class HideIfAttribute : Attribute
    {
        public HideIfAttribute(string condition, bool animate = true) { }
        public HideIfAttribute(string condition, object optionalValue, bool animate = true) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class EnableIfAttribute : Attribute
    {
        public EnableIfAttribute(string condition) { }
        public EnableIfAttribute(string condition, object optionalValue) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class OnValueChangedAttribute : Attribute
    {
        public OnValueChangedAttribute(string action, bool includeChildren = false) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ValueDropdownAttribute : Attribute
    {
        public ValueDropdownAttribute(string valuesGetter) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class PropertyRangeAttribute : Attribute
    {
        public PropertyRangeAttribute(double min, double max) { }
        public PropertyRangeAttribute(string minGetter, double max) { }
        public PropertyRangeAttribute(double min, string maxGetter) { }
        public PropertyRangeAttribute(string minGetter, string maxGetter) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MinMaxSliderAttribute : Attribute
    {
        public MinMaxSliderAttribute(float minValue, float maxValue, bool showFields = false) { }
        public MinMaxSliderAttribute(float minValue, string maxValueGetter, bool showFields = false) { }
        public MinMaxSliderAttribute(string minValueGetter, float maxValue, bool showFields = false) { }
        public MinMaxSliderAttribute(string minValueGetter, string maxValueGetter, bool showFields = false) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MinValueAttribute : Attribute
    {
        public MinValueAttribute(double minValue) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MaxValueAttribute : Attribute
    {
        public MaxValueAttribute(double maxValue) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class ReadOnlyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class RequiredAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class HideInEditorModeAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class HideInPlayModeAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class SceneObjectsOnlyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class AssetsOnlyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class FolderPathAttribute : Attribute { }

    #endregion

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ButtonAttribute : Attribute
    {
        public ButtonAttribute() { }
        public ButtonAttribute(string name) { }
    }
}
