/*
 * Tests of the toast through the stand-in notification platform: what is shown under which app id,
 * tag and text, and how each answer of the notification setting turns into the returned status.
 */
using System; using System.IO; using Xunit;

public class GalvolioToastTests
{
   /// <summary>
   /// Swaps Console.Out for a StringWriter to capture the stub's line, and restores it in finally
   /// so printed is set even when show throws.
   /// </summary>
   private static string Shown(Func<string> show, out string printed){ TextWriter console=Console.Out; StringWriter output=new StringWriter(); Console.SetOut(output); try { return show(); } finally { Console.SetOut(console); printed=output.ToString(); } }

   [Fact] public void ShowSubmitsTheNoticeUnderItsAppIdTagAndText()
   { Environment.SetEnvironmentVariable("TOAST_SETTING",null); string printed;
      Assert.Equal("submitted", Shown(() => GalvolioToast.Show(true), out printed)); Assert.Equal("toast Galvolio.Chat.Desktop galvolio-test popup: Анова | Тестовое уведомление Ановы."+Environment.NewLine, printed);
      Assert.Equal("submitted", Shown(() => GalvolioToast.Show(false), out printed)); Assert.Equal("toast Galvolio.Chat.Desktop galvolio-inbox popup: Анова | У вас новое событие. Открыть Анову."+Environment.NewLine, printed);
      // ShowFor takes the app id first, and its third argument true makes the stub print "silent",
      // meaning SuppressPopup was set.
      Assert.Equal("submitted", Shown(() => GalvolioToast.ShowFor("Other.App",false,true), out printed)); Assert.StartsWith("toast Other.App galvolio-inbox silent: Анова | ", printed); }

   /// <summary>
   /// "2" yields windows-disabled with nothing shown; "not-found" throws a COMException, yet the
   /// toast is still submitted; "off" fails int.Parse and yields presentation-error.
   /// </summary>
   [Theory, InlineData("2","windows-disabled",false), InlineData("not-found","submitted",true), InlineData("off","presentation-error",false)]
   public void TheNotificationSettingDecidesTheStatus(string setting, string status, bool shown)
   { Environment.SetEnvironmentVariable("TOAST_SETTING",setting); string printed;
      Assert.Equal(status, Shown(() => GalvolioToast.Show(true), out printed)); Assert.Equal(shown, printed.StartsWith("toast Galvolio.Chat.Desktop galvolio-test popup: ")); }
}
