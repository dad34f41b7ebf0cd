// Stand-in for PascalABC.NET's GraphWPFBase unit, which no registry serves: the one main window on its
// own WPF thread, and the invoke helpers that run code on that thread.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GraphWPFBase
{
    public static class GraphWPFBase
    {
        public static Window MainWindow;
        /// <summary>
        /// The window's content; its last child, the canvas, fills what the docked controls leave.
        /// </summary>
        public static DockPanel MainDockPanel;
        public static Canvas Host;

        static GraphWPFBase()
        {
            // The window's thread fills locals only: it must not touch this class's statics while
            // this constructor runs.
            Window w = null;
            DockPanel d = null;
            Canvas c = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() => {
                w = new Window { Width = 1024, Height = 720 };
                d = new DockPanel();
                c = new Canvas { Background = Brushes.LightGray, ClipToBounds = true };
                d.Children.Add(c);
                w.Content = d;
                w.Loaded += (s, e) => ready.Set();
                new Application().Run(w);
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            MainWindow = w;
            MainDockPanel = d;
            Host = c;
        }

        public static void Invoke(Action a)
        {
            MainWindow.Dispatcher.Invoke(a);
        }

        public static T Invoke<T>(Func<T> f)
        {
            return MainWindow.Dispatcher.Invoke(f);
        }

        public static bool InvokeBoolean(Func<bool> f)
        {
            return Invoke(f);
        }

        public static string InvokeString(Func<string> f)
        {
            return Invoke(f);
        }
    }
}
