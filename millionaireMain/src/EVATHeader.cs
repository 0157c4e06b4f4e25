/*
 * Holds the 33 fields of a fixed-order header record and writes them out as one text line. Each
 * field is a char array, or a single char for fields 5, 6 and 28, numbered by its position in the
 * output. The constructor fills every field with its default through the two SetHeaderValue
 * overloads. Callers can then change individual fields by number and finally call WriteToFile,
 * which emits the fields in numeric order with no separators and ends the line after field 33.
 */
using System;
using System.IO;

namespace millionaireMain
{
    /// <summary>
    /// Instances are mutable and keep no record of which fields were set. Any field can be
    /// overwritten any number of times before or between writes.
    /// </summary>
    public class EVATHeader
    {
        private const bool ib_dbg_prefix = false;

        /// <summary>
        /// The sizes given here only hold until the constructor runs. Every string setter replaces
        /// the array with the caller's string as a char array, so the output width of a field is
        /// the length of the value last passed in, with no padding or truncation.
        /// </summary>
        private char[] evh_1 = new char[2];//typeid
        private char[] evh_2 = new char[4];//version
        private char[] evh_3 = new char[20];//filename
        private char[] evh_4 = new char[2];//MethodID
        /// <summary>
        /// These single-char defaults never reach the output, because the constructor passes '\0'
        /// for fields 5, 6 and 28, and that is stored as '1'.
        /// </summary>
        private char evh_5 = '0';//PlatformApplicationID
        private char evh_6 = '0';//PlatformMappingID
        private char[] evh_7 = new char[6];//UniqueProfileTag
        private char[] evh_8 = new char[4];//InstallationID
        private char[] evh_9 = new char[4];//EnvironmentID
        private char[] evh_10 = new char[20];//OriginalFileName
        private char[] evh_11 = new char[13];//OriginalFileDateTime
        private char[] evh_12 = new char[30];//BackupFilename
        private char[] evh_13 = new char[6];//LinkToBackup
        private char[] evh_14 = new char[14];//BackupDateTime
        private char[] evh_15 = new char[30];//PublisherName
        private char[] evh_16 = new char[30];//PublisherTag
        private char[] evh_17 = new char[70];//ChecksumDLL
        private char[] evh_18 = new char[14];//ChecksumDateTime
        private char[] evh_19 = new char[70];//SignatureDLL
        private char[] evh_20 = new char[14];//SignatureDateTime
        private char[] evh_21 = new char[30];//FileDescription
        private char[] evh_22 = new char[50];//ApplicationTag
        private char[] evh_23 = new char[7];//ApplicationVersion
        private char[] evh_24 = new char[8];//AuthorType
        private char[] evh_25 = new char[8];//AuthorName
        private char[] evh_26 = new char[8];//DeveloperName
        private char[] evh_27 = new char[8];//InstallerName
        private char evh_28 = 'N';//CheckPermissions
        private char[] evh_29 = new char[14];//DownloadTimeStamp
        private char[] evh_30 = new char[4];//TGROperation
        private char[] evh_31 = new char[10];//TGRDate
        private char[] evh_32 = new char[50];//SourceDir
        private char[] evh_33 = new char[54];//----filler----

        public EVATHeader()
        {
            // Rows 5, 6 and 28 must go through the char overload, because the string overload has
            // no case for them. Every other row gets the "INIT" sentinel so that its own case
            // picks the default. A fresh header therefore writes 75 characters:
            // 2+4+0+2+1+1+0+4+0+0+0+0+6+0+...+1+...+54.
            for (int li_row = 1; li_row <= 33; li_row++)
            {
                if (li_row == 5 || li_row == 6 || li_row == 28)
                {
                    SetHeaderValue(li_row, '\0');
                }
                else
                {
                    SetHeaderValue(li_row, "INIT");
                }
            }
        }

        /// <summary>
        /// Only indexes 5, 6 and 28 are handled; any other index is ignored without error. '\0'
        /// works as a request for the default, so '\0' itself can never be stored.
        /// </summary>
        public void SetHeaderValue(int li_index, char lc_value)
        {
            switch (li_index)
            {
                case 5:
                    // Example: SetHeaderValue(5, '\0') stores '1', while SetHeaderValue(5, 'X')
                    // stores 'X'.
                    if (lc_value == '\0')
                        lc_value = '1';
                    evh_5 = lc_value;
                    break;
                case 6:
                    if (lc_value == '\0')
                        lc_value = '1';
                    evh_6 = lc_value;
                    break;
                case 28:
                    if (lc_value == '\0')
                        lc_value = '1';
                    evh_28 = lc_value;
                    break;
            }
        }

