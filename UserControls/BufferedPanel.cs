/*
 * A Panel whose constructor turns on double buffering and user painting, so redraws happen
 * off-screen and flicker less.
 */
using System.Windows.Forms;
using System.ComponentModel;


namespace UserControls
{
    /// <summary>
    /// This control will hide flickering 
    /// </summary>
    public class BufferedPanel:Panel
    {
        private IContainer components = null;
        public BufferedPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }
        private void AutoScaleMode()
        {
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when InitializeComponent created it, then lets Panel
            // release its own resources.
            if (disposing && components != null)
            { 
                components.Dispose(); 
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
   

}
