/*
 * Holds a tax summary table as strings and writes it as lines of concatenated text. Callers set
 * the header and the two summary rows by field index, size the income and out record arrays with
 * the Make methods, fill records by record and field index, then call WriteToFile. The record
 * arrays start null, so both Make methods must run before any record setter or WriteToFile.
 */
using System;
using System.IO;

namespace millionaireMain
{
	/// <summary>
	/// EVATTaxSummaryTable에 대한 요약 설명입니다.
	/// </summary>
	public class EVATTaxSummaryTable
	{
		/// <summary>
		/// Array sizes come from consts declared later; as compile-time constants they are
		/// available here regardless of order.
		/// </summary>
		private string[] is_header_fields = new string[ii_header_field_count];
		private const int ii_header_field_count = 10;
		private IncomeData[] iincome_data_records;
		private const int ii_sum_incomedata_field_count = 15;
		private string[] is_sum_incomedata_fields = new string[ii_sum_incomedata_field_count];
		private OutData[] iout_data_records;
		private const int ii_sum_outdata_field_count = 15;
		private string[] is_sum_outdata_fields = new string[ii_sum_outdata_field_count];


		public class IncomeData
		{
			private const int ii_incomedata_field_count = 16;
			private string[] is_incomedata_fields = new string[ii_incomedata_field_count];

			public IncomeData()
			{
			}
			
			public void SetIncomeDataValue(int li_index, String ls_value)
			{
				// Indexes from 16 up are dropped without error; negative ones throw
				// IndexOutOfRangeException.
				if(li_index < ii_incomedata_field_count) is_incomedata_fields[li_index] = ls_value;
			}

			public void WriteToFile(StreamWriter sw)
			{
				// All 16 fields are written with no separator; an unset null field adds nothing,
				// so widths come only from what callers stored.
				for(int i = 0; i < ii_incomedata_field_count; i++)
					sw.Write(is_incomedata_fields[i]);
				sw.WriteLine("");
			}
		}

		public class OutData
		{
			private const int ii_outdata_field_count = 16;
			private string[] is_outdata_fields = new string[ii_outdata_field_count];

			public OutData()
			{
			}
			
			public void SetOutDataValue(int li_index, String ls_value)
			{
				if(li_index < ii_outdata_field_count) is_outdata_fields[li_index] = ls_value;
			}

			public void WriteToFile(StreamWriter sw)
			{
				for(int i = 0; i < ii_outdata_field_count; i++)
					sw.Write(is_outdata_fields[i]);
				sw.WriteLine("");
			}
		}

		public EVATTaxSummaryTable()
		{
		}

		/* Set Methods */
		
		public void SetHeaderValue(int li_index, String ls_value)
		{
			if(li_index < ii_header_field_count) is_header_fields[li_index] = ls_value;
		}

		public void MakeIncomeDataArray(int li_array_count)
		{
			// Calling again discards earlier records; each slot is filled so later setters reach a
			// real object.
			iincome_data_records = new IncomeData[li_array_count];
			for(int i = 0; i < li_array_count; i++)
				iincome_data_records[i] = new IncomeData();
		}

		public void SetIncomeDataValue(int li_record_index, int li_field_index, String ls_value)
		{
			// The record index must be below the count given to MakeIncomeDataArray; only the
			// array bounds check it.
			iincome_data_records[li_record_index].SetIncomeDataValue(li_field_index, ls_value);
		}
		
		public void SetSumIncomeDataValue(int li_index, String ls_value)
		{
			if(li_index < ii_sum_incomedata_field_count) is_sum_incomedata_fields[li_index] = ls_value;
		}

		public void MakeOutDataArray(int li_array_count)
		{
			iout_data_records = new OutData[li_array_count];
			for(int i = 0; i < li_array_count; i++)
				iout_data_records[i] = new OutData();
		}

		public void SetOutDataValue(int li_record_index, int li_field_index, String ls_value)
		{
			iout_data_records[li_record_index].SetOutDataValue(li_field_index, ls_value);
		}

		public void SetSumOutDataValue(int li_index, String ls_value)
		{
			if(li_index < ii_sum_outdata_field_count) is_sum_outdata_fields[li_index] = ls_value;
		}

		/* Utility Methods */
		public void WriteToFile(StreamWriter sw)
		{
			// Layout is header, income records, blank line, income summary, out records, blank
			// line, out summary; with 2 income and 1 out record that is 1+2+1+1+1+1+1 = 8 lines.
			int i = 0;
			
			for(i = 0; i < ii_header_field_count; i++) sw.Write(is_header_fields[i]);
			sw.WriteLine("");

			for(i = 0; i < iincome_data_records.Length; i++)
				iincome_data_records[i].WriteToFile(sw);
			sw.WriteLine("");
			
			for(i = 0; i < ii_sum_incomedata_field_count; i++) sw.Write(is_sum_incomedata_fields[i]);
			sw.WriteLine("");

			for(i = 0; i < iout_data_records.Length; i++)
				iout_data_records[i].WriteToFile(sw);
			sw.WriteLine("");


			for(i = 0; i < ii_sum_outdata_field_count; i++) sw.Write(is_sum_outdata_fields[i]);
			sw.WriteLine("");
		}
	}
}
