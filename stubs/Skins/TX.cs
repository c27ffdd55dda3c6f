// Stand-in for the TX control library (TX.Framework.WindowUI.Controls): plain Windows Forms subclasses
// with the properties the add-in's designers set. The extra properties are only stored; nothing is
// drawn differently from the base controls.
using System.Drawing;
using System.Windows.Forms;

namespace TX.Framework.WindowUI.Controls
{
    /// <summary>A plain Button (the designers set only Button properties, Image included).</summary>
    public class TXButton : Button
    {
    }

    /// <summary>A plain CheckBox (the designers set only CheckBox properties).</summary>
    public class TXCheckBox : CheckBox
    {
    }

    /// <summary>A plain ComboBox (the designers set only ComboBox properties).</summary>
    public class TXComboBox : ComboBox
    {
    }

    /// <summary>A plain RadioButton that stores the radii of the TX check mark.</summary>
    public class TXRadioButton : RadioButton
    {
        public int MaxRadius { get; set; }
        public int MinRadius { get; set; }
    }

    /// <summary>A plain TabControl that stores the TX tab colours, caption font and corner radius.</summary>
    public class TXTabControl : TabControl
    {
        public Color BaseTabColor { get; set; }
        public Color BorderColor { get; set; }
        public Font CaptionFont { get; set; }
        public Color CheckedTabColor { get; set; }
        public Color HeightLightTabColor { get; set; }
        public int TabCornerRadius { get; set; }
    }

    /// <summary>
    /// A plain TextBox (the designers use its Text and PasswordChar) that stores the TX border, icon
    /// and validation properties.
    /// </summary>
    public class TXTextBox : TextBox
    {
        public Color BorderColor { get; set; }
        public Color HeightLightBolorColor { get; set; }
        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool Required { get; set; }

        /// <summary>
        /// The designer sets Color.Transparent (the real control is a transparent frame around an
        /// inner text box); a TextBox rejects non-opaque colours, so those reset to the default.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value.A < 255 ? Color.Empty : value; }
        }
    }
}
