/*
 * Paints the captions of tabControl1's three tab headers itself, as a black outline with bold
 * Peru-coloured Tahoma text.
 */
using System.Drawing;

using System.Windows.Forms;

namespace AlviLin.WifiSamurai
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each call redraws all three headers (indexes 0, 1 and 2) with fixed captions, whichever
        /// tab the event is for.
        /// </summary>
        private void DrawOnTab(object sender, DrawItemEventArgs e)
        {
            Graphics graph = e.Graphics;
            Pen blackPen = new Pen(Color.Black);
            Font drawFont = new Font( "Tahoma" , 8, FontStyle.Bold );
            SolidBrush drawBrush = new SolidBrush( Color.Peru);

            Rectangle rect = this.tabControl1.GetTabRect(0);
            graph.DrawRectangle(blackPen, rect);
            graph.DrawString("Sync Settings", drawFont, drawBrush, rect);

            rect = this.tabControl1.GetTabRect(1);
            graph.DrawRectangle(blackPen, rect);
            graph.DrawString("WiFi", drawFont, drawBrush, rect);

            rect = this.tabControl1.GetTabRect(2);
            graph.DrawRectangle(blackPen, rect);
            graph.DrawString("Info", drawFont, drawBrush, rect);

            // The pen, font and brush are created anew on every paint, so they are disposed here.
            blackPen.Dispose();
            drawFont.Dispose();
            drawBrush.Dispose();

        }


    }
}
