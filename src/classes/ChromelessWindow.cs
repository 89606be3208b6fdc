/*
 * Gives a borderless window its own moving and resizing by left-button drags. On press, the
 * handler records whether the press starts a move or a resize from a given edge, along with the
 * screen point, window origin and size in pixels. Each mouse move captures the mouse and applies
 * the offset from that press to the window. Release clears the mode, and the next move frees the
 * capture. Pixel values turn into device-independent units by dividing by a DPI scale that is read
 * once in the constructor.
 */
namespace BurningStudioProgress.classes {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    public class ChromelessWindow : Window {
        private enum MouseDownMode { None, Resize, Move }
        private enum CursorResizePosition { None, TopLeft, Top, TopRight, Right, BottomRight, Bottom, BottomLeft, Left }

        public Boolean Resizable { get; set; }
        public Boolean Moveable { get; set; }
             
        private Point                   m_mouseDownPoint;
        private Point                   m_startWindowPosition;
        private MouseDownMode           m_mouseDownMode;
        private CursorResizePosition    m_cursorResizePosition;
        private double                  m_startWidth;
        private double                  m_startHeight;
        
        /// <summary>
        /// Zero lets a drag anywhere outside the resize border move the window; a positive value
        /// limits moving to presses at or above that height.
        /// </summary>
        public double                   TopMovableArea {
            get;
            set;
        }
        /// <summary>
        /// Width in device-independent units of the band along each edge that starts a resize.
        /// </summary>
        public double                   ResizeBorderSize {
            get;
            set;
        }

        public event EventHandler       WindowMaximized;
       
        /// <summary>
        /// While true, presses start no drag and the cursor stays an arrow.
        /// </summary>
        public  Boolean m_Maximized;

        private double m_dpiScaleX;
        private double m_dpiScaleY;

        public ChromelessWindow() {
            // The value from GetMontiorDPI(0) divided by 96 is the pixel-per-unit scale, e.g. 144
            // gives 1.5; the same value is used for both axes.
            m_dpiScaleX = Peru.SystemInformation.GetMontiorDPI(0) / 96.0;
            m_dpiScaleY = m_dpiScaleX;

            Moveable = true;

            MouseLeftButtonDown     += ChromelessWindow_MouseLeftButtonDown;
            MouseLeftButtonUp       += ChromelessWindow_MouseLeftButtonUp;
            MouseMove               += ChromelessWindow_MouseMove;

            TopMovableArea = 0.0;

            m_mouseDownMode = MouseDownMode.None;

            ResizeBorderSize = 20.0;
        }

        /// <summary>
        /// Subclasses call this to drop the system frame. AllowsTransparency needs WindowStyle.None
        /// and has to be set before the window is shown.
        /// </summary>
        protected void Init() {
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Resizable = true;
            m_Maximized = false;
        }

        private void ChromelessWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (!m_Maximized) {
                Point pos = e.GetPosition(this);

                // A press inside the border band counts as a resize, and anywhere else as a
                // possible move. If neither applies, the mode stays None as the last button-up
                // left it.
                m_cursorResizePosition = getCursorPosition(pos);
                if (m_cursorResizePosition == CursorResizePosition.None) {
                    if (Moveable && (Math.Abs(TopMovableArea) < 0.001 || TopMovableArea >= pos.Y)) {
                        m_mouseDownMode = MouseDownMode.Move;
                    }
                } else {
                    if (Resizable) {
                        m_mouseDownMode = MouseDownMode.Resize;
                    }
                }
                // All start values are kept in screen pixels so later deltas need no conversion
                // until they are written back.
                m_mouseDownPoint = this.PointToScreen(e.GetPosition(this));
                m_startWindowPosition = this.PointToScreen(new Point(0, 0));
                m_startWidth = Width * m_dpiScaleX;
                m_startHeight = Height * m_dpiScaleY;

            }
        }

