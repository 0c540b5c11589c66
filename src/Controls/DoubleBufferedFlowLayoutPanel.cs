/*
 * A FlowLayoutPanel that paints through an off-screen buffer and as a composited window, and
 * repaints itself fully on scroll.
 */
namespace AIM_Controller.Controls
{
    using System.Windows.Forms;

    public class DoubleBufferedFlowLayoutPanel : FlowLayoutPanel
    {
        public DoubleBufferedFlowLayoutPanel()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            // Invalidating the whole panel before the base scroll handling repaints all of it, not
            // only the strip scrolled into view.
            this.Invalidate();
            base.OnScroll(se);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; //WS_EX_COMPOSITED     
                return cp;
            }
        }
    }
}
