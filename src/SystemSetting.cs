/*
 * Holds the application's user settings in static fields, which Clear fills with defaults when the
 * type is first used and again at the start of each Load. Load reads Setting.xml under the user's
 * ApplicationData\ikaru folder element by element and matches only local element names, so the
 * grouping elements that Save writes around them fall through and unknown elements are ignored.
 * Save writes the same names back, but only when the Modified flag is set; UpdateRecentFile raises
 * that flag, and callers can set the public field themselves. The lists are handed out by
 * reference, so a caller that changes them changes the stored state directly.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;

namespace Ikaru
{
    /// <summary>
    /// システム設定クラス
    /// </summary>
    public static class SystemSetting
    {
        //設定ファイルを識別するためのID
        private const string FILEID = "IKARU";
        /// <summary>
        /// Written as FileVersion on every Save, whatever version Load read from the file.
        /// </summary>
        private const int VERSION = 10;

        #region システム設定変数
        /// <summary>
        /// Clear sets this to FILEID, and a FileID element overwrites it when Load finds one. Load
        /// fails only when the final value differs from FILEID, so a file without that element
        /// still passes.
        /// </summary>
        private static string fileID;
        private static int fileVersion;
        private static string bookTitleVariableName;
        private static string pageTitleVariableName;
        private static string contentsVariableName;
        private static string bookIndexVariableName;
        private static string partialIndexVariableName;
        private static string pageIndexVariableName;
        private static bool openStartPage;
        private static float fontSize;
        /// <summary>
        /// Newest first. UpdateRecentFile keeps it to at most 20 entries, while Load appends
        /// entries in file order and Save writes them in list order, so the order survives a round
        /// trip.
        /// </summary>
        private static List<string> recentFiles;
        /// <summary>
        /// Filled by Load, and by callers through SearchStrings; Save writes the entries back in
        /// list order.
        /// </summary>
        private static List<string> searchStrings;
        private static List<string> replaceStrings;
        #endregion

        #region プロパティ
        public static string BookTitleVariableName
        {
            get { return bookTitleVariableName; }
            set { bookTitleVariableName = value; }
        }
        public static string PageTitleVariableName
        {
            get { return pageTitleVariableName; }
            set { pageTitleVariableName = value; }
        }
        public static string ContentsVariableName
        {
            get { return contentsVariableName; }
            set { contentsVariableName = value; }
        }
        public static string BookIndexVariableName
        {
            get { return bookIndexVariableName; }
            set { bookIndexVariableName = value; }
        }
        public static string PartialIndexVariableName
        {
            get { return partialIndexVariableName; }
            set { partialIndexVariableName = value; }
        }
        public static string PageIndexVariableName
        {
            get { return pageIndexVariableName; }
            set { pageIndexVariableName = value; }
        }
        public static bool OpenStartPage
        {
            get { return openStartPage; }
            set { openStartPage = value; }
        }
        public static float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        /// <summary>
        /// There is no setter, and only Clear replaces the list object. Load calls Clear, so a
        /// reference taken before Load still points at the old list afterwards.
        /// </summary>
        public static List<string> RecentFiles
        {
            get { return recentFiles; }
        }
        public static List<string> SearchStrings
        {
            get { return searchStrings; }
        }
        public static List<string> ReplaceStrings
        {
            get { return replaceStrings; }
        }
        /// <summary>
        /// Clear resets this flag and Save clears it after writing. The property setters above do
        /// not set it, so callers that change settings through them must set it, or Save writes
        /// nothing.
        /// </summary>
        public static bool Modified = false;
        #endregion

        //オブジェクト生成
        static SystemSetting()
        {
            // Runs once before any member is first used, so the defaults are in place even if Load
            // is never called.
            Clear();
        }


        /// <summary>
        /// 状態の初期化
        /// </summary>
        public static void Clear()
        {
            // Load calls this before reading, so any element missing from the file keeps the
            // default assigned here.
            fileID = FILEID;
            fileVersion = VERSION;
            bookTitleVariableName = "文書タイトル";
            pageTitleVariableName = "ページタイトル";
            contentsVariableName = "ページ内容";
            bookIndexVariableName = "文書目次";
            partialIndexVariableName = "部分目次";
            pageIndexVariableName = "ページ目次";
            openStartPage = true;
            fontSize = 11.25f;
            // New list objects are created here rather than emptying the old ones, so references
            // that callers already hold stop being the stored lists.
            recentFiles = new List<string>();
            searchStrings = new List<string>();
            replaceStrings = new List<string>();
            Modified = false;
        }


        /// <summary>
        /// ユーザー環境フォルダの取得
        /// </summary>
        /// <returns>フォルダ</returns>
        private static string SystemSettingFolder
        {
            // ApplicationData is the per-user roaming folder, so each Windows user keeps separate
            // settings.
            get { return (Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ikaru")); }
        }

        /// <summary>
        /// ユーザー設定ファイル名の取得
        /// </summary>
        /// <returns>ファイル名</returns>
        private static string userSettingFile
        {
            // Load and Save both use this path.
            get { return SystemSettingFolder + @"\Setting.xml"; }
        }

        /// <summary>
        /// 設定の読み込み
        /// </summary>
        public static bool Load()
        {
            // Resetting first keeps values from an earlier Load out of this one and leaves the
            // defaults in place when the file is missing.
            Clear();

            //ユーザー設定ファイルが無い場合は処理を抜ける
            if (!System.IO.File.Exists(userSettingFile))
            {
                // A missing file is not an error. The defaults stand and Modified stays false, so
                // Save writes nothing until something sets Modified.
                return true;
            }

            //ユーザー設定ファイルの読み込み
            XmlTextReader reader = new XmlTextReader(userSettingFile);
            // A null resolver keeps the reader from fetching external DTDs or entities that the
            // file refers to.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // Container elements such as SystemSetting or Options also pass this check and
                // reach the default branch, and the next Read then steps into their children.
                if (reader.IsStartElement())
                {
                    switch (reader.LocalName)
                    {
                        case "FileID":
                            {
                                // ReadString returns the element's text and leaves the reader on
                                // the end tag, which the next Read moves past.
                                fileID = reader.ReadString();
                                break;
                            }
                        case "FileVersion":
                            {
                                // Non-numeric text makes Convert.ToInt32 throw, and the exception
                                // passes out of Load to its caller.
                                fileVersion = Convert.ToInt32(reader.ReadString());
                                break;
                            }
                        case "BookTitleVariableName":
                            {
                                bookTitleVariableName = reader.ReadString();
                                break;
                            }
                        case "PageTitleVariableName":
                            {
                                pageTitleVariableName = reader.ReadString();
                                break;
                            }
                        case "ContentsVariableName":
                            {
                                contentsVariableName = reader.ReadString();
                                break;
                            }
                        case "BookIndexVariableName":
                            {
                                bookIndexVariableName = reader.ReadString();
                                break;
                            }
                        case "PartialIndexVariableName":
                            {
                                partialIndexVariableName = reader.ReadString();
                                break;
                            }
                        case "PageIndexVariableName":
                            {
                                pageIndexVariableName = reader.ReadString();
                                break;
                            }
                        case "OpenStartPage":
                            {
                                // Boolean.Parse accepts True or False in any letter case, which
                                // matches what bool.ToString writes in Save.
                                openStartPage = Boolean.Parse(reader.ReadString());
                                break;
                            }
                        case "FontSize":
                            {
                                // float.Parse uses the current culture, as does fontSize.ToString
                                // in Save, so a value such as 11.25 reads back as written only
                                // while both run under the same culture.
                                fontSize = float.Parse(reader.ReadString());
                                break;
                            }
                        case "RecentFile":
                            {
                                // Each RecentFile element appends one entry, so repeated elements
                                // build the list in file order and duplicates are kept as read.
                                recentFiles.Add(reader.ReadString());
                                break;
                            }
                        case "SearchString":
                            {
                                searchStrings.Add(reader.ReadString());
                                break;
                            }
                        case "ReplaceString":
                            {
                                replaceStrings.Add(reader.ReadString());
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            reader.Close();

            // This runs after the whole file is read, so on a mismatch the values already loaded
            // stay in the fields even though false is returned.
            if (fileID != FILEID)
            {
                ApplicationMessage.ShowErrorMessage("利用者設定ファイルが違います");
                return (false);
            }
            return true;
        }

        /// <summary>
        /// 設定の保存
        /// </summary>
        public static bool Save()
        {
            // Returns true whether or not anything was written.
            if (!Modified) return true;
            //フォルダが存在しない場合は作っておく
            Directory.CreateDirectory(SystemSettingFolder);
            // XmlTextWriter overwrites any existing file. UTF8Encoding created with no arguments
            // writes no byte order mark.
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(userSettingFile, new System.Text.UTF8Encoding());
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.Indentation = 4;

            // Passing true marks the XML declaration standalone="yes".
            writer.WriteStartDocument(true);

            // The root element. Load ignores this and the group elements below, because it matches
            // only the leaf element names.
            writer.WriteStartElement("SystemSetting");
            writer.WriteElementString("FileID", FILEID);
            // Always writes the current VERSION, never the fileVersion that Load read.
            writer.WriteElementString("FileVersion", VERSION.ToString());

            writer.WriteStartElement("VariableName");
            writer.WriteElementString("BookTitleVariableName", bookTitleVariableName);
            writer.WriteElementString("PageTitleVariableName", pageTitleVariableName);
            writer.WriteElementString("ContentsVariableName", contentsVariableName);
            writer.WriteElementString("BookIndexVariableName", bookIndexVariableName);
            writer.WriteElementString("PartialIndexVariableName", partialIndexVariableName);
            writer.WriteElementString("PageIndexVariableName", pageIndexVariableName);
            writer.WriteEndElement();

            writer.WriteStartElement("Options");
            writer.WriteElementString("OpenStartPage", openStartPage.ToString());
            writer.WriteElementString("FontSize", fontSize.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("RecentFiles");
            foreach (string recentFile in recentFiles)
            {
                writer.WriteElementString("RecentFile", recentFile);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("SearchStrings");
            foreach (string searchString in searchStrings)
            {
                writer.WriteElementString("SearchString", searchString);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ReplaceStrings");
            foreach (string replaceString in replaceStrings)
            {
                writer.WriteElementString("ReplaceString", replaceString);
            }
            writer.WriteEndElement();


            // Closes the SystemSetting root, the first element opened.
            writer.WriteEndElement();

            // Close flushes and releases the file, and it is reached only when none of the writes
            // above threw.
            writer.Close();

            // Cleared only after a successful write, so a save that throws leaves the flag set.
            Modified = false;
            return true;
        }
        /// <summary>
        /// 最近利用したファイルを追加する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public static void UpdateRecentFile(string fileName)
        {
            //最新のリストに存在する場合は処理を抜ける
            int index = recentFiles.FindIndex(x => x == fileName);
            // FindIndex compares strings ordinally, so paths that differ only in letter case count
            // as different files. Index 0 means the file is already first, so nothing moves and
            // Modified stays as it was.
            if (index == 0) return;

            //リストに存在する場合は最新のリストから削除
            if (index >= 0) recentFiles.RemoveAt(index);

            //最新のファイル情報に追加
            recentFiles.Insert(0, fileName);

            //20以上は格納しない
            if (recentFiles.Count > 20) recentFiles.RemoveAt(recentFiles.Count-1);

            // Example: with [a, b, c] and fileName c, c is removed and reinserted, giving [c, a,
            // b]. With 20 entries and a new d, d goes first and the oldest, now 21st, entry is
            // dropped. A name already in the list is removed before it is inserted, so it never
            // grows the list.
            Modified = true;
        }
    }
}
