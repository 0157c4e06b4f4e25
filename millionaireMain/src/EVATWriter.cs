/*
 * Creates one instance of each declaration part and writes the header, normal declaration, income
 * and tax summary table, in that order, to a single EUC-KR encoded file through one shared
 * StreamWriter.
 */
using System;
using System.IO;
using System.Text;

namespace millionaireMain
{
	/// <summary>
	/// EVATWriter에 대한 요약 설명입니다.
	/// </summary>
	public class EVATWriter
	{
		public EVATHeader evHeader;
		public EVATNormalDeclaration evNormalDecl;
		public EVATIncome evIncome;
		public EVATTaxSummaryTable evTaxSummaryTable;
		public EVATBillSummaryTable evBillSummaryTable;

		public EVATWriter()
		{
			evHeader = new EVATHeader();
			evNormalDecl = new EVATNormalDeclaration();
			evIncome = new EVATIncome();
			evTaxSummaryTable = new EVATTaxSummaryTable();
			evBillSummaryTable = new EVATBillSummaryTable();
		}

		public void WriteEVAT(String ls_fullFilePath)
		{
			// FileMode.Create replaces any existing file at the path; Flush runs before closing so
			// buffered text reaches the file.
			FileStream fs = new FileStream(ls_fullFilePath, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("euc-kr"));
			
			evHeader.WriteToFile(sw);
			evNormalDecl.WriteToFile(sw);
			evIncome.WriteToFile(sw);
			evTaxSummaryTable.WriteToFile(sw);

			sw.Flush();
			sw.Close();
			fs.Close();
		}

	}
}
