/*
 * A full-window splash panel that paints a ring, the icon or a letter fallback, the product name
 * and a status line, all laid out around the centre. A timer redraws every 33 ms while the panel
 * is visible, and a stopwatch sets the arc's angle. Motion is decided once in the constructor. It
 * is off under high contrast or when the system-parameter query fails or reports zero, and then
 * one fixed arc is drawn. Callers pair BeginAnimation with EndAnimation.
 */
using System; using System.Drawing; using System.Drawing.Drawing2D; using System.Runtime.InteropServices; using System.Windows.Forms;

internal sealed class GalvolioStartupSplash : Panel
{
   /// <summary>
   /// Background colour used when high contrast is off; high contrast uses the system window colour
   /// instead.
   /// </summary>
   internal static readonly Color Canvas = Color.FromArgb(20, 19, 27);
   [DllImport("user32.dll", EntryPoint="SystemParametersInfoW")] private static extern bool ReadSystemParameter(uint action, uint arg, out int result, uint flags);
   private readonly Icon mark; private readonly bool motion; private readonly Timer ticker = new Timer { Interval=33 }; private readonly System.Diagnostics.Stopwatch clock=new System.Diagnostics.Stopwatch();
   /// <summary>
   /// The icon is only referenced and is never disposed here, so its owner must keep it alive while
   /// the splash paints.
   /// </summary>
   internal GalvolioStartupSplash(Icon brand){ mark=brand; int animations; motion=!SystemInformation.HighContrast && ReadSystemParameter(0x1042,0,out animations,0) && animations!=0;
      SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer,true); Dock=DockStyle.Fill; BackColor=SystemInformation.HighContrast?SystemColors.Window:Canvas;
      // Exposed to accessibility tools as a progress bar named after the product; Invalidate is
      // skipped while hidden, so a running timer on a hidden panel costs no repaint.
      AccessibleName="Galvolio"; AccessibleDescription="Запускаем приложение"; AccessibleRole=AccessibleRole.ProgressBar; TabStop=false; ticker.Tick+=delegate{ if(Visible)Invalidate(); }; }
   /// <summary>
   /// Restarting the clock makes each showing begin with the arc at the top; without motion only
   /// one paint happens.
   /// </summary>
   internal void BeginAnimation(){ BringToFront(); Visible=true; clock.Restart(); if(motion)ticker.Start(); Invalidate(); }
   internal void EndAnimation(){ ticker.Stop(); clock.Stop(); Visible=false; }
   /// <summary>
   /// Only the timer is disposed here; the stopwatch holds no resources.
   /// </summary>
   protected override void Dispose(bool disposing){ if (disposing) { ticker.Dispose(); } base.Dispose(disposing); }
   /// <summary>
   /// Scaling by DPI over 96 lets every size below be in 96-DPI units, so w and h are logical
   /// sizes. The ring centre sits 31 units above mid-height to leave room for the text beneath it.
   /// </summary>
   protected override void OnPaint(PaintEventArgs e){ base.OnPaint(e); Graphics g=e.Graphics; g.SmoothingMode=SmoothingMode.AntiAlias; float dpi=g.DpiX/96f; g.ScaleTransform(dpi,dpi); float w=ClientSize.Width/dpi,h=ClientSize.Height/dpi,cx=w/2,cy=h/2-31; bool hc=SystemInformation.HighContrast;
      Color text=hc?SystemColors.WindowText:Color.FromArgb(247,243,255),sub=hc?SystemColors.WindowText:Color.FromArgb(180,173,201),accent=hc?SystemColors.Highlight:Color.FromArgb(183,153,243);
      // The angle advances 0.23 degrees per ms, e.g. 1000 ms gives 230 % 360 - 90 = 140, so one
      // turn takes about 1.57 s. The -90 offset starts the arc at the top; the static arc is 60
      // degrees long.
      using(Pen track=new Pen(Color.FromArgb(hc?190:66,accent),1.6f), active=new Pen(accent,2.4f) { StartCap=LineCap.Round, EndCap=LineCap.Round })
      { g.DrawEllipse(track,cx-46,cy-46,92,92); float start=motion?(float)(clock.Elapsed.TotalMilliseconds*0.23%360)-90:-90; g.DrawArc(active,cx-46,cy-46,92,92,start,motion?70:60); }
      // Without an icon, a bold letter is centred in the same 48-unit square inside the 92-unit
      // ring.
      if(mark!=null)g.DrawIcon(mark,Rectangle.Round(new RectangleF(cx-24,cy-24,48,48))); else using(Font initial=new Font("Segoe UI",25,FontStyle.Bold,GraphicsUnit.Pixel)) using(SolidBrush ib=new SolidBrush(text)) using(StringFormat middle=new StringFormat{Alignment=StringAlignment.Center,LineAlignment=StringAlignment.Center}){ g.DrawString("A",initial,ib,new RectangleF(cx-25,cy-24,50,48),middle); }
      using(Font logo=new Font("Segoe UI",28,FontStyle.Bold,GraphicsUnit.Pixel),status=new Font("Segoe UI",13,FontStyle.Regular,GraphicsUnit.Pixel)) using(SolidBrush b=new SolidBrush(text),s=new SolidBrush(sub)) using(var center=new StringFormat{Alignment=StringAlignment.Center,LineAlignment=StringAlignment.Center}){
        // The ring reaches cy+46, so the name starts at cy+57 and the status line at cy+94, each
        // centred across the full width.
        g.DrawString("Galvolio",logo,b,new RectangleF(0,cy+57,w,39),center); g.DrawString("Запускаем приложение",status,s,new RectangleF(0,cy+94,w,26),center); }}
}
