/*
 * Builds paths from the mailbox folder setting and from the application folder. It also composes
 * the title bar text and reads and writes two small text files kept next to the executable. The
 * path helpers return "" instead of null or throwing when the setting is blank or the admin folder
 * is missing. The helpers built on them test Length == 0 on that result.
 */
namespace garrerio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    // パス、タイトルバー、license.inf、mbxpaths.inf のヘルパー
    public static class NorviTra
    {
        // _admin フォルダのパス(メールボックスフォルダが未設定か、_admin フォルダがない時は "")
        public static string GetAdminFolderPath()
        {
            // Trim makes a setting of only spaces count as unset.
            string mailBoxFolderPath = Properties.Settings.Default.m_mailBoxFolderPath.Trim();
            if (mailBoxFolderPath.Length == 0)
                return "";
            string adminFolderPath = Path.Combine(mailBoxFolderPath, Form1.m_adminFolderName);
            // The folder must actually exist, not just be configured, or every path built on it
            // comes back as "".
            if (!Directory.Exists(adminFolderPath))
                return "";
            return adminFolderPath;
        }

        // users.csv のパス(_admin フォルダがない時は "")
        public static string GetUserProfileFilePath()
        {
            string adminFolderPath = GetAdminFolderPath();
            if (adminFolderPath.Length == 0)
                return "";
            return Path.Combine(adminFolderPath, Form1.m_userProfileFileName);
        }

        // 共通設定、アカウント設定ファイルのパス(_admin フォルダがないか、タイトルがない時は "")
        public static string GetCsetAsetFilePath(string title)
        {
            string adminFolderPath = GetAdminFolderPath();
            // The title is trimmed both for the check and for the file name, so " x " gives x plus
            // Form1.m_csetAsetExt.
            if (adminFolderPath.Length == 0 || title == null || title.Trim().Length == 0)
                return "";
            return Path.Combine(adminFolderPath, title.Trim() + Form1.m_csetAsetExt);
        }

        // タイトルバーのテキストを作成する
        public static string MakeTitlebarText()
        {
            string text = "GarreRio";
            string usersFilePath = GetUserProfileFilePath();
            if (usersFilePath.Length > 0)
                text += " - " + usersFilePath;
            // The asterisk is added only when Form1.Form1Instance exists and its m_bUsetModified
            // flag is set.
            if (Form1.Form1Instance != null && Form1.Form1Instance.m_bUsetModified)
                text += " *";
            return text;
        }

        // license.inf のパス
        private static string GetLicenseInfoFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Form1.m_licenseInfoFileName);
        }

        // license.inf を読み込む { 会社名, ライセンスID }
        public static string[] ReadLicenseInfo()
        {
            // Both entries start as "", so a missing or short file still gives two non-null
            // strings; lines after the second are ignored.
            string[] info = new string[] { "", "" };
            string path = GetLicenseInfoFilePath();
            if (!File.Exists(path))
                return info;
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            for (int i = 0; i < info.Length && i < lines.Length; i++) {
                info[i] = lines[i];
            }
            return info;
        }

        // license.inf に書き込む
        public static void WriteLicenseInfo(string comname, string licenseid)
        {
            // Overwrites the file with two UTF-8 lines. Exceptions are not caught here, unlike in
            // WriteMbxPathsInfo.
            File.WriteAllLines(GetLicenseInfoFilePath(), new string[] { comname, licenseid }, Encoding.UTF8);
        }

        // mbxpaths.inf のパス
        public static string GetMbxPathsFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Form1.m_mbxPathsFileName);
        }

        // mbxpaths.inf を読み込む(パスの後は null)
        public static string[] ReadMbxPathsInfo()
        {
            // The array size is fixed at Form1.c_maxMbxPathsCount, and unused slots stay null,
            // which callers treat as the end marker.
            string[] paths = new string[Form1.c_maxMbxPathsCount];
            string path = GetMbxPathsFilePath();
            if (!File.Exists(path))
                return paths;
            int count = 0;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8)) {
                if (count >= paths.Length)
                    break;
                // Blank lines are skipped without counting and paths are stored trimmed. With a
                // limit of 2, the lines "a", "", " b ", "c" give { a, b }.
                if (line.Trim().Length > 0)
                    paths[count++] = line.Trim();
            }
            return paths;
        }

        // mbxpaths.inf に書き込む(書けない時は false)
        public static bool WriteMbxPathsInfo(string[] paths)
        {
            List<string> lines = new List<string>();
            foreach (string p in paths) {
                // Null entries are dropped and entries past the maximum count are cut off, so the
                // file never holds more lines than the read array can take.
                if (p != null && lines.Count < Form1.c_maxMbxPathsCount)
                    lines.Add(p);
            }
            try {
                File.WriteAllLines(GetMbxPathsFilePath(), lines.ToArray(), Encoding.UTF8);
            } catch ( Exception ) {
                return false;
            }
            return true;
        }
    }
}
