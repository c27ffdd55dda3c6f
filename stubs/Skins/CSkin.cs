// Stand-in for the CSkin control library (CCWin): plain Windows Forms subclasses with the properties
// the add-in's designers set. The skin properties are only stored; nothing is drawn differently from
// the base Form, Button and ComboBox.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinClass
{
    /// <summary>Visual state of a skinned control.</summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }
}

namespace CCWin.SkinControl
{
    using CCWin.SkinClass;

    /// <summary>How a skinned button paints its background.</summary>
    public enum DrawStyle
    {
        None,
        Img,
        Draw
    }

    /// <summary>A plain Button that stores the CSkin appearance properties.</summary>
    public class SkinButton : Button
    {
        public Color BaseColor { get; set; }
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public DrawStyle DrawType { get; set; }
        public bool InheritColor { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    /// <summary>A plain ComboBox that stores the CSkin watermark text.</summary>
    public class SkinComboBox : ComboBox
    {
        public string WaterText { get; set; }

        /// <summary>
        /// Only called when DrawMode is owner-drawn (the designers set OwnerDrawFixed): draws each
        /// item's display text, so the items are not left blank.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

namespace CCWin
{
    /// <summary>A plain Form that stores the CSkin caption-button properties.</summary>
    public class CCSkinMain : Form
    {
        public Size CloseBoxSize { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public Point ControlBoxOffset { get; set; }
        public int ControlBoxSpace { get; set; }
        public Size MaxSize { get; set; }
        public Image MiniDownBack { get; set; }
        public Image MiniMouseBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public Size MiniSize { get; set; }
    }
}
