namespace CalvaTo
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Input;

    /// <summary>
    /// This control lets the user drag out the autofocus spot area on a scaled-down frame
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Control" />
    internal class AFFrame : Control
    {
        /// <summary>
        /// Scale between control pixels and frame coordinates. A mouse at (24, 13) maps to frame
        /// point (480, 260). Positions are truncated to whole pixels first, so frame positions
        /// taken from the mouse are multiples of 20.
        /// </summary>
        private readonly int MULTIPLER = 20;
        private Rect SpotArea_ = new Rect(0, 0, 0, 0);
        private Point dragStartPos_ = new Point(0, 0);
        private Point dragPos_ = new Point(0, 0);
        private bool dragStarted_ = false;
        /// <summary>
        /// Raised on mouse-up only when the dragged area differs from the stored one. The rectangle
        /// is in frame coordinates.
        /// </summary>
        public event ValueChangedHandler ValueChanged;
        public delegate void ValueChangedHandler(object sender, Rect spotArea);
        #region Constants

        /// <summary>
        /// X_MAX and Y_MAX are the frame size less the minimum area size (3840 - 480, 2160 - 270),
        /// so a top-left corner at the limit still leaves room for a minimum-size area.
        /// </summary>
        public const Int32 X_MIN = 0;
        public const Int32 X_MAX = 3360;
        public const Int32 Y_MIN = 0;
        public const Int32 Y_MAX = 1890;
        public const Int32 WIDTH_MIN = 480;
        public const Int32 WIDTH_MAX = 3840;
        public const Int32 HEIGHT_MIN = 270;
        public const Int32 HEIGHT_MAX = 2160;
        #endregion
        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="SelectedBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBorderBrushProperty = DependencyProperty.Register(nameof(SelectedBorderBrush), typeof(SolidColorBrush), typeof(AFFrame), new UIPropertyMetadata(Brushes.Gray));

        /// <summary>
        /// Identifies the <see cref="SelectedBackBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBackBrushProperty = DependencyProperty.Register(nameof(SelectedBackBrush), typeof(SolidColorBrush), typeof(AFFrame), new UIPropertyMetadata(Brushes.OrangeRed));

        /// <summary>
        /// Gets or sets a value indicating the SelectedBorderBrush.
        /// </summary>
        /// <value>The SelectedBorderBrush.</value>
        public SolidColorBrush SelectedBorderBrush
        {
            get => (SolidColorBrush)GetValue(SelectedBorderBrushProperty);

            set => SetValue(SelectedBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating the SelectedBackBrush.
        /// </summary>
        /// <value>The SelectedBackBrush.</value>
        public SolidColorBrush SelectedBackBrush
        {
            get => (SolidColorBrush)GetValue(SelectedBackBrushProperty);

            set => SetValue(SelectedBackBrushProperty, value);
        }
        #endregion

        /// <summary>
        /// Called when [mouse down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        public void AFFrame_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (dragStarted_ == false && e.ChangedButton == MouseButton.Left)
            {
                dragStarted_ = true;
                dragStartPos_ = new Point(
                    ((int)e.GetPosition(this).X) * MULTIPLER,
                    ((int)e.GetPosition(this).Y) * MULTIPLER);

                // Starts with a minimum-size area so a render before the first move does not show
                // an empty drag.
                dragPos_ = new Point(
                    dragStartPos_.X + WIDTH_MIN,
                    dragStartPos_.Y + HEIGHT_MIN);

                // Capture keeps move and up events arriving when the pointer leaves the control.
                // The out-of-range positions that result are clamped by CheckDragArea.
                CaptureMouse();
            }
        }

        /// <summary>
        /// Called when [mouse move].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        public void AFFrame_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragStarted_ == true)
            {
                dragPos_ = new Point(
                    ((int)e.GetPosition(this).X) * MULTIPLER,
                    ((int)e.GetPosition(this).Y) * MULTIPLER);

                InvalidateVisual();
            }
        }

        /// <summary>
        /// Called when [mouse up].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        public void AFFrame_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (dragStarted_ == true && e.ChangedButton == MouseButton.Left)
            {
                ReleaseMouseCapture();

                dragStarted_ = false;
                dragPos_ = new Point(
                    ((int)e.GetPosition(this).X) * MULTIPLER,
                    ((int)e.GetPosition(this).Y) * MULTIPLER);

                Rect rect = this.CheckDragArea();

                // Raised before DrawArea stores the new area, so if a handler calls DrawArea, its
                // value is replaced by rect right after.
                if (!SpotArea_.Equals(rect))
                {
                    ValueChanged?.Invoke(this, rect);
                }

                this.DrawArea(rect);
            }
        }

        /// <summary>
        /// Draws the area.
        /// </summary>
        /// <param name="rect">The rect.</param>
        public void DrawArea(Rect rect)
        {
            // Stores the area as given, in frame coordinates, without clamping and without raising
            // ValueChanged. Callers can check it with IsWithinArea first.
            SpotArea_ = rect;
            InvalidateVisual();
        }

        /// <summary>
        /// Checks the drag area.
        /// </summary>
        /// <returns></returns>
        public Rect CheckDragArea()
        {
            Point leftTopPos = new Point();
            Point rightBottomPos = new Point();

            if (dragStartPos_.X <= dragPos_.X)
            {
                leftTopPos.X = Math.Min(dragStartPos_.X, X_MAX);
                leftTopPos.X = Math.Max(leftTopPos.X, X_MIN);

                rightBottomPos.X = Math.Min(dragPos_.X, WIDTH_MAX);
                // Left is at most 3360, so left + 480 never exceeds 3840 and the width stays
                // between 480 and 3840.
                rightBottomPos.X = Math.Max(rightBottomPos.X, leftTopPos.X + WIDTH_MIN);
            }
            else
            {
                rightBottomPos.X = Math.Min(dragStartPos_.X, WIDTH_MAX);
                rightBottomPos.X = Math.Max(rightBottomPos.X, WIDTH_MIN);

                // Right was first held at 480 or more, so this keeps the minimum width without
                // letting left go below zero.
                leftTopPos.X = Math.Min(dragPos_.X, rightBottomPos.X - WIDTH_MIN);
                leftTopPos.X = Math.Max(leftTopPos.X, X_MIN);
            }

            if (dragStartPos_.Y <= dragPos_.Y)
            {
                leftTopPos.Y = Math.Min(dragStartPos_.Y, Y_MAX);
                leftTopPos.Y = Math.Max(leftTopPos.Y, Y_MIN);

                rightBottomPos.Y = Math.Min(dragPos_.Y, HEIGHT_MAX);
                rightBottomPos.Y = Math.Max(rightBottomPos.Y, leftTopPos.Y + HEIGHT_MIN);
            }
            else
            {
                rightBottomPos.Y = Math.Min(dragStartPos_.Y, HEIGHT_MAX);
                rightBottomPos.Y = Math.Max(rightBottomPos.Y, HEIGHT_MIN);

                leftTopPos.Y = Math.Min(dragPos_.Y, rightBottomPos.Y - HEIGHT_MIN);
                leftTopPos.Y = Math.Max(leftTopPos.Y, Y_MIN);
            }

            return new Rect(leftTopPos, rightBottomPos);
        }

        /// <summary>
        /// Determines whether [is within area] [the specified area].
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns>
        ///   <c>true</c> if [is within area] [the specified area]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsWithinArea(Rect area)
        {
            // All bounds are inclusive. Rect.Empty fails here because its X is positive infinity.
            if (area.X < X_MIN) return false;
            if (X_MAX < area.X) return false;

            if (area.Y < Y_MIN) return false;
            if (Y_MAX < area.Y) return false;

            if (WIDTH_MAX < area.Right) return false;
            if (HEIGHT_MAX < area.Bottom) return false;

            if (area.Width < WIDTH_MIN) return false;
            if (WIDTH_MAX < area.Width) return false;
            if (area.Height < HEIGHT_MIN) return false;
            if (HEIGHT_MAX < area.Height) return false;

            return true;
        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            Pen drawFramePen = new Pen(BorderBrush, 1);

            //  Window
            drawingContext.DrawRectangle(Background, null, new Rect(0, 0, Width, Height));
            drawingContext.DrawRectangle(null, drawFramePen, new Rect(0, 0, Width, Height));

            //  Draw Area
            Rect drawAreaRect = Rect.Empty;
            // While dragging, the preview uses the same clamping as mouse-up, so what is drawn
            // matches what will be reported.
            if (dragStarted_)
            {
                drawAreaRect = CheckDragArea();
            }
            else
            {
                drawAreaRect = SpotArea_;
            }

            // Dividing by MULTIPLER goes from frame coordinates back to control pixels.
            drawingContext.DrawRectangle(
                SelectedBackBrush,
                new Pen(SelectedBorderBrush, 1),
                new Rect(drawAreaRect.X / MULTIPLER, drawAreaRect.Y / MULTIPLER, drawAreaRect.Width / MULTIPLER, drawAreaRect.Height / MULTIPLER));
        }
    }
}
