/*
 * Tests the DocImport plug-in by finding it through MEF and running it against in-memory DOCS
 * tables built over temporary folders. A WinForms timer drives whatever forms the plug-in opens
 * while Exec blocks. It fills in controls, clicks buttons and closes forms, and the tests then
 * check the rows that were written. Parallel runs are disabled because Application.OpenForms is
 * shared across the whole process, so concurrent tests would drive each other's forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvreMex.Plugin.DocImport.Tests
{
	public class JobTests
	{
		//-----------------------------------------------------------
		// ホストと同じくMEFでプラグインを探す
		//-----------------------------------------------------------
		static CompositionContainer Compose()
		{
			return new CompositionContainer(new AssemblyCatalog(typeof(MainForm).Assembly));
		}

		static T Ctl<T>(Form f, string name) where T : Control
		{
			// The lookup searches child controls recursively; a name that is not found throws at
			// [0].
			return (T)f.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// All three attributes are set, so the plug-in accepts the table unless a test removes one
		/// or passes a non-text BLOB subtype.
		/// </summary>
		static MemoryTable Docs(string cateType = "TEXT", FBBlobType body = FBBlobType.SubType_Text)
		{
			var t = new MemoryFirebird().Add(new MemoryTable("DOCS",
				new FBField { fieldname = "ID", type = "INTEGER" },
				new FBField { fieldname = "TITLE", type = "TEXT", length = 30 },
				new FBField { fieldname = "CATEGORY", type = cateType, length = 30 },
				new FBField { fieldname = "BODY", type = "BLOB", blobtype = body }));
			t.Attributes[DBAttrType.FirstField] = "Title";
			t.Attributes[DBAttrType.Categ] = "Category";
			t.Attributes[DBAttrType.TextFile] = "Body";
			return t;
		}

		/// 一時フォルダにファイルを作り、区切り文字終止のパスを返す
		static string Folder(params (string name, byte[] data)[] files)
		{
			// Each call gets a new GUID-named folder, so runs never collide; the folders are not
			// deleted.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			foreach (var f in files){
				// Names such as "sub/deep.txt" need their subfolder created first.
				Directory.CreateDirectory(Path.GetDirectoryName(dir + f.name));
				File.WriteAllBytes(dir + f.name, f.data);
			}
			return dir;
		}

		/// Execを呼び、開いているフォームをタイマーで操作する (drive が true を返すと閉じる)
		static List<Form> Exec(MemoryTable table, Func<Form, bool> drive)
		{
			var seen = new List<Form>();
			var plugin = Compose().GetExportedValue<IVVTablePlugin>();
			plugin.GetUtility(new Utility());
			// A WinForms Timer ticks only while a message loop runs on this thread, so forms are
			// driven only while plugin.Exec is showing them.
			using (var timer = new Timer { Interval = 50 }){
				timer.Tick += (s, e) => {
					// The list is copied first because closing a form changes OpenForms during the
					// loop.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()){
						if (!seen.Contains(f)) seen.Add(f);
						// drive runs on every tick for every open form, so callers keep flags to
						// act only once.
						if (drive(f)) f.Close();
					}
				};
				timer.Start();
				plugin.Exec(table);
			}
			return seen;
		}

		[Fact]
		public void Discovery()
		{
			var container = Compose();
			// Single asserts that exactly one export of each interface exists.
			var table = container.GetExportedValues<IVVTablePlugin>().Single();
			var plugin = container.GetExportedValues<IVVPlugin>().Single();
			Assert.Equal("一括登録", plugin.PluginName);
			Assert.IsType<Bitmap>(plugin.PluginIcon);
			Assert.Null(table.SidePanel);
		}

		[Fact]
		public void Refusal()
		{
			var t = Docs();
			// Both runs expect a single form titled "情報" and nothing else: one table lacks the
			// TextFile attribute, and the other has BLOB subtype 0.
			t.Attributes.Remove(DBAttrType.TextFile);
			var seen = Exec(t, f => true);
			Assert.Equal(new[] { "情報" }, seen.Select(f => f.Text));
			seen = Exec(Docs(body: 0), f => true);
			Assert.Equal(new[] { "情報" }, seen.Select(f => f.Text));
		}

		[Fact]
		public void Dialog()
		{
			var t = Docs();
			t.Attributes.Remove(DBAttrType.Categ);
			string folder = null, button = null;
			bool cate = true;
			Exec(t, f => {
				folder = Ctl<TextBox>(f, "txtFolder").Text;
				cate = Ctl<TextBox>(f, "txtCate").Enabled;
				button = Ctl<Button>(f, "btnOK").Text;
				return true;
			});
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar, folder);
			Assert.False(cate);
			Assert.Equal("登録", button);
		}

		[Fact]
		public void ChooseFolder()
		{
			string dir = Folder();
			// The folder is given both with and without its trailing separator; both must come
			// back with the separator.
			foreach (string given in new[] { dir, dir.TrimEnd(Path.DirectorySeparatorChar) }){
				string chosen = null;
				Exec(Docs(), f => {
					// Any form other than MainForm is the folder dialog, which is accepted at
					// once.
					if (!(f is MainForm)){
						f.AcceptButton.PerformClick();
						return false;
					}
					// chosen becomes non-null after the first setup, which stops later ticks from
					// starting the click again.
					if (chosen != null) return false;
					Ctl<TextBox>(f, "txtFolder").Text = given;
					chosen = "";
					// ダイアログを閉じるまでタイマーが止まらないよう、クリックは後で行う
					f.BeginInvoke((Action)(() => {
						Ctl<Button>(f, "btnFolder").PerformClick();
						chosen = Ctl<TextBox>(f, "txtFolder").Text;
						f.Close();
					}));
					return false;
				});
				Assert.Equal(dir, chosen);
			}
		}

		/// フォルダと分類を入力して登録し、終了時の状態表示とボタンの文字列を返す
		static string[] RunImport(MemoryTable table, string folder, bool sub = false, string category = "", bool cancel = false)
		{
			string[] end = null;
			bool started = false;
			Exec(table, f => {
				// started makes the setup run once; after that, ticks only wait for the import to
				// finish.
				if (!started){
					started = true;
					Ctl<TextBox>(f, "txtFolder").Text = folder;
					Ctl<CheckBox>(f, "chkSubFolder").Checked = sub;
					Ctl<TextBox>(f, "txtCate").Text = category;
					Ctl<Button>(f, "btnOK").PerformClick();
					// A second click on the same button while the import runs is how Cancel stops
					// it.
					if (cancel) Ctl<Button>(f, "btnOK").PerformClick();
					return false;
				}
				// The panel stays disabled while importing; once it is enabled again, the state
				// label and button text are captured and the form closes. If that never happens,
				// end stays null.
				if (!Ctl<Panel>(f, "panel").Enabled) return false;
				end = new[] { Ctl<Label>(f, "lblState").Text, Ctl<Button>(f, "btnOK").Text };
				return true;
			});
			return end;
		}

		static Dictionary<string, object> Row(MemoryTable t, string title)
		{
			// Single throws unless exactly one row has that title.
			return t.Rows.Single(r => (string)r["Title"] == title);
		}

		const string Japanese = "日本語の文章です。漢字とひらがなとカタカナが混ざっています。";

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void Import(bool sub)
		{
			string dir = Folder(
				("sjis.txt", Encoding.GetEncoding(932).GetBytes(Japanese)),
				("utf8.txt", Encoding.UTF8.GetBytes(Japanese)),
				("とても長いファイル名の文書です.htm", Encoding.UTF8.GetBytes("<p>page</p>")),
				("data.bin", new byte[] { 0, 1, 2 }),
				("empty.txt", new byte[0]),
				("sub/deep.txt", Encoding.UTF8.GetBytes("deep")));
			var t = Docs();
			// Existing row 5 makes new IDs continue from 6. Without subfolders, sjis, utf8, htm
			// and empty are added, giving IDs 5..9; deep adds 10. data.bin gets no row.
			t.Rows.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "ID", 5 }, { "Title", "held" }, { "Body", "" } });
			Assert.Equal(new[] { "完了しました...", "登録" }, RunImport(t, dir, sub));

			Assert.Equal(Enumerable.Range(5, sub ? 6 : 5), t.Rows.Select(r => (int)r["ID"]).OrderBy(i => i));
			Assert.Equal(Japanese, Row(t, "sjis")["Body"]);
			Assert.Equal(Japanese, Row(t, "utf8")["Body"]);
			// The test expects the title to be only the first ten characters of the file name,
			// without its extension.
			Assert.Equal("<p>page</p>", Row(t, "とても長いファイル名")["Body"]);
			Assert.Equal("", Row(t, "empty")["Body"]);
			Assert.Equal(sub, t.Rows.Any(r => (string)r["Body"] == "deep"));
			Assert.DoesNotContain(t.Rows, r => r.ContainsKey("Category"));
			// 失敗した実行は完了と表示しない
			Assert.NotEqual("完了しました...", RunImport(t, dir + "none")[0]);
		}

		[Theory]
		[InlineData("TEXT", "あいうえおかきくけこさしす", "あいうえおかきくけこ")]
		[InlineData("TEXT", "", null)]
		[InlineData("INTEGER", "42", 42)]
		[InlineData("INTEGER", "abc", null)]
		public void Category(string type, string entered, object stored)
		{
			var t = Docs(type);
			RunImport(t, Folder(("a.txt", Encoding.UTF8.GetBytes("a"))), category: entered);
			object value;
			// TryGetValue leaves value null when no Category was stored.
			Row(t, "a").TryGetValue("Category", out value);
			Assert.Equal(stored, value);
		}

		[Fact]
		public void HtmlEditor()
		{
			byte[] png = { 1, 2, 3 };
			string dir = Folder(
				("page.html", Encoding.UTF8.GetBytes("<html><head><title>t</title></head><BODY class=\"x\">\r\n<p>画像</p><img alt=\"a\" src=\"img/a.png\"><img src=sub/a.png><img src=\"none.png\"><img src=\"http://example.com/b.png\">\r\n</body></html>")),
				("img/a.png", png),
				("sub/a.png", new byte[] { 9 }));
			var t = Docs();
			// The DOCS$BODY table is made without fields, and rows are added to it anyway.
			var images = ((MemoryFirebird)t.IFirebird).Add(new MemoryTable("DOCS$BODY"));
			RunImport(t, dir);

			// The expected body is the content between the body tags without the surrounding
			// CRLFs. Only local images that were found are reduced to their file names; none.png
			// and the http URL stay as written.
			Assert.Equal("<p>画像</p><img alt=\"a\" src=\"a.png\"><img src=a.png><img src=\"none.png\"><img src=\"http://example.com/b.png\">", Row(t, "page")["Body"]);
			var image = images.Rows.Single();
			// Two local images share the name a.png, but one row results, holding img/a.png's
			// bytes under ID 1, the first ID in an empty DOCS table.
			Assert.Equal(new object[] { 1, "a.png", png }, new[] { image["ID"], image["PATH"], image["BINARY"] });
		}

		[Fact]
		public void Cancel()
		{
			var files = Enumerable.Range(0, 300).Select(i => (i + ".txt", Encoding.UTF8.GetBytes(Japanese))).ToArray();
			var t = Docs();
			Assert.Equal(new[] { "完了しました...", "登録" }, RunImport(t, Folder(files), cancel: true));
			// Even after a cancel the form reports completion, but at most 299 of the 300 files
			// may be stored.
			Assert.InRange(t.Rows.Count, 0, 299);
		}
	}
}
