// Stands in for the ExtendedDotNET progress bar control (ExtendedDotNET.dll), which no registry serves: a
// painted progress bar with a caption, with only the members WebM sets. Written from WebM's calls only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ExtendedDotNET.Controls.Progress
{
    /// <summary>Percent draws "NN%"; None draws the Caption text.</summary>
    public enum ProgressCaptionMode { None, Percent }
    public enum ProgressBarEdge { None, Rounded }
    /// <summary>Standard lays a light band (FloodPercentage of the height) over the top of the bar; Simple does not.</summary>
    public enum ProgressFloodStyle { Standard, Simple }
    public enum ProgressBarDirection { Horizontal, LeftToRight }
    /// <summary>Solid fills with MainColor; RepeatedGradient repeats a MainColor to SecondColor gradient.</summary>
    public enum ProgressStyle { Solid, RepeatedGradient }

    public class ProgressBar : Control
    {
        int value, minimum, maximum = 100;

        public ProgressBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Caption = "";
            CaptionMode = ProgressCaptionMode.Percent;
            CaptionColor = Color.Black;
            CaptionShadowColor = Color.White;
            MainColor = Color.SteelBlue;
            SecondColor = Color.White;
            ProgressBackColor = Color.White;
            Edge = ProgressBarEdge.Rounded;
            EdgeColor = Color.Gray;
            EdgeLightColor = Color.LightGray;
            EdgeWidth = 1;
            BarOffset = 1;
            DashWidth = 5;
            DashSpace = 2;
            FloodPercentage = 0.2f;
            ShadowOffset = 1;
            Step = 1;
            TextAntialias = true;
        }

        public int BarOffset { get; set; }
        public string Caption { get; set; }
        public Color CaptionColor { get; set; }
        public ProgressCaptionMode CaptionMode { get; set; }
        public Color CaptionShadowColor { get; set; }
        /// <summary>When true, pressing or dragging the left button sets Value.</summary>
        public bool ChangeByMouse { get; set; }
        public int DashSpace { get; set; }
        public int DashWidth { get; set; }
        public ProgressBarEdge Edge { get; set; }
        public Color EdgeColor { get; set; }
        public Color EdgeLightColor { get; set; }
        public int EdgeWidth { get; set; }
        public float FloodPercentage { get; set; }
        public ProgressFloodStyle FloodStyle { get; set; }
        /// <summary>Fills from the right instead of the left.</summary>
        public bool Invert { get; set; }
        public Color MainColor { get; set; }
        public ProgressBarDirection Orientation { get; set; }
        public Color ProgressBackColor { get; set; }
        public ProgressStyle ProgressBarStyle { get; set; }
        public Color SecondColor { get; set; }
        public bool Shadow { get; set; }
        public int ShadowOffset { get; set; }
        public int Step { get; set; }
        public bool TextAntialias { get; set; }
        public int Maximum { get { return maximum; } set { maximum = value; Value = this.value; } }
        public int Minimum { get { return minimum; } set { minimum = value; Value = this.value; } }
        /// <summary>Clamped to [Minimum, Maximum].</summary>
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); }
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SetByMouse(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); SetByMouse(e); }

        void SetByMouse(MouseEventArgs e)
        {
            if (!ChangeByMouse || e.Button != MouseButtons.Left || Width == 0) return;
            float f = (float)e.X / Width;
            Value = minimum + (int)Math.Round((Invert ? 1 - f : f) * (maximum - minimum));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int edge = Edge == ProgressBarEdge.None ? 0 : Math.Max(0, EdgeWidth);
            Rectangle outer = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = Shape(outer))
            using (SolidBrush back = new SolidBrush(ProgressBackColor))
                g.FillPath(back, path);

            float part = maximum > minimum ? (float)(value - minimum) / (maximum - minimum) : 0;
            Rectangle inner = Rectangle.Inflate(outer, -(edge + BarOffset), -(edge + BarOffset));
            int w = (int)Math.Round(inner.Width * part);
            if (w > 0 && inner.Height > 0)
            {
                Rectangle bar = new Rectangle(Invert ? inner.Right - w : inner.X, inner.Y, w, inner.Height);
                using (GraphicsPath path = Shape(bar))
                {
                    if (ProgressBarStyle == ProgressStyle.RepeatedGradient)
                    {
                        Rectangle tile = new Rectangle(inner.X, inner.Y, Math.Max(2, DashWidth + DashSpace) * 2, inner.Height);
                        using (LinearGradientBrush b = new LinearGradientBrush(tile, MainColor, SecondColor, 0f) { WrapMode = WrapMode.TileFlipX })
                            g.FillPath(b, path);
                    }
                    else
                        using (SolidBrush b = new SolidBrush(MainColor)) g.FillPath(b, path);
                    if (FloodStyle == ProgressFloodStyle.Standard && FloodPercentage > 0)
                    {
                        Rectangle flood = new Rectangle(bar.X, bar.Y, bar.Width, Math.Max(1, (int)(bar.Height * FloodPercentage)));
                        using (SolidBrush b = new SolidBrush(Color.FromArgb(110, SecondColor)))
                        {
                            g.SetClip(path);
                            g.FillRectangle(b, flood);
                            g.ResetClip();
                        }
                    }
                }
            }

            if (edge > 0)
                using (GraphicsPath path = Shape(outer))
                using (Pen dark = new Pen(EdgeColor, edge))
                using (Pen light = new Pen(EdgeLightColor, 1))
                {
                    g.DrawPath(dark, path);
                    using (GraphicsPath lightPath = Shape(Rectangle.Inflate(outer, -edge, -edge))) g.DrawPath(light, lightPath);
                }

            string caption = CaptionMode == ProgressCaptionMode.Percent ? (int)Math.Round(part * 100) + "%" : Caption;
            if (!string.IsNullOrEmpty(caption))
            {
                g.TextRenderingHint = TextAntialias ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
                using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    RectangleF r = new RectangleF(0, 0, Width, Height);
                    if (Shadow)
                        using (SolidBrush b = new SolidBrush(CaptionShadowColor))
                            g.DrawString(caption, Font, b, new RectangleF(ShadowOffset, ShadowOffset, Width, Height), f);
                    using (SolidBrush b = new SolidBrush(CaptionColor)) g.DrawString(caption, Font, b, r, f);
                }
            }
            base.OnPaint(e);
        }

        /// <summary>The rectangle, with rounded corners when Edge is Rounded.</summary>
        GraphicsPath Shape(Rectangle r)
        {
            GraphicsPath p = new GraphicsPath();
            int d = Math.Min(Math.Min(r.Width, r.Height), 8);
            if (Edge != ProgressBarEdge.Rounded || d < 2) { p.AddRectangle(r); return p; }
            p.AddArc(r.X, r.Y, d, d, 180, 90);
            p.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            p.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            p.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            p.CloseFigure();
            return p;
        }
    }
}
