/*
 * Defines the data that describes a message dialog. DialogWindowParams fixes the text and caption,
 * and leaves the image, standard button set, default button, custom buttons, option key and check
 * box text as settable properties. DialogButton describes one custom button by its label, an
 * optional MessageBoxResult and whether it acts as cancel. DialogWindowImage wraps a VectorIcon
 * and offers four shared instances for error, warning, info and question.
 */
using System.ComponentModel;
using System.Windows;

using Common;
using Common.WPF;

namespace Prirodor.Base.UI
{
    public sealed class DialogButton
    {
        private readonly string content;
        private readonly MessageBoxResult? result;
        private readonly bool isCancel;

        public string Content
        {
            get { return content; }
        }

        public MessageBoxResult? Result
        {
            get { return result; }
        }

        public bool IsCancel
        {
            get { return isCancel; }
        }

        public DialogButton(string content, MessageBoxResult? result = null, bool isCancel = false)
        {
            // A blank or whitespace-only label is rejected here, so every button has visible
            // content.
            if (string.IsNullOrWhiteSpace(content)) throw new ArgumentNullOrWhiteSpaceException("content");

            this.content = content;
            this.result = result;
            this.isCancel = isCancel;
        }
    }

    public sealed class DialogWindowImage : INotifyPropertyChanged
    {
        /// <summary>
        /// These four instances are shared by every caller; the icon is set only in the
        /// constructor, so they never change.
        /// </summary>
        public static readonly DialogWindowImage Error = new DialogWindowImage(VectorIcon.Error);
        public static readonly DialogWindowImage Warning = new DialogWindowImage(VectorIcon.Warning);
        public static readonly DialogWindowImage Info = new DialogWindowImage(VectorIcon.Info);
        public static readonly DialogWindowImage Question = new DialogWindowImage(VectorIcon.Question);

        private readonly VectorIcon icon;

        public VectorIcon Icon { get { return icon; } }

        public event PropertyChangedEventHandler PropertyChanged;

        public DialogWindowImage(VectorIcon icon)
        {
            this.icon = icon;
        }
    }

    public sealed class DialogWindowParams
    {
        private readonly string text;
        private readonly string caption;
        private DialogWindowImage image;
        /// <summary>
        /// Buttons and DefaultButton are nullable so a caller can leave them unset, and
        /// CustomButtons is a separate array assigned on its own.
        /// </summary>
        private MessageBoxButton? buttons;
        private MessageBoxResult? defaultButton;
        private DialogButton[] customButtons;
        private Options.OptionKey settingKey;
        private string checkBoxText;

        public string Text { get { return text; } }

        public string Caption { get { return caption; } }

        public DialogWindowImage Image
        {
            get { return image; }
            set { image = value; }
        }

        public MessageBoxButton? Buttons
        {
            get { return buttons; }
            set { buttons = value; }
        }

        public MessageBoxResult? DefaultButton
        {
            get { return defaultButton; }
            set { defaultButton = value; }
        }

        public DialogButton[] CustomButtons
        {
            get { return customButtons; }
            set { customButtons = value; }
        }

        public Options.OptionKey SettingKey
        {
            get { return settingKey; }
            set { settingKey = value; }
        }

        public string CheckBoxText
        {
            get { return checkBoxText; }
            set { checkBoxText = value; }
        }

        /// <summary>
        /// Only text and caption are fixed at construction, and neither is checked for null; every
        /// other setting is assigned through its property afterwards.
        /// </summary>
        public DialogWindowParams(string text, string caption)
        {
            this.text = text;
            this.caption = caption;
        }
    }
}
