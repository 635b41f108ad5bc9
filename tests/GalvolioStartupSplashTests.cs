/*
 * Tests of the startup splash placed in a shown form as the program places it: what BeginAnimation
 * brings forward and paints, and when the 33 ms timer repaints, with motion on and off.
 */
using System; using System.Drawing; using System.Threading; using System.Windows.Forms; using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Parallel runs are off because each test sets a process-wide environment variable and drives a
/// real form through the single message loop.
/// </summary>
public class GalvolioStartupSplashTests
{
   /// <summary>
   /// Runs the message loop on the test thread for about ms milliseconds, sleeping 5 ms between
   /// passes, so that pending paints and timer ticks are dispatched.
   /// </summary>
   private static void Pump(int ms){ DateTime until=DateTime.Now.AddMilliseconds(ms); while(DateTime.Now<until){ Application.DoEvents(); Thread.Sleep(5); } }
   /// <summary>
   /// Scans the square of side 2*size+1 around (x,y) and returns at the first pixel whose summed
   /// RGB distance from wanted is under 40; size 2 checks 25 pixels, and (180,150,240) scores 9
   /// against (183,153,243).
   /// </summary>
   private static bool Shows(Bitmap shot, int x, int y, int size, Color wanted){ for(int i=x-size;i<=x+size;i++) for(int j=y-size;j<=y+size;j++){ Color c=shot.GetPixel(i,j); if(Math.Abs(c.R-wanted.R)+Math.Abs(c.G-wanted.G)+Math.Abs(c.B-wanted.B)<40) return true; } return false; }

   [Fact] public void BeginAnimationBringsTheSplashForwardAndPaintsTheArcAtTheTopAndTheLetter()
   { Environment.SetEnvironmentVariable("CLIENT_AREA_ANIMATION","0");
      using(Form form=new Form { ClientSize=new Size(480,360) }) using(Bitmap shot=new Bitmap(480,360)){ GalvolioStartupSplash splash=new GalvolioStartupSplash(null) { Visible=false };
         // The full-size label is added first, so the splash starts behind it at index 1; index 0
         // afterwards shows that BeginAnimation moved it to the front.
         form.Controls.Add(new Label { Dock=DockStyle.Fill }); form.Controls.Add(splash); form.Show(); Pump(100); splash.BeginAnimation(); Pump(100);
         Assert.True(splash.Visible); Assert.Equal(0, form.Controls.GetChildIndex(splash)); splash.DrawToBitmap(shot, new Rectangle(0,0,480,360));
         // The accent must appear on the centre line near the top and not to its left, and the
         // pale colour must appear within 24 pixels of the centre.
         Color accent=Color.FromArgb(183,153,243); Assert.True(Shows(shot,240,103,2,accent)); Assert.False(Shows(shot,194,149,2,accent)); Assert.True(Shows(shot,240,149,24,Color.FromArgb(247,243,255))); } }

   [Theory, InlineData("0",false), InlineData(null,true)] public void TheTimerRepaintsOnlyWithMotionUntilEndAnimation(string animation, bool motion)
   { Environment.SetEnvironmentVariable("CLIENT_AREA_ANIMATION",animation);
      using(Form form=new Form { ClientSize=new Size(480,360) }){ GalvolioStartupSplash splash=new GalvolioStartupSplash(null); int paints=0; splash.Paint+=delegate{ paints++; };
         // The count is reset after the first paints so that only repaints following
         // BeginAnimation are counted.
         form.Controls.Add(splash); form.Show(); Pump(200); paints=0; splash.BeginAnimation(); Pump(400);
         // A 33 ms timer ticks about 12 times in 400 ms, so at least 5 leaves room for a slow
         // loop; the 50 ms pump lets pending paints drain before zero is expected.
         if(motion) Assert.True(paints>=5); else Assert.Equal(1,paints); splash.EndAnimation(); Pump(50); paints=0; Pump(200); Assert.False(splash.Visible); Assert.Equal(0,paints); } }
}
