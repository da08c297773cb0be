/*
 * A button that draws a check box glyph near its top-right corner and keeps its own checked flag.
 * A press inside the glyph flips the flag and repaints, without passing the press to the base
 * handler. A press anywhere else acts as an ordinary button press. Hit-testing and painting both
 * use the same rectangle calculation, so the clickable area matches what is drawn.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace POSRest
{
    public class ButtonWithCheckBox : Button
    {
        public Boolean OptionChecked { get; set; }
        // Toggle OptionChecked state when user clicks in that button's check box
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.GetCheckBoxRectangle().Contains(e.Location))
            {
                this.OptionChecked = !this.OptionChecked;
                // Invalidating triggers OnPaint, which redraws the glyph in its new state.
                this.Invalidate();
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            CheckBoxRenderer.DrawCheckBox(e.Graphics,
            this.GetCheckBoxRectangle().Location,
            OptionChecked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
        }

        // Get rectangle in top right part of button, to use as a checkbox
        private Rectangle GetCheckBoxRectangle()
        {
            Rectangle rect = Rectangle.Empty;
            using (var g = this.CreateGraphics())
            {
                Size glyphSize = CheckBoxRenderer.GetGlyphSize(g, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                // The glyph is inset 8 pixels from the right and top edges, e.g. a 100-wide client
                // with a 13-wide glyph gives x = 100 - 13 - 8 = 79.
                rect = new Rectangle(new Point(this.ClientSize.Width - glyphSize.Width - 8, 8), glyphSize);
            }
            return rect;
        }


    }
}