        private void ChromelessWindow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            m_mouseDownMode = MouseDownMode.None;
        }

        /// <summary>
        /// Corners are tested before edges, so a press in a 20-by-20 corner square gives a
        /// diagonal. E.g. with ActualWidth 200, the point (190, 5) returns TopRight.
        /// </summary>
        private CursorResizePosition getCursorPosition(Point position) {
            if (position.X < ResizeBorderSize && position.Y < ResizeBorderSize) {
                return CursorResizePosition.TopLeft;
            } else if (position.X > ActualWidth - ResizeBorderSize && position.Y < ResizeBorderSize) {
                return CursorResizePosition.TopRight;
            } else if (position.X < ResizeBorderSize && position.Y > ActualHeight - ResizeBorderSize) {
                return CursorResizePosition.BottomLeft;
            } else if (position.X > ActualWidth - ResizeBorderSize && position.Y > ActualHeight - ResizeBorderSize) {
                return CursorResizePosition.BottomRight;
            } else if (position.X < ResizeBorderSize) {
                return CursorResizePosition.Left;
            } else if (position.Y < ResizeBorderSize) {
                return CursorResizePosition.Top;
            } else if (position.X > ActualWidth - ResizeBorderSize) {
                return CursorResizePosition.Right;
            } else if (position.Y > ActualHeight - ResizeBorderSize) {
                return CursorResizePosition.Bottom;
            }

            return CursorResizePosition.None;
        }

        private void ChromelessWindow_MouseMove(object sender, MouseEventArgs e) {
            updateCursor(e.GetPosition(this));

            switch (m_mouseDownMode) {
                case MouseDownMode.Resize: {
                        // Capturing keeps move events coming when the pointer leaves the window
                        // during a fast drag.
                        if(!object.Equals(Mouse.Captured, this)) {
                            Mouse.Capture(this);
                        }

                        handleResize(e.GetPosition(this), m_cursorResizePosition);
                        break;
                    }
                case MouseDownMode.Move: {
                        if(!object.Equals(Mouse.Captured, this)) {
                            Mouse.Capture(this);
                        }

                        handleMoveWindow(e);
                        break;
                    }
                case MouseDownMode.None: {
                        // Button-up only resets the mode, so the capture is released on the next
                        // move.
                        if (object.Equals(Mouse.Captured, this)) {
                            Mouse.Capture(null);
                        }
                        break;
                    }
            }
        }

        private void updateCursor(Point pt) {
            Cursor = Cursors.Arrow;
            if (m_Maximized || !Resizable)
                return;

            switch (getCursorPosition(pt)) {
                case CursorResizePosition.None: {
                        Cursor = Cursors.Arrow;
                        break;
                    }
                case CursorResizePosition.TopLeft:
                case CursorResizePosition.BottomRight: {
                        Cursor = Cursors.SizeNWSE;
                        break;
                    }
                case CursorResizePosition.TopRight:
                case CursorResizePosition.BottomLeft: {
                        Cursor = Cursors.SizeNESW;
                        break;
                    }
                case CursorResizePosition.Top:
                case CursorResizePosition.Bottom: {
                        Cursor = Cursors.SizeNS;
                        break;
                    }
                case CursorResizePosition.Right:
                case CursorResizePosition.Left: {
                        Cursor = Cursors.SizeWE;
                        break;
                    }
            }
        }

        private void handleResize(Point position, CursorResizePosition pos) {
            // The delta is the pointer's screen offset from the press point. Adding it to the
            // original origin gives the new origin, used for the top and left edges so the
            // opposite edge stays put.
            var mouseDelta = Point.Subtract(this.PointToScreen(position), m_mouseDownPoint);
            var startWindowPosition = Point.Add(m_startWindowPosition, mouseDelta);

            switch (pos) {
                case CursorResizePosition.Right: {
                        // E.g. at scale 1.5 with a start width of 300 pixels and a delta of 30,
                        // the width becomes 330 / 1.5 = 220 units, and it never goes below
                        // MinWidth.
                        Width = Math.Max(MinWidth * m_dpiScaleX, m_startWidth + mouseDelta.X) / m_dpiScaleX;
                        break;
                    }
                case CursorResizePosition.Bottom: {
                        Height = Math.Max(MinHeight * m_dpiScaleY, m_startHeight + mouseDelta.Y) / m_dpiScaleY;
                        break;
                    }
                case CursorResizePosition.Top: {
                        // The top and left edges move only while the result stays above the
                        // minimum; beyond that the window keeps its last size and position.
                        if (MinHeight * m_dpiScaleY < m_startHeight - mouseDelta.Y) {
                            Top = startWindowPosition.Y / m_dpiScaleX;
                            Height = (m_startHeight - mouseDelta.Y) / m_dpiScaleY;
                        }
                        break;
                    }
                case CursorResizePosition.Left: {
                        if (MinWidth * m_dpiScaleX < m_startWidth - mouseDelta.X) {
                            Left = startWindowPosition.X / m_dpiScaleX;
                            Width = (m_startWidth - mouseDelta.X) / m_dpiScaleY;
                        }
                        break;
                    }
                case CursorResizePosition.BottomRight: {
                        // Corners apply the two edge cases in turn. Each case works from the
                        // stored press values, so the first call does not change the input of the
                        // second.
                        handleResize(position, CursorResizePosition.Bottom);
                        handleResize(position, CursorResizePosition.Right);
                        break;
                    }
                case CursorResizePosition.BottomLeft: {
                        handleResize(position, CursorResizePosition.Bottom);
                        handleResize(position, CursorResizePosition.Left);
                        break;
                    }
                case CursorResizePosition.TopRight: {
                        handleResize(position, CursorResizePosition.Top);
                        handleResize(position, CursorResizePosition.Right);
                        break;
                    }
                case CursorResizePosition.TopLeft: {
                        handleResize(position, CursorResizePosition.Top);
                        handleResize(position, CursorResizePosition.Left);
                        break;
                    }
                default: {
                        break;
                    }
            }
        }

        private void handleMoveWindow(MouseEventArgs e) {
            var mouseLocation = this.PointToScreen(e.GetPosition(this));
            var delta = Point.Subtract(mouseLocation, m_mouseDownPoint);
            var windowPosition = Point.Add(m_startWindowPosition, delta);
            // The new origin is the press-time origin shifted by the pointer delta, converted back
            // to units.
            Left = windowPosition.X / m_dpiScaleX;
            Top = windowPosition.Y / m_dpiScaleY;
        }

        public bool Minimized {
            get { return WindowState == WindowState.Minimized; }
            // Setting false does nothing; only minimizing is supported.
            set {
                if(value) {
                    WindowState = WindowState.Minimized;
                }
            }
        }

        protected virtual void OnWindowMaximized() {
            // Copying the handler first means a handler removed between the null check and the
            // call still gets invoked.
            EventHandler handler = WindowMaximized;
            if(handler != null) {
                handler(this, EventArgs.Empty);
            }
        }

        public double DpiScaleX { get { return m_dpiScaleX; } }
    }
}
