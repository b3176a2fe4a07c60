using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Dbf
{
    /// <summary>
    /// Reads a dBase or FoxPro table: its header and field list, then one record at a time. Memo
    /// text comes from the .fpt or .dbt beside the table.
    /// </summary>
    internal class DbfReader
    {
        class Field
        {
            public string Name;
            public char Type;
            public int Offset;
            public int Length;
        }

        readonly List<Field> fields = new List<Field>();
        FileStream table;
        FileStream memo;
        bool foxMemo;
        int memoBlock;
        int count;
        int headerLength;
        byte[] record;
        Encoding encoding = Encoding.Default;
        string dateMode = "asis";

        public bool Reset()
        {
            Close();
            return true;
        }

        /// <summary>
        /// Opens the table and reads its header and field list. A file whose date of last update
        /// is no date, or whose fields don't fill the record, is not a table: false.
        /// </summary>
        public bool Open(string path)
        {
            Close();
            table = File.OpenRead(path);
            byte[] header = new byte[32];
            int offset = 1;
            if (table.Read(header, 0, 32) == 32 && header[2] >= 1 && header[2] <= 12 && header[3] >= 1 && header[3] <= 31)
            {
                count = BitConverter.ToInt32(header, 4);
                headerLength = BitConverter.ToUInt16(header, 8);
                record = new byte[BitConverter.ToUInt16(header, 10)];

                // Descriptors of 32 bytes follow until the 0x0D terminator.
                byte[] descriptor = new byte[32];
                while (table.Position + 32 <= headerLength && table.Read(descriptor, 0, 32) == 32 && descriptor[0] != 0x0D)
                {
                    fields.Add(new Field { Name = Encoding.ASCII.GetString(descriptor, 0, 11).Split('\0')[0], Type = (char)descriptor[11], Offset = offset, Length = descriptor[16] });
                    offset += descriptor[16];
                }
            }

            if (fields.Count == 0 || offset != record.Length)
            {
                Close();
                return false;
            }

            foreach (string ext in new[] { ".fpt", ".FPT", ".dbt", ".DBT" })
            {
                string memoPath = Path.ChangeExtension(path, ext);
                if (memo == null && File.Exists(memoPath))
                {
                    memo = File.OpenRead(memoPath);
                    foxMemo = ext.ToLower() == ".fpt";
                    byte[] memoHeader = new byte[22];
                    memo.Read(memoHeader, 0, 22);
                    // FoxPro keeps the block size big-endian at 6, dBase IV at 20; dBase III has 512.
                    memoBlock = foxMemo ? memoHeader[6] << 8 | memoHeader[7] : BitConverter.ToUInt16(memoHeader, 20);
                    if (memoBlock == 0)
                        memoBlock = 512;
                }
            }

            return true;
        }

        public void SetEncoding(Encoding encoding)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// "asis" gives D and T values as stored digits (yyyyMMdd, yyyyMMddHHmmss); any other text
        /// is the date pattern they are formatted with.
        /// </summary>
        public void SetDateMode(string mode)
        {
            dateMode = mode;
        }

        public int RecordCount()
        {
            return count;
        }

        public int FieldCount()
        {
            return fields.Count;
        }

        public string FieldName(int index)
        {
            return fields[index].Name;
        }

        public char FieldType(int index)
        {
            return fields[index].Type;
        }

        public void ReadRecord(int index)
        {
            table.Seek(headerLength + (long)index * record.Length, SeekOrigin.Begin);
            table.Read(record, 0, record.Length);
        }

        public bool IsDeleted()
        {
            return record[0] == '*';
        }

        /// <summary>
        /// The field's value as text; null when a field that is not C is blank.
        /// </summary>
        public string GetText(int index)
        {
            Field field = fields[index];
            int at = field.Offset;
            switch (field.Type)
            {
                case 'I':
                    return BitConverter.ToInt32(record, at).ToString(CultureInfo.InvariantCulture);

                case 'B':
                    return BitConverter.ToDouble(record, at).ToString("R", CultureInfo.InvariantCulture);

                case 'Y':
                    return (BitConverter.ToInt64(record, at) / 10000m).ToString(CultureInfo.InvariantCulture);

                case 'T':
                    // Julian day, then milliseconds since midnight; Julian day 2440588 is 1 Jan 1970.
                    int day = BitConverter.ToInt32(record, at);
                    if (day == 0 || day == 0x20202020)
                        return null;
                    DateTime time = new DateTime(1970, 1, 1).AddDays(day - 2440588).AddSeconds(Math.Round(BitConverter.ToInt32(record, at + 4) / 1000.0));
                    return time.ToString(dateMode == "asis" ? "yyyyMMddHHmmss" : dateMode, CultureInfo.InvariantCulture);

                case 'M':
                    // FoxPro keeps the block number as a 4-byte integer, dBase as 10 digits.
                    long block = 0;
                    if (field.Length == 4)
                        block = BitConverter.ToInt32(record, at);
                    else
                        long.TryParse(Encoding.ASCII.GetString(record, at, field.Length), out block);
                    return block > 0 && memo != null ? ReadMemo(block) : null;
            }

            string text = encoding.GetString(record, at, field.Length);
            if (field.Type == 'C')
                return text;

            text = text.Trim();
            if (text == "")
                return null;

            if (field.Type == 'D' && dateMode != "asis")
                return DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture).ToString(dateMode, CultureInfo.InvariantCulture);

            return text;
        }

        string ReadMemo(long block)
        {
            byte[] head = new byte[8];
            memo.Seek(block * memoBlock, SeekOrigin.Begin);
            memo.Read(head, 0, 8);

            int length;
            if (foxMemo)
                length = head[4] << 24 | head[5] << 16 | head[6] << 8 | head[7];
            else if (head[0] == 0xFF && head[1] == 0xFF && head[2] == 8 && head[3] == 0)
                length = BitConverter.ToInt32(head, 4) - 8; // dBase IV: the length counts the 8-byte head
            else
            {
                // dBase III: the text runs to 0x1A.
                memo.Seek(block * memoBlock, SeekOrigin.Begin);
                List<byte> bytes = new List<byte>();
                int b;
                while ((b = memo.ReadByte()) != -1 && b != 0x1A)
                    bytes.Add((byte)b);
                return encoding.GetString(bytes.ToArray());
            }

            byte[] data = new byte[length];
            memo.Read(data, 0, length);
            return encoding.GetString(data);
        }

        public bool IsNumeric(int index)
        {
            return "NFIBY".IndexOf(fields[index].Type) != -1;
        }

        public double GetNumber(int index)
        {
            return double.Parse(GetText(index), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public void Close()
        {
            table?.Dispose();
            memo?.Dispose();
            table = null;
            memo = null;
            fields.Clear();
        }
    }
}
