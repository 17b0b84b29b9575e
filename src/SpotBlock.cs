/*
 * Draws a 16 by 16 grid and lets the user pick a rectangular block of cells by dragging with the
 * left mouse button. The three mouse handlers track the drag in pixels, DragAreaToAeSpotArea
 * converts it to a cell rectangle, and OnRender paints the grid plus either the live drag area or
 * the last committed one. On release the cell rectangle is stored, and ValueChanged fires only
 * when it differs from the stored one. DrawAeSpotArea also lets outside code set the shown area,
 * and IsWithinArea checks a cell rectangle against the grid limits.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace CalvaTo
{
    internal class SpotBlock : Control
    {
        /// <summary>
        /// spotArea is in cell units: X and Y are column and row, and Width and Height are cell
        /// counts.
        /// </summary>
        public delegate void ValueChangedHandler(object sender, Rect spotArea);

        public static readonly DependencyProperty LineBorderBrushProperty = DependencyProperty.Register(
            "LineBorderBrush", typeof(SolidColorBrush), typeof(SpotBlock), new UIPropertyMetadata(Brushes.DarkGray));

        public static readonly DependencyProperty LineBackBrushProperty = DependencyProperty.Register(
            "LineBackBrush", typeof(SolidColorBrush), typeof(SpotBlock), new UIPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty SelectedBorderBrushProperty = DependencyProperty.Register(
            "SelectedBorderBrush", typeof(SolidColorBrush), typeof(SpotBlock), new UIPropertyMetadata(Brushes.Gray));

        public static readonly DependencyProperty SelectedBackBrushProperty = DependencyProperty.Register(
            "SelectedBackBrush", typeof(SolidColorBrush), typeof(SpotBlock), new UIPropertyMetadata(Brushes.OrangeRed));

        /// <summary>
        /// 座標 X の最小値を取得します。
        /// </summary>
        public const int X_MIN = 0;

        /// <summary>
        /// 座標 X の最大値を取得します。
        /// </summary>
        public const int X_MAX = 15;

        /// <summary>
        /// 座標 Y の最小値を取得します。
        /// </summary>
        public const int Y_MIN = 0;

        /// <summary>
        /// 座標 Y の最大値を取得します。
        /// </summary>
        public const int Y_MAX = 15;

        /// <summary>
        /// 幅の最小値を取得します。
        /// </summary>
        public const int WIDTH_MIN = 1;

        /// <summary>
        /// 幅の最大値を取得します。
        /// </summary>
        public const int WIDTH_MAX = 16;

        /// <summary>
        /// 高さの最小値を取得します。
        /// </summary>
        public const int HEIGHT_MIN = 1;

        /// <summary>
        /// 高さの最大値を取得します。
        /// </summary>
        public const int HEIGHT_MAX = 16;

        /// <summary>
        /// The committed selection in cell units. It starts with zero size, so nothing is
        /// highlighted until a drag ends or DrawAeSpotArea is called.
        /// </summary>
        private Rect aeSpotArea_ = new Rect(0, 0, 0, 0);

        /// <summary>
        /// Drag state: the flag gates the move and up handlers, and dragArea_ holds the pixel
        /// rectangle between the press point and the current pointer.
        /// </summary>
        private bool dragStarted_ = false;
        private Point dragStartPos_ = new Point(0, 0);
        private Rect dragArea_ = new Rect(0, 0, 0, 0);

        public event ValueChangedHandler ValueChanged;
        public SpotBlock() : base()
        {
        }

        public SolidColorBrush LineBorderBrush
        {
            get { return (SolidColorBrush)GetValue(LineBorderBrushProperty); }
            set { SetValue(LineBorderBrushProperty, value); }
        }

        public SolidColorBrush LineBackBrush
        {
            get { return (SolidColorBrush)GetValue(LineBackBrushProperty); }
            set { SetValue(LineBackBrushProperty, value); }
        }

        public SolidColorBrush SelectedBorderBrush
        {
            get { return (SolidColorBrush)GetValue(SelectedBorderBrushProperty); }
            set { SetValue(SelectedBorderBrushProperty, value); }
        }

        public SolidColorBrush SelectedBackBrush
        {
            get { return (SolidColorBrush)GetValue(SelectedBackBrushProperty); }
            set { SetValue(SelectedBackBrushProperty, value); }
        }

        /// <summary>
        /// Only a left press with no drag running starts a drag. Capturing the mouse keeps move and
        /// release events coming even when the pointer leaves the control.
        /// </summary>
        public void SpotBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if ((dragStarted_ == false) && (e.ChangedButton == MouseButton.Left))
            {
                dragStarted_ = true;
                dragStartPos_ = e.GetPosition(this);
                dragArea_ = new Rect(dragStartPos_, new Size(0, 0));
                this.CaptureMouse();
            }
        }

        public void SpotBlock_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragStarted_)
            {
                // Building a Rect from two points normalizes the corners, so dragging up or left
                // still gives a positive size.
                dragArea_ = new Rect(dragStartPos_, e.GetPosition(this));
                this.InvalidateVisual();
            }
        }

        public void SpotBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (dragStarted_ && (e.ChangedButton == MouseButton.Left))
            {
                this.ReleaseMouseCapture();
                dragStarted_ = false;
                // The final pixel rectangle is rebuilt from the release point instead of relying
                // on the last move event.
                dragArea_ = new Rect(dragStartPos_, e.GetPosition(this));
                var newAeSpotArea = DragAreaToAeSpotArea(dragArea_);

                // Compared against the previous committed area before DrawAeSpotArea overwrites
                // it.
                if (!aeSpotArea_.Equals(newAeSpotArea))
                    ValueChanged?.Invoke(this, newAeSpotArea);

                DrawAeSpotArea(newAeSpotArea);
            }
        }

        /// <summary>
        /// Stores the area as given, without range checks; IsWithinArea is the separate test for
        /// that.
        /// </summary>
        public void DrawAeSpotArea(Rect spotArea)
        {
            aeSpotArea_ = spotArea;
            this.InvalidateVisual();
        }

        /// <summary>
        /// Cell size comes from integer division, so with Width 165 each cell is 10 px and pixels
        /// past 160 lie outside the grid. Example at 160 by 160: a drag from (25,12) to (58,41)
        /// gives column 2 and row 1. Width is 58/10-2=3, plus 1 for the remainder 8; height is
        /// 41/10-1=3, plus 1 for the remainder 1. The result is Rect(2,1,4,4).
        /// </summary>
        private Rect DragAreaToAeSpotArea(Rect dragArea)
        {
            var cellWidth = (int)this.Width / WIDTH_MAX;
            var cellHeight = (int)this.Height / HEIGHT_MAX;

            var x_min = (int)dragArea.X / cellWidth;
            // A captured drag can report negative positions left of or above the control; those
            // clamp to the first column or row.
            if (x_min < 0)
                x_min = 0;
            var y_min = (int)dragArea.Y / cellHeight;
            if (y_min < 0)
                y_min = 0;

            x_min = x_min > SpotBlock.X_MAX ? SpotBlock.X_MAX : x_min;
            y_min = y_min > SpotBlock.Y_MAX ? SpotBlock.Y_MAX : y_min;

            // The far edges are clamped to the grid's pixel extent, so the width never exceeds 16
            // minus the start column.
            var right = (int)dragArea.Right < cellWidth * WIDTH_MAX ? (int)dragArea.Right : cellWidth * WIDTH_MAX;
            var bottom = (int)dragArea.Bottom < cellHeight * HEIGHT_MAX ? (int)dragArea.Bottom : cellHeight * HEIGHT_MAX;

            var width = right / cellWidth - x_min;
            // An edge inside a cell counts that cell, but an edge exactly on a line does not, so a
            // drag from 25 to 50 covers columns 2 to 4 only.
            if (right % cellWidth != 0)
                width += 1;
            var height = bottom / cellHeight - y_min;
            if (bottom % cellHeight != 0)
                height += 1;

            // A click without movement yields zero or one cell from the arithmetic above; this
            // minimum keeps it at one cell, the one clicked.
            if (width < WIDTH_MIN)
                width = WIDTH_MIN;

            if (height < HEIGHT_MIN)
                height = HEIGHT_MIN;

            return new Rect(x_min, y_min, width, height);
        }

        /// <summary>
        /// Returns true only when the start lies in 0..15, the far edges stay within 16, and width
        /// and height are each 1..16.
        /// </summary>
        public static bool IsWithinArea(Rect area)
        {
            if (area.X < SpotBlock.X_MIN)
                return false;
            if (SpotBlock.X_MAX < area.X)
                return false;
            if (area.Y < SpotBlock.Y_MIN)
                return false;
            if (SpotBlock.Y_MAX < area.Y)
                return false;
            if (SpotBlock.WIDTH_MAX < area.Right)
                return false;
            if (SpotBlock.HEIGHT_MAX < area.Bottom)
                return false;
            if (area.Width < SpotBlock.WIDTH_MIN)
                return false;
            if (SpotBlock.WIDTH_MAX < area.Width)
                return false;
            if (area.Height < SpotBlock.HEIGHT_MIN)
                return false;
            if (SpotBlock.HEIGHT_MAX < area.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Paints in pixels: the background over the whole grid, 15 inner lines each way, the outer
        /// border, then every selected cell filled and outlined.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            var cellWidth = (int)this.Width / WIDTH_MAX;
            var cellHeight = (int)this.Height / HEIGHT_MAX;

            var right = cellWidth * WIDTH_MAX;
            var bottom = cellHeight * HEIGHT_MAX;

            var linePen = new Pen(LineBorderBrush, 1);

            drawingContext.DrawRectangle(LineBackBrush, null, new Rect(0, 0, right, bottom));
            var x = 0;
            var y = 0;

            // Starting at 1 and stopping before 16 draws only the inner lines; the border
            // rectangle adds the outer ones.
            for (var i = 1; i < HEIGHT_MAX; i++)
            {
                y += cellHeight;
                drawingContext.DrawLine(linePen, new Point(0, y), new Point(right, y));
            }

            for (var i = 1; i < WIDTH_MAX; i++)
            {
                x += cellWidth;
                drawingContext.DrawLine(linePen, new Point(x, 0), new Point(x, bottom));
            }

            drawingContext.DrawRectangle(null, linePen, new Rect(0, 0, right, bottom));

            // While dragging, the live drag is converted on each redraw, so the highlight snaps to
            // whole cells.
            var drawArea = Rect.Empty;
            if (dragStarted_)
                drawArea = DragAreaToAeSpotArea(dragArea_);
            else
                drawArea = aeSpotArea_;

            for (var lp2 = 0; lp2 < drawArea.Height; lp2++)
            {
                for (var lp1 = 0; lp1 < drawArea.Width; lp1++)
                {
                    x = ((int)drawArea.X + lp1) * cellWidth;
                    y = ((int)drawArea.Y + lp2) * cellHeight;

                    var drawRect = new Rect(x, y, cellWidth, cellHeight);

                    drawingContext.DrawRectangle(SelectedBackBrush,
                    new Pen(SelectedBorderBrush, 1), drawRect);
                }
            }
        }
    }
}
