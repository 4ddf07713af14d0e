// Stand-in for MRG.Controls.UI.LoadingCircle, which no package registry here serves:
// a plain spinner control whose Active turns the spinning on and off.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            MacOSX,
            Firefox,
            IE7,
            Custom
        }

        readonly Timer timer = new Timer();
        int step;
        bool active;
        StylePresets stylePreset = StylePresets.Custom;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Color = Color.DarkGray;
            InnerCircleRadius = 5;
            OuterCircleRadius = 11;
            NumberSpoke = 12;
            SpokeThickness = 2;
            RotationSpeed = 80;
            timer.Tick += delegate { step = (step + 1) % Math.Max(1, NumberSpoke); Invalidate(); };
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                timer.Interval = Math.Max(1, RotationSpeed);
                timer.Enabled = value;
                Invalidate();
            }
        }

        public Color Color { get; set; }
        public int InnerCircleRadius { get; set; }
        public int OuterCircleRadius { get; set; }
        public int NumberSpoke { get; set; }
        public int SpokeThickness { get; set; }
        public int RotationSpeed { get; set; }

        /// <summary>
        /// Only stored and repainted in this stub; the library's LoadingCircle preset also sets the
        /// spoke count, thickness and radii.
        /// </summary>
        public StylePresets StylePreset
        {
            get { return stylePreset; }
            set { stylePreset = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int spokes = Math.Max(1, NumberSpoke);
            PointF centre = new PointF(Width / 2f, Height / 2f);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < spokes; i++)
            {
                double angle = 2 * Math.PI * i / spokes;
                int shade = active ? 255 * ((i - step + spokes) % spokes + 1) / spokes : 80;
                using (Pen pen = new Pen(Color.FromArgb(shade, Color), SpokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen,
                        centre.X + (float)(InnerCircleRadius * Math.Cos(angle)), centre.Y + (float)(InnerCircleRadius * Math.Sin(angle)),
                        centre.X + (float)(OuterCircleRadius * Math.Cos(angle)), centre.Y + (float)(OuterCircleRadius * Math.Sin(angle)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
