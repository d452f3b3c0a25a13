/*
 * Shows a full-screen window in which an interior grid marks a selectable area and four outer
 * rectangles (LeftRect, TopRect, RightRect, BottomRect) fill the space around it, so the sizes of
 * those rectangles are the selection's position. Border handles start a blocking WPF drag-and-drop
 * loop whose QueryContinueDrag callback recomputes the geometry from the cursor. Pressing on the
 * interior and moving past the system drag distance moves the selection through MouseMove instead.
 * Every change goes through ResizeBorderBackground, which clamps to InternalBoundsRectangle and
 * the grid's minimum size, lays out the rectangles and records the Last values. Select stores the
 * final area in LastLeft, LastTop, LastWidth and LastHeight and closes the window; Cancel and
 * Escape set those four to NaN before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ElriBex;
using Point=System.Drawing.Point;
using Rectangle=System.Drawing.Rectangle;
using SystemParameters=System.Windows.SystemParameters;
using Window=System.Windows.Window;

namespace CyteNor
{
    public partial class ScreenSelectionAreaWindow : Window
    {
        /// <summary>
        /// Set while a drag callback applies new geometry; both QueryContinueDrag handlers return
        /// at once when it is already true, so a nested callback cannot start a second layout from
        /// half-updated state.
        /// </summary>
        public bool InProcessOfManuallySettingValue = false;
        /// <summary>
        /// Area, in window coordinates, that the selection must stay inside; the constructor
        /// enlarges it to at least the interior grid's minimum size, and ResizeBorderBackground
        /// clamps every edge to it.
        /// </summary>
        public Rectangle InternalBoundsRectangle;
        /// <summary>
        /// Becomes Moving when a press lands on the interior grid itself; MouseMove moves the
        /// selection only in that state, and it returns to Nothing on a move with the button up or
        /// in StopDragging.
        /// </summary>
        public CymeZa.MouseDownFunctions MouseDownFunction;
        /// <summary>
        /// Right edge (left + width) of the last applied selection; it is the fixed anchor when the
        /// left edge is clamped or a left-side resize hits the minimum width.
        /// </summary>
        private double LastBottom;
        /// <summary>
        /// The four public Last values start as NaN; ResizeBorderBackground overwrites them
        /// window-relative on every layout, SelectButton_Click rewrites left and top in screen
        /// coordinates, and ClearLastPosition returns all four to NaN.
        /// </summary>
        public double LastHeight = Double.NaN;
        public double LastLeft = Double.NaN;
        /// <summary>
        /// Bottom-edge counterpart of LastRight, anchoring the bottom when the top is clamped or
        /// shrunk below the minimum height.
        /// </summary>
        private double LastRight;
        public double LastTop = Double.NaN;
        public double LastWidth = Double.NaN;
        /// <summary>
        /// Screen area the whole window covers; its width and height also produce the right and
        /// bottom outer rectangle sizes.
        /// </summary>
        public Rectangle ScreenBoundsRectangle;
        #region DragDrop Dimensioning
        /// <summary>
        /// Edge being dragged; GiveFeedback reapplies its cursor on every callback of the drag
        /// loop.
        /// </summary>
        private CymeZa.ResizeDirection DragDirection = CymeZa.ResizeDirection.None;
        #endregion
        #region Window Dragging
        /// <summary>
        /// Window created by CreateDragAreaMask; kept so that only one exists at a time and so
        /// DestroyDragAreaMask can close it.
        /// </summary>
        private System.Windows.Window DragAreaMaskWindow;
        /// <summary>
        /// These Drag flags are set by SetDragResize or SetDragMove before the loop starts and read
        /// by the callbacks and ResizeBorderBackground; CaptureOnlyHeight discards horizontal
        /// cursor movement for the top and bottom edges.
        /// </summary>
        private bool DragCaptureOnlyHeight = false;
        private bool DragCaptureOnlyWidth = false;
        /// <summary>
        /// When true, added height is taken from the top: the top moves up by the same amount, so
        /// the bottom edge stays fixed.
        /// </summary>
        private bool DragHeightCanChangeTop = false;
        /// <summary>
        /// Last cursor position processed; a callback at the same position returns early, so the
        /// repeated QueryContinueDrag calls made while the cursor is still trigger no layout.
        /// </summary>
        private Point DragLastCurrentMousePoint;
        /// <summary>
        /// Cursor position at drag start; every change during the drag is measured from here.
        /// </summary>
        private Point DragMousePoint;
        /// <summary>
        /// The DragOriginal values snapshot the left and top rectangle sizes and the interior's
        /// actual size at drag start; each callback applies the total change to these, not to the
        /// current layout, so rounding does not build up across callbacks.
        /// </summary>
        private double DragOriginalHeight;
        private double DragOriginalLeft;
        private double DragOriginalTop;
        private double DragOriginalWidth;
        /// <summary>
        /// Inverts vertical change for handles on the top side, where moving the cursor up (a
        /// negative change) must make the selection taller.
        /// </summary>
        private bool DragUseInverseHeightDifference = false;
        private bool DragUseInverseWidthDifference = false;
        private bool DragWidthCanChangeLeft = false;

        /// <summary>
        /// True from a press on the interior grid until the left button is released.
        /// </summary>
        private bool IsMouseDown = false;
        /// <summary>
        /// Becomes true only once the cursor has left StartPoint by more than the system drag
        /// distance; before that a press moves nothing.
        /// </summary>
        private bool IsMouseDragging = false;

        /// <summary>
        /// Cursor position inside grdInterior when moving began; subtracting it from the cursor's
        /// position in grd keeps the grabbed point under the cursor instead of snapping the
        /// selection's corner to it.
        /// </summary>
        private System.Windows.Point MouseDragOffset = new System.Windows.Point(0, 0);
        private System.Windows.Point StartPoint;
        #endregion
        /// <summary>
        /// Size of the selection centred in the internal bounds when no initial selection is given.
        /// </summary>
        public const double DEFAULTINTERNALHEIGHT = 400;
        public const double DEFAULTINTERNALWIDTH = 400;

        public ScreenSelectionAreaWindow(Rectangle screenBoundsRectangle, Rectangle internalBoundsRectangle, Rectangle? initialSelectionRectangle)
        {
            // Must run first, because the code below reads grdInterior's minimum size and
            // ResizeBorderBackground sets the named rectangles.
            this.InitializeComponent();

            ScreenBoundsRectangle = screenBoundsRectangle;
            InternalBoundsRectangle = internalBoundsRectangle;
            Top = ScreenBoundsRectangle.Top;
            Left = ScreenBoundsRectangle.Left;
            // Equal minimum and maximum fix the window's size to the screen bounds.
            MinHeight = MaxHeight = ScreenBoundsRectangle.Height;
            MinWidth = MaxWidth = ScreenBoundsRectangle.Width;
            // Raising the internal bounds to at least the minimum interior size keeps the clamp
            // down to InternalBoundsRectangle.Width and the clamp up to grdInterior.MinWidth in
            // ResizeBorderBackground from contradicting each other.
            if (InternalBoundsRectangle.Width < grdInterior.MinWidth)
            {
                InternalBoundsRectangle.Width = (int)grdInterior.MinWidth;
            }
            if (InternalBoundsRectangle.Height < grdInterior.MinHeight)
            {
                InternalBoundsRectangle.Height = (int)grdInterior.MinHeight;
            }

            Rectangle selectionRectangle;
            if (!initialSelectionRectangle.HasValue)
            {
                // Width / 2 is integer division because Rectangle.Width is an int; with bounds
                // left 0 and width 1920 this gives 0 + 960 - 200 = 760, so the 400-wide box spans
                // 760 to 1160.
                double left = InternalBoundsRectangle.Left + InternalBoundsRectangle.Width / 2 - (DEFAULTINTERNALWIDTH / 2);
                double top = InternalBoundsRectangle.Top + InternalBoundsRectangle.Height / 2 - (DEFAULTINTERNALHEIGHT / 2);
                double width = DEFAULTINTERNALWIDTH;
                double height = DEFAULTINTERNALHEIGHT;
                selectionRectangle = new Rectangle((int) left, (int) top, (int) width, (int) height);
            }
            else
            {
                selectionRectangle = initialSelectionRectangle.Value;
            }
            // Seeding LastRight and LastBottom gives ResizeBorderBackground its anchors for the
            // first layout, in case the initial rectangle starts left of or above the internal
            // bounds.
            LastRight = selectionRectangle.Right;
            LastBottom = selectionRectangle.Bottom;
            ResizeBorderBackground(selectionRectangle.X, selectionRectangle.Y, selectionRectangle.Width, selectionRectangle.Height);
        }

        public ImageSource WindowIcon
        {
            set { Icon = value; }
        }

        private void BottomResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.Bottom);
        }

        private void BottomResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        /// <summary>
        /// Control.MousePosition is the cursor in screen pixels; SetDragResize converts it to WPF
        /// units and then blocks in the drag loop until the button is released.
        /// </summary>
        private void BottomResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.Bottom);
        }

        private void BottomLeftResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.BottomLeft);
        }

        private void BottomLeftResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void BottomLeftResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.BottomLeft);
        }

        private void BottomRightResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.BottomRight);
        }

        private void BottomRightResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void BottomRightResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.BottomRight);
        }

        /// <summary>
        /// Over a button the default arrow returns, and leaving the button back onto the interior
        /// restores the move cursor.
        /// </summary>
        private void btnCancel_MouseEnter(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void btnCancel_MouseLeave(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.All);
        }

        private void btnSelect_MouseEnter(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void btnSelect_MouseLeave(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.All);
        }

        /// <summary>
        /// Setting the Last values to NaN marks the window as closed without a selection.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ClearLastPosition();
            Close();
        }

        private void grdInterior_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.All);
        }

        private void grdInterior_MouseLeave(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.None);
        }

        /// <summary>
        /// Only presses whose Source is the grid itself start a move; presses on the buttons or
        /// other children have a different Source and pass through, so the buttons still get their
        /// clicks.
        /// </summary>
        private void grdInterior_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Source == grdInterior)
            {
                IsMouseDown = true;
                StartPoint = e.GetPosition(grd);
                MouseDownFunction = CymeZa.MouseDownFunctions.Moving;
                e.Handled = true;
            }
        }

        private void LeftResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.Left);
        }

        private void LeftResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void LeftResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.Left);
        }

        private void RightResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.Right);
        }

        private void RightResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void RightResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.Right);
        }

        /// <summary>
        /// Called repeatedly by DoDragDrop; turning off the default drag cursors keeps the resize
        /// cursor for DragDirection visible during the drag.
        /// </summary>
        private void ScreenSelectionAreaWindow_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            SetResizeCursor(DragDirection);
            e.UseDefaultCursors = false;
            e.Handled = true;
        }

        /// <summary>
        /// Registered only by SetDragMove; each callback computes the total cursor offset from the
        /// drag start and passes a new left and top with the original size. An exception is logged
        /// and swallowed, and the guard flag is cleared after the try in either case.
        /// </summary>
        private void ScreenSelectionAreaWindow_DragMove_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (InProcessOfManuallySettingValue)
            {
                return;
            }
            try
            {
                Point mousePoint = System.Windows.Forms.Control.MousePosition;
                if (DragLastCurrentMousePoint.X == mousePoint.X && DragLastCurrentMousePoint.Y == mousePoint.Y)
                {
                    return;
                }
                InProcessOfManuallySettingValue = true;
                DragLastCurrentMousePoint = mousePoint;
                // Trace: DragOriginalLeft 100, drag started at X 500, cursor now at X 530:
                // widthChange 30 and left = 100 - 30 = 70.
                double heightChange = mousePoint.Y - DragMousePoint.Y;
                double widthChange = mousePoint.X - DragMousePoint.X;
                double top = DragOriginalTop - heightChange;
                double left = DragOriginalLeft - widthChange;
                ResizeBorderBackground(left, top, DragOriginalWidth, DragOriginalHeight);
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("Unable to move sceen selection area.  Exception: " + exception.Message,
                                                ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
            }
            InProcessOfManuallySettingValue = false;
        }

        /// <summary>
        /// Trace for TopLeft with left 100, top 100, width 400, height 300 and the cursor going
        /// from (100,100) to (80,90): changes -20 and -10 become 20 and 10 once inverted, so width
        /// 420, height 310, left 80, top 90, and the right (520) and bottom (400) edges stay put.
        /// </summary>
        private void ScreenSelectionAreaWindow_DragResize_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (InProcessOfManuallySettingValue)
            {
                return;
            }
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            // Converts device pixels to device-independent units so the change matches the units
            // of the rectangles; at 150% scaling a 300-pixel move becomes 200 units.
            Matrix fromDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
            System.Windows.Point transformedMousePoint = fromDevice.Transform(new System.Windows.Point(mousePoint.X, mousePoint.Y));
            Point newPoint = new Point((int)transformedMousePoint.X, (int)transformedMousePoint.Y);
            if (DragLastCurrentMousePoint.X == newPoint.X && DragLastCurrentMousePoint.Y == newPoint.Y)
            {
                return;
            }
            InProcessOfManuallySettingValue = true;
            DragLastCurrentMousePoint = newPoint;
            double heightChange = newPoint.Y - DragMousePoint.Y;
            double widthChange = newPoint.X - DragMousePoint.X;
            if (DragUseInverseHeightDifference)
            {
                heightChange *= -1;
            }
            if (DragUseInverseWidthDifference)
            {
                widthChange *= -1;
            }
            // Edge handles zero the other axis; corner handles keep both.
            if (DragCaptureOnlyHeight)
            {
                widthChange = 0;
            }
            if (DragCaptureOnlyWidth)
            {
                heightChange = 0;
            }
            double height = DragOriginalHeight + heightChange;
            double width = DragOriginalWidth + widthChange;
            double top = DragOriginalTop;
            double left = DragOriginalLeft;
            // For left and top handles, the origin moves back by the amount of growth so the
            // opposite edge stays in place.
            if (DragHeightCanChangeTop)
            {
                top -= heightChange;
            }
            if (DragWidthCanChangeLeft)
            {
                left -= widthChange;
            }
            ResizeBorderBackground(left, top, width, height);
            InProcessOfManuallySettingValue = false;
        }

        /// <summary>
        /// The left and top rectangle sizes equal the selection's offset in the window, so adding
        /// the screen origin gives screen coordinates; width and height are the interior's rendered
        /// size.
        /// </summary>
        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            LastLeft = LeftRect.Width + ScreenBoundsRectangle.Left;
            LastTop = TopRect.Height + ScreenBoundsRectangle.Top;
            LastHeight = grdInterior.ActualHeight;
            LastWidth = grdInterior.ActualWidth;
            Close();
        }

        private void TopResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.Top);
        }

        private void TopResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void TopResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.Top);
        }

        private void TopLeftResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.TopLeft);
        }

        private void TopLeftResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void TopLeftResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.TopLeft);
        }

        private void TopRightResizeBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            SetResizeCursor(CymeZa.ResizeDirection.TopRight);
        }

        private void TopRightResizeBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void TopRightResizeBorder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = System.Windows.Forms.Control.MousePosition;
            SetDragResize(mousePoint, CymeZa.ResizeDirection.TopRight);
        }

        /// <summary>
        /// Escape does the same as Cancel.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                ClearLastPosition();
                Close();
            }
        }

        /// <summary>
        /// Ends a move started on the interior; resize drags end when DoDragDrop returns on
        /// release.
        /// </summary>
        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            StopDragging();
            e.Handled = true;
        }

        /// <summary>
        /// Moves the selection in two stages: the first moves past the drag threshold set
        /// IsMouseDragging and capture the offset, then each later move places the selection at the
        /// cursor minus that offset. NaN width and height tell ResizeBorderBackground to keep the
        /// current size and shift the box rather than shrink it at the edges.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            #region Dragging Window
            if (IsMouseDown)
            {
                if (!IsMouseDragging)
                {
                    System.Windows.Point mousePosition = e.GetPosition(grd);

                    // Measuring against the system drag distances keeps a plain click on the
                    // interior from nudging the selection.
                    if (Math.Abs(mousePosition.X - StartPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                         Math.Abs(e.GetPosition(grd).Y - StartPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        IsMouseDragging = true;
                        MouseDragOffset = Mouse.GetPosition(grdInterior);
                    }
                }
                if (IsMouseDragging)
                {
                    System.Windows.Point endPoint = Mouse.GetPosition(grd);
                    if (MouseDownFunction == CymeZa.MouseDownFunctions.Moving)
                    {
                        ResizeBorderBackground(endPoint.X - MouseDragOffset.X, endPoint.Y - MouseDragOffset.Y, double.NaN, double.NaN);
                        return;
                    }
                }
            }
            else
            {
                // With no button down, any leftover Moving state is dropped.
                MouseDownFunction = CymeZa.MouseDownFunctions.Nothing;
            }
            #endregion
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// NaN in all four values means no selection was made.
        /// </summary>
        private void ClearLastPosition()
        {
            LastTop = Double.NaN;
            LastLeft = Double.NaN;
            LastHeight = Double.NaN;
            LastWidth = Double.NaN;
        }

        /// <summary>
        /// Returns false when a mask already exists, which makes SetDragMove return without
        /// starting a second drag; the mask gets the window's own position and its fixed size from
        /// MinWidth and MinHeight.
        /// </summary>
        private bool CreateDragAreaMask()
        {
            if (DragAreaMaskWindow != null)
            {
                return false;
            }
            DragAreaMaskWindow = MaskWindow.CreateMaskWindow(Left, Top, MinWidth, MinHeight, true);
            return true;
        }

        /// <summary>
        /// Returns without action when there is no mask, so both drag methods can call it whatever
        /// happened before.
        /// </summary>
        private void DestroyDragAreaMask()
        {
            if (DragAreaMaskWindow == null)
            {
                return;
            }
            DragAreaMaskWindow.Close();
            DragAreaMaskWindow = null;
        }

        private void OutputInfo()
        {
        }

        /// <summary>
        /// Takes window-relative values and clamps them in a fixed order: left and top first, then
        /// width against the minimum, the bounds width and the right edge, then the same for
        /// height; only then are the rectangles sized and the Last values recorded. NaN width or
        /// height means a move: the current size is kept, and at the right or bottom edge the box
        /// is shifted back instead of cut down.
        /// </summary>
        public void ResizeBorderBackground(double left, double top, double width, double height)
        {
            // A NaN position is ignored and nothing changes.
            if (Double.IsNaN(top) || Double.IsNaN(left))
            {
                return;
            }
            bool widthAndHeightSpecified = true;
            if (Double.IsNaN(height) || Double.IsNaN(width))
            {
                width = grdInterior.ActualWidth;
                height = grdInterior.ActualHeight;
                widthAndHeightSpecified = false;
            }
            // Pinning the left edge during a resize recomputes width from LastRight so the right
            // edge stays put: LastRight 500 with a requested left of -20 and bounds left 0 gives
            // left 0 and width 500.
            if(left<InternalBoundsRectangle.Left)
            {
                left = InternalBoundsRectangle.Left;
                if (widthAndHeightSpecified)
                {
                    width = LastRight - left;
                }
            }
            if(top<InternalBoundsRectangle.Top)
            {
                top = InternalBoundsRectangle.Top;
                if (widthAndHeightSpecified)
                {
                    height = LastBottom - top;
                }
            }
            // For a left-side drag the left edge is recomputed from LastRight, so with LastRight
            // 500 and MinWidth 100 the result is left 400 and width 100; otherwise left falls back
            // to the previous LastLeft.
            if (width < grdInterior.MinWidth)
            {
                width = grdInterior.MinWidth;
                if (DragWidthCanChangeLeft)
                {
                    left = LastRight - width;
                }
                else
                {
                    left = LastLeft;
                }
            }
            if (width > InternalBoundsRectangle.Width)
            {
                width = InternalBoundsRectangle.Width;
            }
            // With bounds right 1000, left 800 and width 300, a resize becomes width 200 while a
            // move becomes left 700.
            if (left + width > InternalBoundsRectangle.Right)
            {
                if (widthAndHeightSpecified)
                {
                    width = InternalBoundsRectangle.Right - left;
                }
                else
                {
                    left = InternalBoundsRectangle.Right - width;
                }
            }
            if (height < grdInterior.MinHeight)
            {
                height = grdInterior.MinHeight;
                if (DragHeightCanChangeTop)
                {
                    top = LastBottom - height;
                }
                else
                {
                    top = LastTop;
                }
            }
            if (height > InternalBoundsRectangle.Height)
            {
                height = InternalBoundsRectangle.Height;
            }
            if (top + height > InternalBoundsRectangle.Bottom)
            {
                if (widthAndHeightSpecified)
                {
                    height = InternalBoundsRectangle.Bottom - top;
                }
                else
                {
                    top = InternalBoundsRectangle.Bottom - height;
                }
            }
            // Right and bottom sizes are what remains of the screen: a 1920x1080 screen with left
            // 760, top 340 and a 400x400 selection gives a right of 760 and a bottom of 340;
            // Math.Max keeps every size at zero or above.
            Thickness thicknessMargin = new Thickness(0, 0, 0, 0);
            thicknessMargin.Left = Math.Max(left, 0);
            thicknessMargin.Top = Math.Max(top, 0);
            thicknessMargin.Right = Math.Max(ScreenBoundsRectangle.Width - width - thicknessMargin.Left, 0);
            thicknessMargin.Bottom = Math.Max(ScreenBoundsRectangle.Height - height - thicknessMargin.Top, 0);

            LeftRect.Width = thicknessMargin.Left;
            TopRect.Height = thicknessMargin.Top;
            RightRect.Width = thicknessMargin.Right;
            BottomRect.Height = thicknessMargin.Bottom;
            grdInterior.Width = width < 0 ? 0 : width;
            grdInterior.Height = height < 0 ? 0 : height;
            // When the interior is narrower than both buttons, the spacer and the panel margins in
            // a row, the buttons are stacked vertically and the spacer is hidden.
            if (grdInterior.Width < (spButtons.Margin.Left + btnCancel.ActualWidth + rectSpacer.Width +
                                     btnSelect.ActualWidth + spButtons.Margin.Right))
            {
                spButtons.Orientation = Orientation.Vertical;
                rectSpacer.Visibility = Visibility.Collapsed;
            }
            else
            {
                spButtons.Orientation = Orientation.Horizontal;
                rectSpacer.Visibility = Visibility.Visible;
            }
            // Forcing layout makes ActualWidth and ActualHeight current at once, which the NaN
            // size case, the drag snapshots and Select all read.
            this.UpdateLayout();
            #region LastAttributes
            // These are window-relative; LastRight and LastBottom become the anchors for the next
            // clamp.
            LastLeft = left;
            LastTop = top;
            LastWidth = width;
            LastHeight = height;
            LastRight = left + width;
            LastBottom = top + height;
            #endregion
        }

        /// <summary>
        /// Starts a move drag loop with both Can-change flags true; it returns without dragging
        /// when a mask already exists.
        /// </summary>
        private void SetDragMove(Point mousePoint)
        {
            if (!CreateDragAreaMask())
            {
                return;
            }
            DragOriginalLeft = LeftRect.Width;
            DragOriginalTop = TopRect.Height;
            DragOriginalHeight = grdInterior.ActualHeight;
            DragOriginalWidth = grdInterior.ActualWidth;
            DragMousePoint = mousePoint;
            DragDirection = CymeZa.ResizeDirection.All;
            DragUseInverseHeightDifference = false;
            DragUseInverseWidthDifference = false;
            DragCaptureOnlyHeight = false;
            DragCaptureOnlyWidth = false;
            DragHeightCanChangeTop = true;
            DragWidthCanChangeLeft = true;
            // Brings the window to the foreground before the blocking loop starts.
            Activate();
            DragLastCurrentMousePoint = DragMousePoint;
            this.GiveFeedback += ScreenSelectionAreaWindow_GiveFeedback;
            this.QueryContinueDrag += ScreenSelectionAreaWindow_DragMove_QueryContinueDrag;
            DataObject dataObj = new DataObject("WindowMove", "WindowMove");
            // Blocks until the button is released, calling QueryContinueDrag and GiveFeedback
            // repeatedly; with allowed effects None no target can accept a drop, so the call only
            // serves as a mouse-tracking loop.
            DragDrop.DoDragDrop(this, dataObj, DragDropEffects.None);
            // Removing the handlers after the loop keeps a later drag from running the handlers of
            // this one as well.
            this.GiveFeedback -= ScreenSelectionAreaWindow_GiveFeedback;
            this.QueryContinueDrag -= ScreenSelectionAreaWindow_DragMove_QueryContinueDrag;
            ResetCursor();
            DestroyDragAreaMask();
        }

        private void SetDragResize(Point mousePoint, CymeZa.ResizeDirection resizeDirection)
        {
            // None and All name no edge, so no resize starts.
            if (resizeDirection == CymeZa.ResizeDirection.None || resizeDirection == CymeZa.ResizeDirection.All)
            {
                return;
            }
            // The start point is converted the same way as in the callbacks so that changes
            // compare like units.
            Matrix fromDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
            System.Windows.Point transformedMousePoint = fromDevice.Transform(new System.Windows.Point(mousePoint.X, mousePoint.Y));
            DragOriginalLeft = LeftRect.Width;
            DragOriginalTop = TopRect.Height;
            DragOriginalHeight = grdInterior.ActualHeight;
            DragOriginalWidth = grdInterior.ActualWidth;
            DragMousePoint = new Point((int)transformedMousePoint.X, (int)transformedMousePoint.Y);
            DragDirection = resizeDirection;
            // All flags are reset first so a previous drag's settings do not carry over; the
            // switch then sets only those that differ for this edge. BottomRight has no case: both
            // axes follow the cursor directly and the top-left corner stays fixed.
            DragUseInverseHeightDifference = false;
            DragUseInverseWidthDifference = false;
            DragCaptureOnlyHeight = false;
            DragCaptureOnlyWidth = false;
            DragHeightCanChangeTop = false;
            DragWidthCanChangeLeft = false;
            switch (resizeDirection)
            {
                    case CymeZa.ResizeDirection.Bottom:
                    DragCaptureOnlyHeight = true;
                    break;
                    case CymeZa.ResizeDirection.BottomLeft:
                    DragUseInverseWidthDifference = true;
                    DragWidthCanChangeLeft = true;
                    break;
                    case CymeZa.ResizeDirection.Left:
                    DragUseInverseWidthDifference = true;
                    DragCaptureOnlyWidth = true;
                    DragWidthCanChangeLeft = true;
                    break;
                    case CymeZa.ResizeDirection.TopLeft:
                    DragUseInverseHeightDifference = true;
                    DragUseInverseWidthDifference = true;
                    DragHeightCanChangeTop = true;
                    DragWidthCanChangeLeft = true;
                    break;
                    case CymeZa.ResizeDirection.Top:
                    DragUseInverseHeightDifference = true;
                    DragCaptureOnlyHeight = true;
                    DragHeightCanChangeTop = true;
                    break;
                    case CymeZa.ResizeDirection.TopRight:
                    DragUseInverseHeightDifference = true;
                    DragHeightCanChangeTop = true;
                    break;
                    case CymeZa.ResizeDirection.Right:
                    DragCaptureOnlyWidth = true;
                    break;
            }
            Activate();
            DragLastCurrentMousePoint = DragMousePoint;
            this.GiveFeedback += ScreenSelectionAreaWindow_GiveFeedback;
            this.QueryContinueDrag += ScreenSelectionAreaWindow_DragResize_QueryContinueDrag;
            DataObject dataObj = new DataObject("WindowResize", "WindowResize");
            DragDrop.DoDragDrop(this, dataObj, DragDropEffects.None);
            this.GiveFeedback -= ScreenSelectionAreaWindow_GiveFeedback;
            this.QueryContinueDrag -= ScreenSelectionAreaWindow_DragResize_QueryContinueDrag;
            ResetCursor();
            DestroyDragAreaMask();
        }

        /// <summary>
        /// Maps each edge to the matching arrow cursor; None and any other value set null, which
        /// restores the default cursor.
        /// </summary>
        private void SetResizeCursor(CymeZa.ResizeDirection direction)
        {
            switch (direction)
            {
                    case CymeZa.ResizeDirection.All:
                    Cursor = Cursors.SizeAll;
                    break;
                    case CymeZa.ResizeDirection.Left:
                    Cursor = Cursors.SizeWE;
                    break;
                    case CymeZa.ResizeDirection.Top:
                    Cursor = Cursors.SizeNS;
                    break;
                    case CymeZa.ResizeDirection.Bottom:
                    Cursor = Cursors.SizeNS;
                    break;
                    case CymeZa.ResizeDirection.Right:
                    Cursor = Cursors.SizeWE;
                    break;
                    case CymeZa.ResizeDirection.TopLeft:
                    Cursor = Cursors.SizeNWSE;
                    break;
                    case CymeZa.ResizeDirection.TopRight:
                    Cursor = Cursors.SizeNESW;
                    break;
                    case CymeZa.ResizeDirection.BottomRight:
                    Cursor = Cursors.SizeNWSE;
                    break;
                    case CymeZa.ResizeDirection.BottomLeft:
                    Cursor = Cursors.SizeNESW;
                    break;
                default:
                    Cursor = null;
                    break;
            }
        }

        /// <summary>
        /// While the left button is held the cursor is left alone, so leaving a border handle in
        /// the middle of a drag does not drop the resize cursor.
        /// </summary>
        public void ResetCursor()
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Clearing all three makes the next MouseMove neither move the selection nor wait for the
        /// drag threshold.
        /// </summary>
        private void StopDragging()
        {
            IsMouseDown = false;
            IsMouseDragging = false;
            MouseDownFunction = CymeZa.MouseDownFunctions.Nothing;
        }
    }
}
