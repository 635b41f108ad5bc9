/*
 * The start: one window filled by the startup splash, which begins its animation once the window
 * is shown. A click on the splash ends it and sends the test notice, printing the toast's status.
 */
using System; using System.Drawing; using System.Windows.Forms;

internal static class Program
{
   [STAThread] private static void Main(){ Form window=new Form { Text="Galvolio", ClientSize=new Size(480,360) }; GalvolioStartupSplash splash=new GalvolioStartupSplash(window.Icon); window.Controls.Add(splash);
      window.Shown+=delegate{ splash.BeginAnimation(); }; splash.Click+=delegate{ splash.EndAnimation(); Console.WriteLine(GalvolioToast.Show(true)); }; Application.Run(window); }
}
