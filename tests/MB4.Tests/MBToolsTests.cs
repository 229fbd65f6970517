/*
 * Checks that ControlMove shifts a control by the mouse offset only under the asserted conditions,
 * and that kompas turns its arrow clockwise to the heading.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MB4.Tests
{
    public class MBToolsTests
    {
        readonly MBTools MBT = new MBTools();

        [Fact]
        public void ControlMove_drags_with_the_left_button_within_200_pixels()
        {
            Control c = new Control { Location = new System.Drawing.Point(10, 10) };
            // The mouse offset (5,-7) is added to (10,10), giving (15,3).
            MBT.ControlMove(c, new MouseEventArgs(MouseButtons.Left, 0, 5, -7, 0), "Left");
            Assert.Equal(new System.Drawing.Point(15, 3), c.Location);
            // Neither this 200-pixel offset nor the right-button call moves the control.
            MBT.ControlMove(c, new MouseEventArgs(MouseButtons.Left, 0, 200, 0, 0), "Left");
            MBT.ControlMove(c, new MouseEventArgs(MouseButtons.Right, 0, 5, 5, 0), "Right");
            Assert.Equal(new System.Drawing.Point(15, 3), c.Location);
        }

        [Fact]
        public void Kompas_turns_the_arrow_clockwise_to_the_heading()
        {
            // At 90 the head points right and the tail runs left; nothing is drawn below the centre.
            Bitmap b = MBT.kompas(90);
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(100, 60).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), b.GetPixel(20, 60).ToArgb());
            Assert.Equal(Color.White.ToArgb(), b.GetPixel(60, 60).ToArgb());
            // Alpha 0 means that pixel was left transparent.
            Assert.Equal(0, b.GetPixel(60, 100).A);
        }
    }
}
