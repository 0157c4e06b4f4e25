namespace millionaireMain {
 using System; using System.Windows.Forms;
 public static class ScratchMain {
  [STAThread] static void Main(string[] args) {
   var m = new millionaireMain();
   m.Shown += delegate {
     foreach (var a in args) {
       Form f = (Form)Activator.CreateInstance(Type.GetType("millionaireMain." + a));
       IntPtr h = f.Handle; f.MdiParent = m; f.Show();
     }
   };
   Application.Run(m);
  }
 }
}
