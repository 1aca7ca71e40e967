using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Backup.Tests
{
    [Collection("AppPath")]
    public class TabControlExTests
    {
        [Fact]
        public void PaintsTabPicturesOverItsGradient()
        {
            using (var form = new Form { Size = new Size(500, 400) })
            {
                var tabs = new TabControlEx { Dock = DockStyle.Fill };
                for (int i = 0; i < 4; i++)
                    tabs.TabPages.Add(new TabPage("page" + i));
                tabs.SetControlType(1);
                form.Controls.Add(tabs);
                form.Show();
                using (var bmp = new Bitmap(tabs.Width, tabs.Height))
                {
                    // The layout of one paint rests on the tab rectangles stored by the paint before it.
                    tabs.DrawToBitmap(bmp, tabs.ClientRectangle);
                    tabs.DrawToBitmap(bmp, tabs.ClientRectangle);
                    Rectangle second = tabs.GetTabRect(1);
                    Rectangle last = tabs.GetTabRect(3);
                    // The tab pictures are the blank white placeholder, drawn at the top of each tab rectangle.
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(second.Left + 10, second.Top + 4).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(last.Left + 10, last.Top + 4).ToArgb());
                    // Below the last tab the light blue gradient fills the strip.
                    Color below = bmp.GetPixel(last.Left + 10, last.Bottom + 40);
                    Assert.True(below.B > below.R && below.R > 200, below.ToString());
                }
            }
        }
    }
}
