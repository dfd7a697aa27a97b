// Stand-in for the maker's framework (namespace TELRAVIK.Forms): a scrolling image viewer with a
// selection rectangle, as the library's photo controls use it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELRAVIK.Forms
{
    /// <summary>
    /// Shows an image scaled by ZoomScale (or fitted to the box while IsAutoZoomSize), with scroll
    /// bars; with SelectRectEnable the user drags a rectangle, kept in image pixels. A click without
    /// a drag leaves the selection as it was.
    /// </summary>
    public class ImageViewBox : Panel
    {
        private Image image;
        private float zoomScale = 1f;
        private bool isAutoZoomSize;
        private RectangleF selectRect = RectangleF.Empty;
        private bool selectRectEnable;
        private PointF? dragStart;
        private Rectangle clickBox;
        private bool dragging;

        public event EventHandler SelectRectChanged;

        public ImageViewBox()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateView(); }
        }

        public float ZoomScale
        {
            get { return zoomScale; }
            set { zoomScale = value; UpdateView(); }
        }

        public bool IsAutoZoomSize
        {
            get { return isAutoZoomSize; }
            set { isAutoZoomSize = value; UpdateView(); }
        }

        /// <summary>The selection in image pixels; empty when there is none.</summary>
        public RectangleF SelectRect
        {
            get { return selectRect; }
            set { selectRect = value; Invalidate(); }
        }

        public bool SelectRectEnable
        {
            get { return selectRectEnable; }
            set { selectRectEnable = value; }
        }

        /// <summary>Turns or flips the image shown; the caller's image is left as it was.</summary>
        public void Rotate(RotateFlipType type)
        {
            if (image == null) return;
            Bitmap turned = new Bitmap(image);
            turned.RotateFlip(type);
            Image = turned;
        }

        /// <summary>The image cut to SelectRect; null when there is no image or no selection in it.</summary>
        public Image GetSelectRectImage()
        {
            if (image == null) return null;
            Rectangle cut = Rectangle.Intersect(Rectangle.Round(selectRect), new Rectangle(Point.Empty, image.Size));
            if (cut.Width <= 0 || cut.Height <= 0) return null;
            Bitmap part = new Bitmap(cut.Width, cut.Height);
            using (Graphics g = Graphics.FromImage(part))
                g.DrawImage(image, new Rectangle(Point.Empty, cut.Size), cut, GraphicsUnit.Pixel);
            return part;
        }

        /// <summary>The scale the image is drawn at.</summary>
        private float DrawScale
        {
            get
            {
                if (!isAutoZoomSize || image == null) return zoomScale;
                return Math.Min((float)ClientSize.Width / image.Width, (float)ClientSize.Height / image.Height);
            }
        }

        private void UpdateView()
        {
            AutoScrollMinSize = image == null || isAutoZoomSize ? Size.Empty
                : new Size((int)(image.Width * zoomScale), (int)(image.Height * zoomScale));
            Invalidate();
        }

        private PointF ToImage(Point p)
        {
            float scale = DrawScale;
            return new PointF((p.X - AutoScrollPosition.X) / scale, (p.Y - AutoScrollPosition.Y) / scale);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null) return;
            float scale = DrawScale;
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            e.Graphics.ScaleTransform(scale, scale);
            e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            if (!selectRect.IsEmpty)
                using (Pen pen = new Pen(Color.Red, 1f / scale))
                    e.Graphics.DrawRectangle(pen, selectRect.X, selectRect.Y, selectRect.Width, selectRect.Height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (selectRectEnable && image != null && e.Button == MouseButtons.Left)
            {
                dragStart = ToImage(e.Location);
                // The mouse leaving this box around the press is what makes a drag, as in Windows.
                clickBox = new Rectangle(e.Location - new Size(SystemInformation.DragSize.Width / 2, SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                dragging = false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart == null || (!dragging && clickBox.Contains(e.Location))) return;
            dragging = true;
            PointF a = dragStart.Value, b = ToImage(e.Location);
            SelectRect = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragStart != null)
            {
                OnMouseMove(e);
                dragStart = null;
                if (dragging && SelectRectChanged != null) SelectRectChanged(this, EventArgs.Empty);
            }
            base.OnMouseUp(e);
        }
    }
}
