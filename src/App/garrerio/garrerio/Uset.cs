/*
 * Loads and saves the user profile CSV to and from a DataTable. ReadFromCsv parses the text one
 * character at a time, handling quoted fields. AddRow fits each record to the table's columns.
 * WriteToCsv quotes fields where needed, and WriteToCsv_Retry repeats it on failure.
 * IsValidUsetData fills blank settings columns in rows that have a value in the
 * c_clmposMailAddress column.
 */
namespace garrerio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    // 利用者プロファイル(users.csv)
    public class Uset
    {
        // users.csv のメールアドレスの列位置
        private const int c_clmposMailAddress = 3;

        // users.csv を DataTable に読み込む
        public void ReadFromCsv(string path, DataTable dt)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            string text = File.ReadAllText(path, Encoding.UTF8);

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool bQuoted = false;
            // The loop runs one step past the end and treats that step as '\n', so a last line
            // without a trailing newline is still added.
            for (int i = 0; i <= text.Length; i++) {
                char c = (i < text.Length) ? text[i] : '\n';
                if (bQuoted) {
                    // Inside quotes, a doubled quote is one literal quote and i skips the second
                    // one; commas, CR and LF are kept as text, so a field may span lines.
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') {
                        field.Append('"');
                        i++;
                    } else if (c == '"') {
                        bQuoted = false;
                    } else {
                        field.Append(c);
                    }
                } else if (c == '"') {
                    // A quote starts quoted mode even in mid-field, and text after the closing
                    // quote joins the same field, e.g. a"b,c"d reads as ab,cd.
                    bQuoted = true;
                } else if (c == ',') {
                    fields.Add(field.ToString());
                    field.Length = 0;
                } else if (c == '\r') {
                    // 改行の CR は読み飛ばす
                } else if (c == '\n') {
                    fields.Add(field.ToString());
                    field.Length = 0;
                    // 空行は読み飛ばす
                    if (fields.Count > 1 || fields[0].Length > 0)
                        AddRow(dt, fields);
                    fields.Clear();
                } else {
                    field.Append(c);
                }
            }
        }

        // 1行分のフィールドを DataTable に追加する
        private void AddRow(DataTable dt, List<string> fields)
        {
            DataRow row = dt.NewRow();
            // Fields beyond the table's columns are dropped and missing ones become "", so short
            // or long records still fit.
            for (int i = 0; i < dt.Columns.Count; i++) {
                row[i] = (i < fields.Count) ? fields[i] : "";
            }
            dt.Rows.Add(row);
        }

        // users.csv を書き込む(リトライ付き)
        public void WriteToCsv_Retry(string path, DataTable dt)
        {
            int i;
            // Up to 20 attempts with 300 ms after each failure, about 6 seconds of waiting before
            // the message appears.
            for (i = 0; i < 20; i++) {
                if (WriteToCsv(path, dt))
                    break;
                // 書き込みに失敗した場合、300ms スリープしてリトライ
                System.Threading.Thread.Sleep(300);
            }
            // i reaches 20 only when every attempt failed, because break leaves it below 20.
            if (i >= 20) {
                string s = string.Format(
                    "{0} で書き込みエラーが発生しました。" +
                        "しばらく待ってからリトライしてみてください。\n" +
                        "回復しない場合、アクセス許可が正しく設定されているか確認してみてください。",
                        path);
                MessageBox.Show(s);
            }
        }

        // users.csv を書き込む
        public bool WriteToCsv(string path, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            // The RowState test must come before ItemArray, because reading a deleted row's values
            // throws. Rows whose cells are all blank after trimming are also left out.
            foreach (DataRow row in dt.Rows) {
                // 削除された行と、何も入っていない行は書かない
                if (row.RowState == DataRowState.Deleted || Array.TrueForAll(row.ItemArray, IsEmpty))
                    continue;
                for (int i = 0; i < dt.Columns.Count; i++) {
                    if (i > 0)
                        sb.Append(',');
                    string s = row[i].ToString();
                    // A field containing a comma, quote, CR or LF is wrapped in quotes with inner
                    // quotes doubled, e.g. say "hi" becomes "say ""hi""", which ReadFromCsv reads
                    // back as the same text.
                    if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) != -1)
                        s = "\"" + s.Replace("\"", "\"\"") + "\"";
                    sb.Append(s);
                }
                sb.Append("\r\n");
            }
            try {
                // Written as UTF-8, and any exception, such as a locked file, returns false so the
                // retry loop can try again.
                File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
            } catch ( Exception ) {
                return false;
            }
            return true;
        }

        // メールアドレスのある行の、空の共通設定とアカウント設定にデフォルトをセットする
        // (すべての行が揃っていれば true)
        public bool IsValidUsetData(DataTable dt)
        {
            bool bValid = true;
            foreach (DataRow row in dt.Rows) {
                // Rows with no mail address are skipped, so their blank settings stay blank.
                if (row.RowState == DataRowState.Deleted || IsEmpty(row[c_clmposMailAddress]))
                    continue;
                // Blank means empty after trimming. A blank is filled with Form1's default title
                // and sets the result to false, so true means no row was changed.
                if (IsEmpty(row[Form1.m_clmposCset])) {
                    row[Form1.m_clmposCset] = Form1.m_defaultCsetFileTitle;
                    bValid = false;
                }
                if (IsEmpty(row[Form1.m_clmposAset])) {
                    row[Form1.m_clmposAset] = Form1.m_defaultAsetFileTitle;
                    bValid = false;
                }
            }
            return bValid;
        }

        private static bool IsEmpty(object value)
        {
            // ToString lets DBNull count as blank, since it converts to an empty string.
            return value.ToString().Trim().Length == 0;
        }
    }
}
