/*
 * Reloads the ledger list after a settings change, without silently losing edits. It first counts
 * rows in dw_list whose row_status is "I" or "U". If there are any, readData runs only when the
 * user answers Yes to a warning that unsaved additions and corrections will be discarded. setNote
 * always runs first, and the small popup controls are hidden at the end in every case.
 */
using System.Windows.Forms;
using Sybase.DataWindow;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;

namespace millionaireMain
{
    public partial class FormMainNote : System.Windows.Forms.Form
    {
        /// <summary>
        /// obsatec 장부 다시 읽음
        /// </summary>
        public void readAgain()
        {
            setNote();

            int il_row = 0;

            // AcceptText pushes any cell still being edited into the buffer, so that row is
            // included in the status check below.
            dw_list.AcceptText();

            // DataWindow rows are 1-based, so the loop runs from 1 to RowCount. An empty list
            // leaves il_row at zero and reloads without asking.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (dw_list.GetItemString(i, "row_status") == "I" ||
                    dw_list.GetItemString(i, "row_status") == "U")
                {
                    il_row++;
                }
            }

            if (il_row == 0)
            {
                readData();
            }
            else //추가중인 Row가 존재하는 경우
            {
                if (MessageBox.Show("장부 환경 설정에서 정정된 설정이 있습니다.\r\n\r\n설정 적용을 위해 간편 장부를 새로 읽습니다.\r\n\r\n" +
                                    "새로 읽을 경우 간편 장부에 현재 추가/정정중인 내용들이 취소됩니다.\r\n\r\n" +
                                    "새로 읽기전에 추가/정정중인 내용의 저장하시려면 [아니오] 를 선택 후 [저장] 을 먼저 하시는 것을 권장드립니다.\r\n\r\n" +
                                    "저장 후 새로운 설정이 바로 추가됩니다.\r\n\r\n간편 장부를 새로 읽으시겠습니까 ?", "obsatec 간편 장부",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    readData();
                }
            }

            // The popups are hidden whichever branch ran, even when the user chose No and nothing
            // was reloaded.
            monthCalendar1.Visible = false;
            dw_client_mini.Visible = false;
            dw_notememo_mini.Visible = false;
            dw_code_mini.Visible = false;            
        }
    }
}
