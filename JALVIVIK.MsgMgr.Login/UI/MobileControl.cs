/*
 * A ComboBox subclass that combines a country-code picker with an editable phone-number box. It
 * registers dependency properties for the default text, the code, the number and several brushes,
 * and makes WPF use the default style keyed to MobileControl. When the template is applied, it
 * looks up three named parts: the tip text, the editable text box, and a hidden Temp_Label box.
 * Focus and text events on the editable box hide or show the tip, and the m_bTextBoxFocus flag
 * carries the focus state between those handlers. Any text that reaches Temp_Label is trimmed to
 * the part after its last '#' and written to sCodeText, which the login and register views read
 * when they build the full number.
 */
using BelvaTra.UILibrary;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JALVIVIK.MsgMgr.Login.UI
{
    public class MobileControl : ComboBox
    {
        /// <summary>
        /// A static brush shared by every MobileControl, assigned once in the static constructor.
        /// </summary>
        public static SolidColorBrush g_toggleBrush;

        /// <summary>
        /// The static constructor assigns each DependencyProperty field below. Registration must
        /// happen before any instance exists, and each name must be registered only once for this
        /// owner type.
        /// </summary>
        static MobileControl()
        {
            sDefaultTextProperty = DependencyProperty.Register("sDefaultText", typeof(string), typeof(MobileControl), new PropertyMetadata(null, null));
            sCodeTextProperty = DependencyProperty.Register("sCodeText", typeof(string), typeof(MobileControl), new PropertyMetadata(null, null));
            sMobileTextProperty = DependencyProperty.Register("sMobileText", typeof(string), typeof(MobileControl), new PropertyMetadata(null, null));
            DefaultTextColorBrushProperty = DependencyProperty.Register("DefaultTextColorBrush", typeof(SolidColorBrush), typeof(MobileControl), new PropertyMetadata(null, null));
            TextBoxColorBrushProperty = DependencyProperty.Register("TextBoxColorBrush", typeof(SolidColorBrush), typeof(MobileControl), new PropertyMetadata(null, null));
            CodeForgroundProperty = DependencyProperty.Register("CodeForground", typeof(SolidColorBrush), typeof(MobileControl), new PropertyMetadata(null, null));
            TextBoxCaretBrushProperty = DependencyProperty.Register("TextBoxCaretBrush", typeof(SolidColorBrush), typeof(MobileControl), new PropertyMetadata(null, null));
            PopupBackBrushProperty = DependencyProperty.Register("PopupBackBrush", typeof(SolidColorBrush), typeof(MobileControl), new PropertyMetadata(null, null));
            // Without this override the control would take the plain ComboBox style and template,
            // and none of the named parts below would be found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MobileControl), new FrameworkPropertyMetadata(typeof(MobileControl)));
            try
            {
                g_toggleBrush = new SolidColorBrush(Colors.DarkRed);
            }
            catch { }
        }
        public static readonly DependencyProperty sDefaultTextProperty;
        public static readonly DependencyProperty sCodeTextProperty;
        public static readonly DependencyProperty sMobileTextProperty;
        public static readonly DependencyProperty DefaultTextColorBrushProperty;
        public static readonly DependencyProperty TextBoxColorBrushProperty;
        public static readonly DependencyProperty CodeForgroundProperty;


        /// <summary>
        /// 输入栏光标的颜色
        /// </summary>
        public static readonly DependencyProperty TextBoxCaretBrushProperty;
        public static readonly DependencyProperty PopupBackBrushProperty;

        /// <summary>
        /// CLR wrappers over the dependency properties, so that bindings and styles, as well as
        /// code, see the same values.
        /// </summary>
        public string sDefaultText
        {
            get { return (string)GetValue(sDefaultTextProperty); }
            set { SetValue(sDefaultTextProperty, value); }
        }
        public string sCodeText
        {
            get { return (string)GetValue(sCodeTextProperty); }
            set { SetValue(sCodeTextProperty, value); }
        }
        public string sMobileText
        {
            get { return (string)GetValue(sMobileTextProperty); }
            set { SetValue(sMobileTextProperty, value); }
        }
        public SolidColorBrush DefaultTextColorBrush
        {
            get { return (SolidColorBrush)GetValue(DefaultTextColorBrushProperty); }
            set { SetValue(DefaultTextColorBrushProperty, value); }
        }
        public SolidColorBrush TextBoxColorBrush
        {
            get { return (SolidColorBrush)GetValue(TextBoxColorBrushProperty); }
            set { SetValue(TextBoxColorBrushProperty, value); }
        }
        public SolidColorBrush CodeForground
        {
            get { return (SolidColorBrush)GetValue(CodeForgroundProperty); }
            set { SetValue(CodeForgroundProperty, value); }
        }
        public SolidColorBrush TextBoxCaretBrush
        {
            get { return (SolidColorBrush)GetValue(TextBoxCaretBrushProperty); }
            set { SetValue(TextBoxCaretBrushProperty, value); }
        }
        public SolidColorBrush PopupBackBrush
        {
            get { return (SolidColorBrush)GetValue(PopupBackBrushProperty); }
            set { SetValue(PopupBackBrushProperty, value); }
        }
        /// <summary>
        /// Template parts. Each stays null if the template has no element with the expected name
        /// and type.
        /// </summary>
        private TextBox? m_textBox;

        private TextBlock? m_tipText;

        private TextBox? m_tempLabel;

        /// <summary>
        /// True while the editable box has focus. TextChanged reads it to decide whether the tip
        /// should be hidden.
        /// </summary>
        private bool m_bTextBoxFocus = false;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Parts are looked up by name each time the template is applied, so the names must
            // match the ones in the control's template.
            m_tipText = GetTemplateChild("Local_TipText") as TextBlock;
            m_textBox = GetTemplateChild("PART_EditableTextBox") as TextBox;
            m_tempLabel = GetTemplateChild("Temp_Label") as TextBox;
            if (m_textBox != null)
            {
                // Handlers are attached to whichever box the current template supplies. Nothing is
                // detached here, so re-applying a template with the same box would attach the
                // handlers again.
                m_textBox.TextChanged += M_textBox_TextChanged;
                m_textBox.GotFocus += M_textBox_GotFocus;
                m_textBox.LostFocus += M_textBox_LostFocus;
            }
            if (m_tempLabel != null)
            {
                m_tempLabel.TextChanged += new TextChangedEventHandler((object s, TextChangedEventArgs e) =>
                {
                    try
                    {
                        // Example: "China#+086" gives a sCodeText of "+086". Text with no '#'
                        // gives an index of -1, so Substring(0) keeps the whole text.
                        var sText = m_tempLabel.Text;
                        var index = sText.LastIndexOf('#');
                        this.sCodeText = sText.Substring(index + 1);
                    }
                    catch { }
                });
            }
        }

        private void M_textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // When sMobileText is null, the ?. comparison is false and the tip stays hidden.
                // Only an empty string brings the tip back.
                if (this.sMobileText?.Length == 0)
                {
                    // If the template had no tip part, this throws, and the catch skips the rest
                    // of the block, including the reset of the focus flag.
                    this.m_tipText!.Visibility = Visibility.Visible;
                }
                m_bTextBoxFocus = false;
            }
            catch { }
        }

        private void M_textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hides the tip as soon as the box gains focus, whether or not it holds text.
                this.m_tipText!.Visibility = Visibility.Collapsed;
                m_bTextBoxFocus = true;
            }
            catch { }
        }

        private void M_textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Covers text set while the box is not focused, such as text set by code or
                // through a binding. The focus handlers already manage the tip while the user is
                // typing.
                if (!m_bTextBoxFocus && this.Text.Length > 0)
                {
                    this.m_tipText!.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
        }
    }
}
