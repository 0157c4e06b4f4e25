/*
 * Holds a bill summary table as strings and writes it as lines of concatenated text. Callers set
 * the reporter, reporter-info and two summary rows by field index, size the income and out record
 * arrays with the Make methods, fill records by record and field index, then call WriteToFile.
 * Both Make methods must run first, because the record arrays start out null.
 */
using System;
using System.IO;

namespace millionaireMain
{
	/// <summary>
	/// EVATBillSummaryTable에 대한 요약 설명입니다.
	/// </summary>
	public class EVATBillSummaryTable
	{
		/// <summary>
		/// Sized by a const declared after it; consts are compile-time values, so the order of
		/// declaration is harmless.
		/// </summary>
		public string[] is_reporter_fields = new string[ii_reporter_fields_count];
		public const int ii_reporter_fields_count = 15;

		public string[] is_reporter_info_fields = new string[ii_reporter_info_fields_count];
		public const int ii_reporter_info_fields_count = 9;

		public string[] is_sum_incomedata_fields = new string[ii_sum_incomedata_fields_count];
		public const int ii_sum_incomedata_fields_count = 24;
		public IncomeData[] iincome_data_records;

		public string[] is_sum_outdata_fields = new string[ii_sum_outdata_fields_count];
		public const int ii_sum_outdata_fields_count = 16;
		public OutData[] iout_data_records;

		public class IncomeData
		{
			private const int ii_fields_count = 13;
			private string[] is_fields = new string[ii_fields_count];

			public IncomeData()
			{
			}

			/// <summary>
			/// Indexes from 13 up are dropped silently; a negative index is not checked and throws
			/// IndexOutOfRangeException.
			/// </summary>
			public void SetData(int li_index, String ls_value)
			{
				if(li_index < ii_fields_count) is_fields[li_index] = ls_value;
			}

			public void WriteToFile(StreamWriter sw)
			{
				// Fields are written with no separator, so any fixed widths must already be in the
				// stored strings; an unset null field writes nothing.
				for(int i = 0; i < ii_fields_count; i++) sw.Write(is_fields[i]);
				sw.WriteLine("");
			}
		}


		public class OutData
		{
			private const int ii_fields_count = 13;
			private string[] is_fields = new string[ii_fields_count];

			public OutData()
			{
			}

			public void SetData(int li_index, String ls_value)
			{
				if(li_index < ii_fields_count) is_fields[li_index] = ls_value;
			}

			public void WriteToFile(StreamWriter sw)
			{
				for(int i = 0; i < ii_fields_count; i++) sw.Write(is_fields[i]);
				sw.WriteLine("");
			}
		}

		public EVATBillSummaryTable()
		{
		}

		/* Set methods */

		public void MakeIncomeDataArray(int li_array_count)
		{
			// Replaces any earlier array, so values set before a second call are lost; every slot
			// gets a record so the setters never meet null, and a count of zero writes no record
			// lines.
			iincome_data_records = new IncomeData[li_array_count];
			for(int i = 0; i < li_array_count; i++)
				iincome_data_records[i] = new IncomeData();
		}
		
		public void MakeOutDataArray(int li_array_count)
		{
			iout_data_records = new OutData[li_array_count];
			for(int i = 0; i < li_array_count; i++)
				iout_data_records[i] = new OutData();
		}
		

		public void SetReporterDataValue(int li_index, String ls_value)
		{
			if(li_index < ii_reporter_fields_count) is_reporter_fields[li_index] = ls_value;
		}

		public void SetReporterInfoDataValue(int li_index, String ls_value)
		{
			if(li_index < ii_reporter_info_fields_count) is_reporter_info_fields[li_index] = ls_value;
		}

		public void SetSumIncomeDataValue(int li_index, String ls_value)
		{
			if(li_index < ii_sum_incomedata_fields_count) is_sum_incomedata_fields[li_index] = ls_value;
		}
		
		/// <summary>
		/// The record index is checked only by array bounds, so it must be below the count given to
		/// MakeIncomeDataArray.
		/// </summary>
		public void SetIncomeDataValue(int li_record_index, int li_field_index, String ls_value)
		{
			iincome_data_records[li_record_index].SetData(li_field_index, ls_value);
		}

		public void SetSumOutDataValue(int li_index, String ls_value)
		{
			if(li_index < ii_sum_outdata_fields_count) is_sum_outdata_fields[li_index] = ls_value;
		}

		public void SetOutDataValue(int li_record_index, int li_field_index, String ls_value)
		{
			iout_data_records[li_record_index].SetData(li_field_index, ls_value);
		}

		/* Utility Methods */
		public void WriteToFile(StreamWriter sw)
		{
			// With 2 income and 3 out records the output is the reporter, reporter-info and income
			// summary lines, 2 income lines, the out summary and 3 out lines: 9 lines in all, none
			// blank.
			int i = 0;
			for(i = 0; i < ii_reporter_fields_count; i++) sw.Write(is_reporter_fields[i]);
			sw.WriteLine("");
			
			for(i = 0; i < ii_reporter_info_fields_count; i++) sw.Write(is_reporter_info_fields[i]);
			sw.WriteLine("");

			for(i = 0; i < ii_sum_incomedata_fields_count; i++) sw.Write(is_sum_incomedata_fields[i]);
			sw.WriteLine("");
			
			for(i = 0; i < iincome_data_records.Length; i++) iincome_data_records[i].WriteToFile(sw);
			
			for(i = 0; i < ii_sum_outdata_fields_count; i++) sw.Write(is_sum_outdata_fields[i]);
			sw.WriteLine("");

			for(i = 0; i < iout_data_records.Length; i++) iout_data_records[i].WriteToFile(sw);
		}

	}
}
