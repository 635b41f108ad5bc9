/*
 * Shows a Windows toast notification through reflection over the WinRT notification and XML types,
 * which are loaded by assembly-qualified name. It then reports the outcome as a short status
 * string. Show always uses the app's own id and a visible popup, while ShowFor lets the caller
 * choose the id and whether the popup is suppressed.
 */
using System; using System.Runtime.InteropServices;

internal static class GalvolioToast
{
   internal const string AppId = "Galvolio.Chat.Desktop"; internal const string ActivatorId = "{A165C9C4-225E-4BDC-A56A-975C1F6EC130}";
   /// <summary>
   /// Suffixes that turn a bare WinRT type name into an assembly-qualified name Type.GetType can
   /// resolve; with throwOnError true, a missing type throws and ends as "presentation-error".
   /// </summary>
   private const string Notifications = ", Windows.UI.Notifications, ContentType=WindowsRuntime", Xml = ", Windows.Data.Xml.Dom, ContentType=WindowsRuntime";
   /// <summary>
   /// Returns "windows-disabled", "submitted" or "presentation-error"; "submitted" means Show was
   /// called without throwing, not that the user saw the notice.
   /// </summary>
   internal static string Show(bool test) { return ShowFor(AppId, test, false); } internal static string ShowFor(string appId, bool test, bool silent)
   { try { Type managerType=Type.GetType("Windows.UI.Notifications.ToastNotificationManager" + Notifications, true), xmlType=Type.GetType("Windows.Data.Xml.Dom.XmlDocument" + Xml, true), toastType=Type.GetType("Windows.UI.Notifications.ToastNotification" + Notifications, true), notifierType=Type.GetType("Windows.UI.Notifications.ToastNotifier" + Notifications, true);
            object notifier=managerType.GetMethod("CreateToastNotifier", new[]{typeof(string)}).Invoke(null, new object[]{appId});
            // Any nonzero Setting counts as blocked by Windows. If reading Setting fails with the
            // one HResult checked here, the code goes on and still tries to show the toast; any
            // other failure is rethrown to the outer catch.
            var setting=notifierType.GetProperty("Setting"); try { if (setting != null && Convert.ToInt32(setting.GetValue(notifier, null)) != 0) return "windows-disabled"; } catch (System.Reflection.TargetInvocationException blocked) { if (blocked.InnerException==null || blocked.InnerException.HResult != unchecked((int)0x80070490)) throw; }
            object xml=Activator.CreateInstance(xmlType); string text=test?"Тестовое уведомление Ановы.":"У вас новое событие. Открыть Анову.";
            // The protocol launch value routes a click on the toast to the app's URI scheme rather
            // than to a COM activator.
            xmlType.GetMethod("LoadXml", new[]{typeof(string)}).Invoke(xml, new object[]{"<toast activationType=\"protocol\" launch=\"anovachat-notification:open\"><visual><binding template=\"ToastGeneric\"><text>Анова</text><text>"+text+"</text></binding></visual></toast>"});
            // Test and event notices get different tags, and silent sets SuppressPopup so the
            // toast is added without a popup.
            object toast=Activator.CreateInstance(toastType, new object[]{xml}); toastType.GetProperty("Tag").SetValue(toast,test?"galvolio-test":"galvolio-inbox",null); toastType.GetProperty("SuppressPopup").SetValue(toast,silent,null); notifierType.GetMethod("Show").Invoke(notifier,new object[]{toast}); return "submitted";
         } catch(System.Exception) { return "presentation-error"; } }
}
