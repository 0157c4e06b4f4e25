namespace millionaireMain { public class FormQuickInput : System.Windows.Forms.Form { } }
