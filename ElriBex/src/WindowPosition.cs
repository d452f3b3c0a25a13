namespace ElriBex
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Used by WindowInfo and GetLocationHelper to describe window position/location.
    /// </summary>
    public class WindowPosition : ZaltefenBaseClass
    {
        public const int ACCEPTIBLEBOUNDSDIFF = 10;
        public const string DELIMITER = ",";

        private bool _IsApplyingPositionToWindow = false;

        /// <summary>
        /// If true, position information is currently being applied to a window.
        /// </summary>
        public bool IsApplyingPositionToWindow
        {
            get
            {
                return this._IsApplyingPositionToWindow;
            }
        }

        private double _Height = double.NaN;

        /// <summary>
        /// Height.
        /// </summary>
        public double Height
        {
            get
            {
                return this._Height;
            }
            set
            {
                this._Height = value;
                this.NotifyPropertyChanged("Height");
            }
        }

        private bool? _IsMaximized;

        /// <summary>
        /// Is maximized.
        /// </summary>
        public bool? IsMaximized
        {
            get
            {
                return this._IsMaximized;
            }
            set
            {
                this._IsMaximized = value;
                this.NotifyPropertyChanged("IsMaximized");
            }
        }

        private double _Left = double.NaN;

        /// <summary>
        /// Left position.
        /// </summary>
        public double Left
        {
            get
            {
                return this._Left;
            }
            set
            {
                this._Left = value;
                this.NotifyPropertyChanged("Left");
            }
        }

        private double _Top = double.NaN;

        /// <summary>
        /// Top position.
        /// </summary>
        public double Top
        {
            get
            {
                return this._Top;
            }
            set
            {
                this._Top = value;
                this.NotifyPropertyChanged("Top");
            }
        }

        private double _Width = double.NaN;

        /// <summary>
        /// Width.
        /// </summary>
        public double Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                this._Width = value;
                this.NotifyPropertyChanged("Width");
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WindowPosition()
            : base()
        {
        }

        /// <summary>
        /// Constructor with predefined values.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public WindowPosition(double left,
                              double top,
                              double width,
                              double height)
        {
            this.Left = left;
            this.Top = top;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Constructor with predefined values.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="isMaximized">Is window maximized.</param>
        public WindowPosition(double left,
                              double top,
                              double width,
                              double height,
                              bool? isMaximized)
        {
            this.Left = left;
            this.Top = top;
            this.Width = width;
            this.Height = height;
            this.IsMaximized = isMaximized;
        }

        /// <summary>
        /// Applies the assigned values to a window.
        /// </summary>
        /// <param name="window">Window</param>
        /// <returns>If true, based on needs and provided position/size information, position information was applied.
        /// If false, something wasn't provided, the position doesn't fit on any screen, and/or an exception was hit.</returns>
        public bool ApplyPositionToWindow(Window window)
        {
            if ((double.IsNaN(this.Left)) &&
                (double.IsNaN(this.Top)) &&
                (double.IsNaN(this.Width)) &&
                (double.IsNaN(this.Height)) &&
                (!this.IsMaximized.HasValue))
            {
                return false;
            }

            int recLeft = (int)((double.IsNaN(this.Left)) ? 0 : this.Left);
            int recRight = recLeft + (int)((double.IsNaN(this.Width)) ? 0 : this.Width);
            int recTop = (int)((double.IsNaN(this.Top)) ? 0 : this.Top);
            int recBottom = recTop + (int)((double.IsNaN(this.Height)) ? 0 : this.Height);

            foreach (Screen screen in Screen.AllScreens.ToList())
            {
                System.Drawing.Rectangle screenBounds = ZaltefenConversion.ConvertWinFormsScreenRectangleToWpfUnitsRectangle(screen.Bounds, window);

                if ((recLeft >= (screenBounds.Left - WindowPosition.ACCEPTIBLEBOUNDSDIFF)) &&
                    (recRight <= (screenBounds.Right + WindowPosition.ACCEPTIBLEBOUNDSDIFF)) &&
                    (recTop >= (screenBounds.Top - WindowPosition.ACCEPTIBLEBOUNDSDIFF)) &&
                    (recBottom <= (screenBounds.Bottom + WindowPosition.ACCEPTIBLEBOUNDSDIFF)))
                {
                    this._IsApplyingPositionToWindow = true;
                    bool stillGood = false;
                    try
                    {
                        if (!double.IsNaN(this.Left))
                        {
                            window.Left = this.Left;
                        }

                        if (!double.IsNaN(this.Top))
                        {
                            window.Top = this.Top;
                        }

                        if (!double.IsNaN(this.Width))
                        {
                            window.Width = this.Width;
                        }

                        if (!double.IsNaN(this.Height))
                        {
                            window.Height = this.Height;
                        }

                        if (this.IsMaximized.HasValue)
                        {
                            if ((this.IsMaximized.Value) &&
                                (this.IsMaximized.HasValue))
                            {
                                try
                                {
                                    window.WindowState = WindowState.Maximized;
                                }
                                catch (Exception ex)
                                {
                                    ZaltefenCommonLogger.WriteLine("[SQWPF] ERROR: Unable to apply maximized state to window.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                                }
                            }
                        }

                        stillGood = true;
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("[SQWPF] ERROR: Unable to apply location to window.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                        stillGood = false;
                    }
                    this._IsApplyingPositionToWindow = false;
                    return stillGood;
                }
            }

            return false;
        }

        public override string ToString()
        {
            string str = this.Left.ToString(CultureInfo.InvariantCulture) + WindowPosition.DELIMITER + this.Top.ToString(CultureInfo.InvariantCulture);
            if ((!double.IsNaN(this.Width)) && (!double.IsNaN(this.Height)))
            {
                str += WindowPosition.DELIMITER + this.Width.ToString(CultureInfo.InvariantCulture) + WindowPosition.DELIMITER + this.Height.ToString(CultureInfo.InvariantCulture);
            }
            if (this.IsMaximized.HasValue)
            {
                str += WindowPosition.DELIMITER + this.IsMaximized.ToString();
            }
            return str;
        }

        /// <summary>
        /// Gets a window position object from the supplied window.
        /// </summary>
        /// <param name="window">Window object.</param>
        /// <returns>Window position object.</returns>
        public static WindowPosition GetWindowPosition(Window window)
        {
            return WindowPosition.GetWindowPosition(window, true, true);
        }

        /// <summary>
        /// Gets a window position object from the supplied window.
        /// </summary>
        /// <param name="window">Window object.</param>
        /// <param name="includeLocation">If true, location will be included.</param>
        /// <param name="includeSize">If true, size will be included.</param>
        /// <returns>Window position object.</returns>
        public static WindowPosition GetWindowPosition(Window window,
                                                       bool includeLocation,
                                                       bool includeSize)
        {
            return WindowPosition.GetWindowPosition(window, includeLocation, includeSize, false);
        }

        /// <summary>
        /// Gets a window position object from the supplied window.
        /// </summary>
        /// <param name="window">Window object.</param>
        /// <param name="includeLocation">If true, location will be included.</param>
        /// <param name="includeSize">If true, size will be included.</param>
        /// <param name="includeMaximized">If true, maximized state will be included.</param>
        /// <returns>Window position object.</returns>
        public static WindowPosition GetWindowPosition(Window window,
                                                       bool includeLocation,
                                                       bool includeSize,
                                                       bool includeMaximized)
        {
            if (window == null)
            {
                return null;
            }

            double l = double.NaN;
            double t = double.NaN;
            double w = double.NaN;
            double h = double.NaN;
            bool? max = null;
            if (includeMaximized)
            {
                if (window.WindowState == WindowState.Maximized)
                {
                    max = true;
                }
                else
                {
                    max = false;
                }
            }

            if (includeLocation)
            {
                if ((max.HasValue) && (max.Value))
                {
                    Rectangle workingArea = Screen.GetWorkingArea(new System.Drawing.Point((int)window.Left, (int)window.Top));
                    l = workingArea.Left;
                    t = workingArea.Top;
                }
                else
                {
                    l = window.Left;
                    t = window.Top;
                }
            }

            if (includeSize)
            {
                if ((max.HasValue) && (max.Value))
                {
                    w = window.ActualWidth;
                    h = window.ActualHeight;
                }
                else
                {
                    w = window.Width;
                    h = window.Height;
                }
            }

            return new WindowPosition(l, t, w, h, max);
        }

        /// <summary>
        /// Parses a string for window position information.
        /// </summary>
        /// <param name="str">String.</param>
        /// <param name="delim">Delimiter.</param>
        /// <returns>Window position read from a string.</returns>
        public static WindowPosition ParseFromString(string str,
                                                     char delim)
        {
            return WindowPosition.ParseFromString(str, delim.ToString());
        }

        /// <summary>
        /// Parses a string for window position information.
        /// </summary>
        /// <param name="str">String.</param>
        /// <param name="delim">Delimiter.</param>
        /// <returns>Window position read from a string.</returns>
        public static WindowPosition ParseFromString(string str,
                                                     string delim)
        {
            if ((string.IsNullOrEmpty(str)) ||
                (!str.Contains(delim)))
            {
                return null;
            }

            double l = double.NaN;
            double t = double.NaN;
            double w = double.NaN;
            double h = double.NaN;
            bool? max = null;

            string[] split = str.Split(delim.ToCharArray());
            if (split.Count() >= 2)
            {
                CalviRioExtendedFunctionality.TryParseDouble(split[0], out l, CultureInfo.InvariantCulture);
                CalviRioExtendedFunctionality.TryParseDouble(split[1], out t, CultureInfo.InvariantCulture);

                if (split.Count() >= 4)
                {
                    CalviRioExtendedFunctionality.TryParseDouble(split[2], out w, CultureInfo.InvariantCulture);
                    CalviRioExtendedFunctionality.TryParseDouble(split[3], out h, CultureInfo.InvariantCulture);
                }

                // ToString writes the maximized flag third when no size is tracked, else fifth.
                int maxIndex = (split.Count() == 3) ? 2 : 4;
                if ((split.Count() > maxIndex) && (!string.IsNullOrWhiteSpace(split[maxIndex])))
                {
                    bool parsedVal = false;

                    if (CalviRioExtendedFunctionality.TryParseBool(split[maxIndex], false, out parsedVal))
                    {
                        max = parsedVal;
                    }
                }
            }

            //Early versions of the program did not save width/height.  If not specified, will be NaN.

            return new WindowPosition(l, t, w, h, max);
        }
    }
}
