using System;
using System.Windows;

namespace ScreenLib.App
{
    public static class Program
    {
        /// <summary>
        /// Starts the drawing layer; its MainWindow creates the toolbar.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new Application().Run(new ScreenLib.MainWindow());
        }
    }
}
