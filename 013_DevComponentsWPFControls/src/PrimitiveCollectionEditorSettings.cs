using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Edits a collection of simple values as one comma-separated string; for example, the list {1,
    /// 2, 3} is shown as "1, 2, 3".
    /// </summary>
    public class PrimitiveCollectionEditorSettings : EditorSettings
    {
        #region PropertyValueConverter

        private class PrimitivesListValueConverter : PropertyToStringValueConverter
        {
            #region IValueConverter

            public override object Convert(object rawValue, Type targetType, object parameter, CultureInfo culture)
            {
                var es = (PrimitiveCollectionEditorSettings) ((EditingContentControl) parameter).EditorSettings;

                // Once Text has been set and in-cell editing is off, that fixed text is shown in
                // place of the joined values.
                if (!es.IsInCellEditingEnabled && es._Text != UNSET_TEXT)
                {
                    return es.Text;
                }

                // Iterate values...
                var lst = rawValue as IList;
                if (lst != null && lst.Count > 0)
                {
                    var result = new StringBuilder();
                    foreach (object o in lst)
                    {
                        result.Append(o);
                        result.Append(", ");
                    }

                    string s = result.ToString();
                    // Strips the trailing ", " added after the last item; for example, "a, b, "
                    // becomes "a, b".
                    if (s.Length > 0)
                        return s.Remove(s.Length - 2);
                }
                return string.Empty;
            }


            public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var contentControl = (EditingContentControl) parameter;
                var es = (PrimitiveCollectionEditorSettings) contentControl.EditorSettings;

                // The existing list is reused and cleared in place once every piece has converted; a
                // new instance of PropertyType is created only when the content is not a list.
                var lst = contentControl.Content as IList;
                if (lst == null && es.PropertyType != null)
                    lst = Activator.CreateInstance(es.PropertyType) as IList;
                if (lst == null)
                    return null;

                // Empty and placeholder inputs return null and also leave the existing list empty.
                var strValue = (string) value;
                if (string.IsNullOrEmpty(strValue) || strValue == es.Text)
                {
                    lst.Clear();
                    return null;
                }

                Type memberType = (es.PropertyType != null)
                                      ? es.PropertyType.GetCollectionMemberType()
                                      : lst.GetType().GetCollectionMemberType();
                // Empty pieces are dropped, so "1,,2" yields two values; a piece that is only
                // spaces trims to "" and is kept only when the members are strings.
                string[] valuesStrings = strValue.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
                var items = new ArrayList();
                if (valuesStrings.Length > 0)
                {
                    object convertedObject;
                    foreach (string item in valuesStrings)
                    {
                        if (memberType != typeof (string) && item.Trim().Length == 0)
                            continue;
                        convertedObject = item.Trim();
                        if (memberType != typeof (string))
                            convertedObject = System.Convert.ChangeType(convertedObject, memberType);
                        items.Add(convertedObject);
                    }
                }
                lst.Clear();
                foreach (object item in items)
                    lst.Add(item);
                return lst;
            }

            #endregion
        }

        #endregion

        #region Members
        /// <summary>
        /// Marks that Text was never assigned, so that an assigned null can be told apart from an
        /// unset value; Text reports this marker as null.
        /// </summary>
        private const string UNSET_TEXT = "Unset Text";
        private static readonly PrimitivesListValueConverter _DefaultValueConverter = new PrimitivesListValueConverter();

        private string _Text = UNSET_TEXT;

        #endregion

        #region Constructor
        public PrimitiveCollectionEditorSettings()
        {
            InitialHeight = 90;
            // NaN lets the width come from layout instead of a fixed value.
            InitialWidth = double.NaN;
            ToStringValueConverter = _DefaultValueConverter;
            IsInCellEditingEnabled = false;
        }
        #endregion

        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultPrimitiveTypeCollectionEditorStyleKey; }
        }

        #region Text Property
        public string Text
        {
            get { return (_Text != UNSET_TEXT) ? _Text : null; }
            set { _Text = value; }
        }
        #endregion

        #region TrimWhiteSpace

        /// <summary>
        /// Gets or sets whether to trim white space around values.
        /// </summary>
        public bool TrimWhiteSpace { get; set; }

        #endregion

        #region Initial Window Size

        /// <summary>
        /// The initial window size of the new item window.
        /// </summary>
        public double InitialWidth { get; set; }

        /// <summary>
        /// The initial window size of the new item window.
        /// </summary>
        public double InitialHeight { get; set; }

        #endregion
    }
}
