/*
 * A plain stand-in for the Windows notification platform. Setting comes from the environment
 * variable TOAST_SETTING at each read (unset or empty: 0, enabled; a number: that NotificationSetting;
 * "not-found": the COMException Windows gives an app id with no registration), and Show writes the
 * toast to standard output as one line instead of presenting it.
 */
using System; using System.Linq; using System.Runtime.InteropServices; using Windows.Data.Xml.Dom;

namespace Windows.UI.Notifications
{
   public static class ToastNotificationManager
   {
      public static ToastNotifier CreateToastNotifier(string applicationId) { return new ToastNotifier(applicationId); }
   }

   public sealed class ToastNotifier
   {
      private readonly string app; internal ToastNotifier(string applicationId) { app = applicationId; }
      public int Setting { get { string value = Environment.GetEnvironmentVariable("TOAST_SETTING");
         if (value == "not-found") throw new COMException("Element not found.", unchecked((int)0x80070490));
         return string.IsNullOrEmpty(value) ? 0 : int.Parse(value); } }
      public void Show(ToastNotification notification) { Console.WriteLine("toast " + app + " " + notification.Tag + (notification.SuppressPopup ? " silent: " : " popup: ") +
         string.Join(" | ", notification.Content.GetElementsByTagName("text").Cast<System.Xml.XmlNode>().Select(t => t.InnerText))); }
   }

   public sealed class ToastNotification
   {
      internal readonly XmlDocument Content; public ToastNotification(XmlDocument content) { Content = content; }
      public string Tag { get; set; } public bool SuppressPopup { get; set; }
   }
}
