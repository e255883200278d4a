/*
 * Shows the import dialog and runs the import on a BackgroundWorker. btnOK_Click fixes the
 * category value on the UI thread and starts the worker, or asks a running one to cancel.
 * worker_DoWork walks the chosen folder and decodes each .txt, .htm or .html file. It keeps only
 * the body of HTML pages and rewrites image sources to bare file names. Each file becomes one row
 * in the main table, and its images go to the companion table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvreMex.Plugin.DocImport
{
	/// <summary>メインフォーム</summary>
	public partial class MainForm : Form
	{
		private ImportData data;

		private IFirebirdTable table;
		/// <summary>
		/// Non-null only when the text field has a companion image table, and checked before image
		/// rows are written.
		/// </summary>
		private IFirebirdTable subtable;

		/// <summary>
		/// Holds a string, an int or null; it is set before the worker starts and read by it for
		/// every row.
		/// </summary>
		private object category;

		/// <summary>コンストラクタ</summary>
		/// <param name="table">DB構造情報</param>
		public MainForm(IFirebirdTable table, ImportData d)
		{
			InitializeComponent();

			btnOK.Text = Properties.Resources.strAction;
			data = d;
			if (data.cate == null) txtCate.Enabled = false;

			this.table = table;
			if (data.htmleditor)
				subtable = table.IFirebird.CreateIFirebirdTable(table.TableName+"$"+data.name);

			txtFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar;
		}

		private void btnFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fb = new FolderBrowserDialog();
			fb.SelectedPath = txtFolder.Text;
			if (fb.ShowDialog() == DialogResult.OK){
				// Trimming then appending keeps exactly one trailing separator whatever the dialog
				// returns.
				txtFolder.Text = fb.SelectedPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// 実行キャンセル
			if (!panel.Enabled){
				// The panel is disabled only while the worker runs, so a second click means
				// cancel, and the loop sees the request before the next file.
				worker.CancelAsync();
				return;
			}
			btnOK.Text = Plugin.Properties.Resources.str_Cancel;
			panel.Enabled = false;

			string category = txtCate.Text;
			if (!data.catenum){
				if (string.IsNullOrEmpty(category))
					this.category = null;
				else{
					// Truncated to the field's limit, so 12 characters with cate_len 10 keep the
					// first 10.
					if (category.Length > data.cate_len)
						category = category.Substring(0, data.cate_len);
					this.category = category;
				}
			}
			else{
				int val;
				// Text that is not an integer leaves the category unset, so no category value is
				// written.
				if (!int.TryParse(category, out val)) this.category = null;
				else this.category = val;
			}

			// 非同期処理開始
			worker.RunWorkerAsync();
		}

		/// ワーカースレッド
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// int.MaxValue and negative values are codes rather than positions: the first
			// announces counting and the second carries the file total, and worker_ProgressChanged
			// decodes both.
			worker.ReportProgress(int.MaxValue);
			string folder = txtFolder.Text;
			string[] files = Directory.GetFiles(folder, "*.*", chkSubFolder.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
			// Ids start above the table's current maximum and advance only when a file is written,
			// so skipped files leave no gaps.
			int id = table.MaxNumber + 1;
			int maxProgress = files.Length;
			worker.ReportProgress(-maxProgress);
			for (int i = 0; i < maxProgress; ++i){
				if (worker.CancellationPending){
					e.Cancel = true;
					return;
				}
				worker.ReportProgress(i, Path.GetFileName(files[i]));

				string ext = Path.GetExtension(files[i]).ToLower();
				if (ext != ".txt" && ext != ".htm" && ext != ".html") continue;

				// テキストファイル読み込みとエンコーディング検出
				byte[] binary = File.ReadAllBytes(files[i]);
				sbyte[] sbytes = new sbyte[binary.Length];
				Buffer.BlockCopy(binary, 0, sbytes, 0, binary.Length);
				Encoding enc = DetectEncoding(sbytes, ext != ".txt");

				string text = enc.GetString(binary);

				// 見出しはファイル名
				string title = Path.GetFileNameWithoutExtension(files[i]);

				var filelist = new Dictionary<string, byte[]>();

				// HTMLエディタ対応
				if (data.htmleditor){
					if (ext == ".htm" || ext == ".html"){
						// 相対パス用に親ディレクトリを退避(区切り文字終止付き)
						string exdir = Path.GetDirectoryName(files[i]).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

						// 外部ファイル置き換え
						// 簡易HTML判定とBODYタグ抽出
						Regex rgx = new Regex("<\\s*body[^>]*>(?<value>.*?)<[\\s/]*body\\s*>", RegexOptions.Singleline|RegexOptions.IgnoreCase);
						Match match = rgx.Match(text);
						// Without a body element the whole text is stored and no images are
						// rewritten.
						if (match.Success){
							text = match.Groups["value"].Value;
							text = text.Trim("\r\n".ToCharArray());

							// IMGタグ変換
							var sb = new StringBuilder();
							int last = 0;
							// Group 1 is the src value, either in double quotes or unquoted up to
							// whitespace or the closing bracket.
							rgx = new Regex("<\\s*?img.+?src\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>[^\\s>]+)).*?>", RegexOptions.IgnoreCase);
							foreach (Match m in rgx.Matches(text)){
								Group g = m.Groups[1];
								string absPath = DocImport.util.ToAbsolutePath(exdir, g.Value);
								string name = Path.GetFileName(absPath);
								// A missing image or a web address keeps its tag as it is.
								if (!File.Exists(absPath)) continue;
								// Images sharing a file name share one entry, and only the first
								// one read is stored.
								if (!filelist.ContainsKey(name)){
									filelist.Add(name, File.ReadAllBytes(absPath));
								}

								// Copies the text up to the src value, then the bare name, then
								// the rest of the tag, so src="img/a.png" becomes src="a.png".
								sb.Append(text.Substring(last, g.Index-last));
								sb.Append(name);
								int begin = g.Index+g.Length;
								last = m.Index+m.Length;
								sb.Append(text.Substring(begin, last-begin));
							}
							sb.Append(text.Substring(last));
							text = sb.ToString();
						}
					}
				}

				// サブテーブル書き込み
				if (subtable != null){
					// Each image row carries the same id as the document row it belongs to.
					if (filelist.Count > 0){
						var sub = new List<DictionaryEntry[]>();
						foreach (var kvp in filelist){
							sub.Add(new DictionaryEntry[] {
								new DictionaryEntry("ID", id),
								new DictionaryEntry("PATH", kvp.Key),
								new DictionaryEntry("BINARY", kvp.Value)
							});
						}
						subtable.Insert(sub);
					}
				}

				var list = new List<DictionaryEntry>();
				// A category is written only when the table has a category field and the user gave
				// a usable value.
				if (data.cate != null && category != null) list.Add(new DictionaryEntry(data.cate, category));
				if (data.title != null){
					if (title.Length > data.title_len) title = title.Substring(0, data.title_len);
					list.Add(new DictionaryEntry(data.title, title));
				}
				list.Add(new DictionaryEntry(data.name, text));

				table.Merge(id, list);
				++id;
			}
		}

		/// <summary>エンコーディング自動検出</summary>
		/// <param name="sbytes">バイト列</param>
		/// <param name="html">HTMLまたは自動検出</param>
		/// <returns>文字エンコーディングオブジェクト</returns>
		private Encoding DetectEncoding(sbyte[] sbytes, bool html)
		{
			// An empty file has nothing to detect and reads the same in any encoding.
			if (sbytes.Length == 0) return Encoding.Default;
			var lang = new MultiLanguage.CMultiLanguageClass();
			int scores = 10;
			var det = new MultiLanguage.tagDetectEncodingInfo[scores];
			int sourceSize = sbytes.Length;
			lang.DetectInputCodepage((uint)(html ? 8 : 0),
									 0, ref sbytes[0], ref sourceSize, ref det[0], ref scores);
			// The first of up to ten candidates gives the code page used to decode the file.
			return Encoding.GetEncoding((int)det[0].nCodePage);
		}

		/// <summary>ワーカースレッドからの状態表示</summary>
		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// 総数の取得が終わっていない時は後から取得
			int i = e.ProgressPercentage;
			if (i == int.MaxValue){
				lblState.Text = Properties.Resources.strCountFiles;
				return;
			}
			else if (i < 0){
				pgb.Maximum = -i;
				return;
			}

			pgb.Value = i;
			lblState.Text = string.Format(Properties.Resources.strConverting, e.UserState);
		}

		/// 実行終了処理
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs after completion, cancellation and failure, returning the form to its idle state;
			// a failure shows its message instead of the completion.
			pgb.Value = 0;
			lblState.Text = e.Error != null ? e.Error.Message : Properties.Resources.strComplete;
			btnOK.Text = Properties.Resources.strAction;
			panel.Enabled = true;
		}


	}
}
