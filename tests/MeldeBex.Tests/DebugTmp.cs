using System.Windows.Forms; using Xunit; using Xunit.Abstractions;
namespace MeldeBex.Tests {
public class DebugTmp { ITestOutputHelper o; public DebugTmp(ITestOutputHelper o){this.o=o;}
 [Fact] public void Dbg() { using (Ui ui = new Ui()) {
   var p = ui.Get<PictureBox>("picToolWatermarkPreview");
   o.WriteLine(ui.Call(() => { string s = "img=" + (p.Image==null?"null":p.Image.Size.ToString()) + " vis=" + p.Visible + " bounds=" + p.Bounds; for (Control c = p.Parent; c != null; c = c.Parent) s += " | " + c.Name + " " + c.Visible + " " + c.Bounds; var bmp = (System.Drawing.Bitmap)p.Image; s += " px=" + bmp.GetPixel(0,0) + bmp.GetPixel(5,5) + bmp.GetPixel(1,1); foreach (Control c in p.Parent.Controls) s += "\n  " + c.Name + " " + c.Bounds + " " + c.GetType().Name; s += "\n tool: "; foreach (Control c in ui.Get<TabPage>("tabTool").Controls) s += "\n  " + c.Name + " " + c.Bounds + " " + c.Dock; return s; }));
 } } } }
