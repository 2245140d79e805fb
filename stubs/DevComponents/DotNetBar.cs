// Stand-in for the DevComponents DotNetBar control library, which no package registry serves.
// PanelEx, LabelX and ButtonX are the plain WinForms Panel, Label and Button, with only the members
// and enums that the Designer files set; the styles are kept but not drawn.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eButtonColor { BlueWithBackground }
    public enum eImagePosition { Right }
    public enum eDotNetBarStyle { StyleManagerControlled }
    public enum eBorderType { SingleLine }
    public enum eColorSchemePart { PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public class ColorRef
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public StringAlignment Alignment { get; set; }
        public ColorRef BackColor1 { get; } = new ColorRef();
        public ColorRef BackColor2 { get; } = new ColorRef();
        public ColorRef BorderColor { get; } = new ColorRef();
        public ColorRef ForeColor { get; } = new ColorRef();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public StringAlignment TextAlignment
        {
            get => TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near;
            set => TextAlign = value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