        /// <summary>
        /// Sets one multi-char field by its output position. Indexes 5, 6 and 28, and any index
        /// outside 1 to 33, fall to the default case and change nothing. A null value throws
        /// NullReferenceException at the Equals call.
        /// </summary>
        public void SetHeaderValue(int li_index, string ls_value)
        {
            switch (li_index)
            {
                case 1:
                    // The exact text "INIT" is a sentinel meaning "use this field's default", so
                    // the literal word can never be stored in any field. Comparison is ordinal and
                    // case-sensitive, so "init" is stored as given.
                    if (ls_value.Equals("INIT"))
                        ls_value = "11";
                    // For fields 1, 2, 4 and 8 the defaults "11", "V101", "41" and "0001" match
                    // the declared array sizes. Most other defaults are empty and write nothing.
                    evh_1 = ls_value.ToCharArray();
                    break;
                case 2:
                    if (ls_value.Equals("INIT"))
                        ls_value = "V101";
                    evh_2 = ls_value.ToCharArray();
                    break;
                case 3:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_3 = ls_value.ToCharArray();
                    break;
                case 4:
                    if (ls_value.Equals("INIT"))
                        ls_value = "41";
                    evh_4 = ls_value.ToCharArray();
                    break;
                case 7:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_7 = ls_value.ToCharArray();
                    break;
                case 8:
                    if (ls_value.Equals("INIT"))
                        ls_value = "0001";
                    evh_8 = ls_value.ToCharArray();
                    break;
                case 9:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_9 = ls_value.ToCharArray();
                    break;
                case 10:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_10 = ls_value.ToCharArray();
                    break;
                case 11:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_11 = ls_value.ToCharArray();
                    break;
                case 12:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_12 = ls_value.ToCharArray();
                    break;
                case 13:
                    if (ls_value.Equals("INIT"))
                    {
                        ls_value = "";
                        // Field 13 defaults to six spaces rather than empty, so it keeps its
                        // declared width of 6 in the output.
                        for (int li_row = 0; li_row < 6; li_row++)
                        {
                            ls_value += " ";
                        }
                    }
                    evh_13 = ls_value.ToCharArray();
                    break;
                case 14:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_14 = ls_value.ToCharArray();
                    break;
                case 15:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_15 = ls_value.ToCharArray();
                    break;
                case 16:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_16 = ls_value.ToCharArray();
                    break;
                case 17:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_17 = ls_value.ToCharArray();
                    break;
                case 18:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_18 = ls_value.ToCharArray();
                    break;
                case 19:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_19 = ls_value.ToCharArray();
                    break;
                case 20:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_20 = ls_value.ToCharArray();
                    break;
                case 21:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_21 = ls_value.ToCharArray();
                    break;
                case 22:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_22 = ls_value.ToCharArray();
                    break;
                case 23:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_23 = ls_value.ToCharArray();
                    break;
                case 24:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_24 = ls_value.ToCharArray();
                    break;
                case 25:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_25 = ls_value.ToCharArray();
                    break;
                case 26:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_26 = ls_value.ToCharArray();
                    break;
                case 27:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_27 = ls_value.ToCharArray();
                    break;
                case 29:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_29 = ls_value.ToCharArray();
                    break;
                case 30:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_30 = ls_value.ToCharArray();
                    break;
                case 31:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_31 = ls_value.ToCharArray();
                    break;
                case 32:
                    if (ls_value.Equals("INIT"))
                        ls_value = "";
                    evh_32 = ls_value.ToCharArray();
                    break;
                case 33:
                    if (ls_value.Equals("INIT"))
                    {
                        ls_value = "";
                        // Field 33 defaults to 54 spaces, matching its declared size, so a default
                        // header still ends with a block of blank padding before the newline.
                        for (int li_row = 0; li_row < 54; li_row++)
                        {
                            ls_value += " ";
                        }
                    }
                    evh_33 = ls_value.ToCharArray();
                    break;
                // Unknown indexes are ignored, so a mistyped field number fails silently and
                // leaves the header unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// The writer is only written to, never flushed or closed, so the caller must flush or
        /// dispose it for the line to reach the stream. Each call appends one complete header line,
        /// and calling it twice writes the header twice.
        /// </summary>
        public void WriteToFile(StreamWriter sw)
        {
            // The order of these writes is the record layout. Reordering them, or inserting
            // anything between them, shifts every later field in the output.
            sw.Write(evh_1);
            sw.Write(evh_2);
            sw.Write(evh_3);
            sw.Write(evh_4);
            // Fields 5, 6 and 28 are single chars, so the Write(char) overload emits exactly one
            // character for each.
            sw.Write(evh_5);
            sw.Write(evh_6);
            sw.Write(evh_7);
            sw.Write(evh_8);
            sw.Write(evh_9);
            sw.Write(evh_10);
            sw.Write(evh_11);
            sw.Write(evh_12);
            sw.Write(evh_13);
            sw.Write(evh_14);
            sw.Write(evh_15);
            sw.Write(evh_16);
            sw.Write(evh_17);
            sw.Write(evh_18);
            sw.Write(evh_19);
            sw.Write(evh_20);
            sw.Write(evh_21);
            sw.Write(evh_22);
            sw.Write(evh_23);
            sw.Write(evh_24);
            sw.Write(evh_25);
            sw.Write(evh_26);
            sw.Write(evh_27);
            sw.Write(evh_28);
            sw.Write(evh_29);
            sw.Write(evh_30);
            sw.Write(evh_31);
            sw.Write(evh_32);
            // Only the last field uses WriteLine, so the whole header forms one line terminated by
            // the writer's NewLine string.
            sw.WriteLine(evh_33);
        }
    }
}
