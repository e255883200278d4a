/*
 * Holds the field names, limits and flags that Exec fills and MainForm uses for each row.
 */
namespace EvreMex.Plugin.DocImport
{
	/// <summary>特定フィールド設定</summary>
	public class ImportData
	{
		/// <summary>フィールド</summary>
		public string name;
		/// <summary>HTMLエディタ</summary>
		public bool htmleditor;
		/// <summary>カテゴリ</summary>
		public string cate;
		public int cate_len;
		/// <summary>
		/// True for a non-TEXT category field, whose input is parsed as an integer.
		/// </summary>
		public bool catenum;
		/// <summary>見出し</summary>
		public string title;
		public int title_len;

		public ImportData()
		{
			name = null;
			htmleditor = false;
			cate = title = null;
			catenum = false;
		}
	};
};
