namespace millionaireMain
{
    using System.Data.OleDb;
    using System.Windows.Forms;
    using Sybase.DataWindow;

    public partial class FormFromExcelStatus : Form
    {
    }
}
