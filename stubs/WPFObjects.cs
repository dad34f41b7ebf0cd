// Stand-in for PascalABC.NET's WPFObjects unit, which no registry serves: the window's events and the
// objects drawn on its canvas, only the members that this project calls, made with WPF on the
// window's thread.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace WPFObjects
{
    public class WindowWPF
    {
        public string Title
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => GraphWPFBase.GraphWPFBase.MainWindow.Title); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => GraphWPFBase.GraphWPFBase.MainWindow.Title = value); }
        }
    }

    public static class WPFObjects
    {
        public static WindowWPF Window = new WindowWPF();
        /// <summary>
        /// x and y on the canvas; the button held: 1 left, 2 right, 0 none.
        /// </summary>
        public static Action<double, double, int> OnMouseDown;
        public static Action<double, double, int> OnMouseMove;
        public static Action<double, double, int> OnMouseUp;
        public static Action<Key> OnKeyDown;

        static WPFObjects()
        {
            GraphWPFBase.GraphWPFBase.Invoke(() => {
                var h = GraphWPFBase.GraphWPFBase.Host;
                h.MouseDown += (s, e) => Raise(OnMouseDown, e);
                h.MouseMove += (s, e) => Raise(OnMouseMove, e);
                h.MouseUp += (s, e) => Raise(OnMouseUp, e);
                GraphWPFBase.GraphWPFBase.MainWindow.KeyDown += (s, e) => { if (OnKeyDown != null) OnKeyDown(e.Key); };
            });
        }

        internal static void Raise(Action<double, double, int> a, MouseEventArgs e)
        {
            var p = e.GetPosition(GraphWPFBase.GraphWPFBase.Host);
            var b = e.LeftButton == MouseButtonState.Pressed ? 1 : e.RightButton == MouseButtonState.Pressed ? 2 : 0;
            if (a != null) a(p.X, p.Y, b);
        }

        public static Color RGB(byte r, byte g, byte b)
        {
            return Color.FromRgb(r, g, b);
        }

        public static Point Pnt(double x, double y)
        {
            return new Point(x, y);
        }
    }

    /// <summary>
    /// An object on the canvas: its figure, if it has one, with its text in the middle, turned about
    /// its centre. The colour fills the figure, or colours the text where there is none.
    /// </summary>
    public class ObjectWPF
    {
        internal Grid g;
        internal Shape shape;
        internal TextBlock tb;
        internal Color c;

        internal ObjectWPF(double x, double y, double w, double h, Color cl, Func<FrameworkElement> figure)
        {
            GraphWPFBase.GraphWPFBase.Invoke(() => {
                g = new Grid { Width = w, Height = h, RenderTransform = new RotateTransform(), RenderTransformOrigin = new Point(0.5, 0.5) };
                if (figure != null) g.Children.Add(figure());
                shape = figure == null ? null : g.Children[0] as Shape;
                tb = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                g.Children.Add(tb);
                Canvas.SetLeft(g, x);
                Canvas.SetTop(g, y);
                GraphWPFBase.GraphWPFBase.Host.Children.Add(g);
            });
            Color = cl;
        }

        public Color Color
        {
            get { return c; }
            set
            {
                c = value;
                GraphWPFBase.GraphWPFBase.Invoke(() => {
                    if (shape != null) shape.Fill = new SolidColorBrush(value);
                    else tb.Foreground = new SolidColorBrush(value);
                });
            }
        }

        public double Left
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => Canvas.GetLeft(g)); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => Canvas.SetLeft(g, value)); }
        }

        public double Top
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => Canvas.GetTop(g)); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => Canvas.SetTop(g, value)); }
        }

        public double Width
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => g.Width); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => g.Width = value); }
        }

        public double Height
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => g.Height); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => g.Height = value); }
        }

        public Point Center
        {
            get { return new Point(Left + Width / 2, Top + Height / 2); }
            set
            {
                Left = value.X - Width / 2;
                Top = value.Y - Height / 2;
            }
        }

        /// <summary>
        /// In degrees, about the centre.
        /// </summary>
        public double RotateAngle
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => ((RotateTransform)g.RenderTransform).Angle); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => ((RotateTransform)g.RenderTransform).Angle = value); }
        }

        public string Text
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => tb.Text); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => tb.Text = value); }
        }

        public bool Visible
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => g.Visibility == Visibility.Visible); }
            set { GraphWPFBase.GraphWPFBase.Invoke(() => g.Visibility = value ? Visibility.Visible : Visibility.Hidden); }
        }

        public void ToFront()
        {
            GraphWPFBase.GraphWPFBase.Invoke(() => {
                GraphWPFBase.GraphWPFBase.Host.Children.Remove(g);
                GraphWPFBase.GraphWPFBase.Host.Children.Add(g);
            });
        }

        public void ToBack()
        {
            GraphWPFBase.GraphWPFBase.Invoke(() => {
                GraphWPFBase.GraphWPFBase.Host.Children.Remove(g);
                GraphWPFBase.GraphWPFBase.Host.Children.Insert(0, g);
            });
        }
    }

    public class RectangleWPF : ObjectWPF
    {
        public RectangleWPF(double x, double y, double w, double h, Color c) : base(x, y, w, h, c, () => new Rectangle())
        {
        }
    }

    public class RoundRectWPF : ObjectWPF
    {
        public RoundRectWPF(double x, double y, double w, double h, double r, Color c) : base(x, y, w, h, c, () => new Rectangle { RadiusX = r, RadiusY = r })
        {
        }
    }

    public class EllipseWPF : ObjectWPF
    {
        public EllipseWPF(double x, double y, double w, double h, Color c) : base(x, y, w, h, c, () => new Ellipse())
        {
        }
    }

    /// <summary>
    /// Takes the size of its text as it is made.
    /// </summary>
    public class TextWPF : ObjectWPF
    {
        public TextWPF(double x, double y, string text, Color c) : base(x, y, double.NaN, double.NaN, c, null)
        {
            Text = text;
            GraphWPFBase.GraphWPFBase.Invoke(() => {
                g.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                g.Width = g.DesiredSize.Width;
                g.Height = g.DesiredSize.Height;
            });
        }
    }

    /// <summary>
    /// Loaded from its file; takes the image's size in pixels.
    /// </summary>
    public class PictureWPF : ObjectWPF
    {
        public PictureWPF(double x, double y, string fname) : base(x, y, double.NaN, double.NaN, Colors.Black, () => new Image { Source = new BitmapImage(new Uri(System.IO.Path.GetFullPath(fname))), Stretch = Stretch.Fill })
        {
            GraphWPFBase.GraphWPFBase.Invoke(() => {
                var b = (BitmapSource)((Image)g.Children[0]).Source;
                g.Width = b.PixelWidth;
                g.Height = b.PixelHeight;
            });
        }
    }
}
