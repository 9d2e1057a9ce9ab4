// Stand-in for DevComponents DotNetBar (no registry serves it): the panels, labels, buttons, check
// boxes, combo box and text box that lsmain.cs uses, on plain WinForms controls, with only the
// members lsmain.cs sets or calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007, StyleManagerControlled }
    public enum eColorSchemePart { None, PanelText }
    public enum eBorderType { None, SingleLine }
    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eCornerType { Square }
    public enum eButtonColor { BlueWithBackground }

    /// <summary>
    /// One colour of a style: a colour of its own, or a part of the colour scheme.
    /// </summary>
    public class ColorEx
    {
        public Color Color;
        public eColorSchemePart ColorSchemePart;
    }

    /// <summary>
    /// How a PanelEx paints itself: a gradient from BackColor1 to BackColor2 and a border on the
    /// sides that BorderSide names.
    /// </summary>
    public class ItemStyle
    {
        public StringAlignment Alignment;
        public ColorEx BackColor1 = new ColorEx();
        public ColorEx BackColor2 = new ColorEx();
        public ColorEx BorderColor = new ColorEx();
        public ColorEx ForeColor = new ColorEx();
        public int GradientAngle;
        public eBorderType Border;
        public eBorderSide BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom;
    }

    public class ElementStyle
    {
        public eCornerType CornerType;
        public string Class;
        public int PaddingLeft;
        public int PaddingTop;
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor;
        public eDotNetBarStyle ColorSchemeStyle;
        public Color DisabledBackColor;
        public ItemStyle Style = new ItemStyle();

        public PanelEx()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        // Children take these as their ambient colours, so labels sit on the panel's own colour.
        public override Color BackColor
        {
            get { return Style.BackColor1.Color.IsEmpty ? base.BackColor : Style.BackColor1.Color; }
            set { base.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return Style.ForeColor.Color.IsEmpty ? base.ForeColor : Style.ForeColor.Color; }
            set { base.ForeColor = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            Color c1 = !Enabled && !DisabledBackColor.IsEmpty ? DisabledBackColor : BackColor;
            Color c2 = Style.BackColor2.Color.IsEmpty || !Enabled ? c1 : Style.BackColor2.Color;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, c1, c2, Style.GradientAngle))
            {
                e.Graphics.FillRectangle(brush, r);
            }
            if (Style.Border != eBorderType.SingleLine)
            {
                return;
            }
            using (Pen pen = new Pen(Style.BorderColor.Color))
            {
                if ((Style.BorderSide & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, 0, 0, 0, r.Bottom - 1);
                if ((Style.BorderSide & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right - 1, 0, r.Right - 1, r.Bottom - 1);
                if ((Style.BorderSide & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, 0, 0, r.Right - 1, 0);
                if ((Style.BorderSide & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, 0, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle = new ElementStyle();
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable;
        public eDotNetBarStyle Style;
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle = new ElementStyle();
        public eDotNetBarStyle Style;
    }

    /// <summary>
    /// Draws its own items when DrawMode is owner-drawn, as lsmain sets it.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, brush, e.Bounds.X + 2, e.Bounds.Y + 1);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border = new ElementStyle();
        public bool PreventEnterBeep;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
