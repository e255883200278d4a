/*
 * Registers a table plugin that imports text and HTML files into the current table. Exec reads the
 * table's field attributes and requires the TextFile attribute to name a text-subtype BLOB field.
 * It records that field, plus the category and heading fields with their length limits, in an
 * ImportData and opens MainForm as a modal dialog with it. GetUtility stores the host utility in
 * the static util field, which MainForm reads to resolve image paths.
 */
using System;
using System.ComponentModel.Composition;       // VVプラグイン用
using System.Windows.Forms;
using System.Drawing;

namespace EvreMex.Plugin.DocImport
{
	/// <summary>VV登録用メイン仕事処理</summary>
	[Export(typeof(IVVTablePlugin))]
	[Export(typeof(IVVPlugin))]
	public class DocImport : IVVTablePlugin // VVプラグイン用
	{
		/// <summary>
		/// Set only by GetUtility; MainForm calls its ToAbsolutePath while rewriting image tags, so
		/// it must be set before an HTML file is imported into an HTML-edited field.
		/// </summary>
		public static IVVUtility util;

		//-----------------------------------------------------------
		// VVプラグインのメイン処理
		//-----------------------------------------------------------
		public void Exec(IFirebirdTable table)
		{
			var att = table.GetAttributedParts(DBAttrType.TextFile|DBAttrType.FirstField|DBAttrType.Categ);
			ImportData d = new ImportData();
			bool main = att.ContainsKey(DBAttrType.TextFile);
			if (main){
				// Reset here so the dialog opens only when the field matching the TextFile name is
				// a BLOB of text subtype.
				main = false;
				var flds = table.GetTableFields();
				for (int i = 0; i < flds.Length; ++i){
					if (att.ContainsKey(DBAttrType.TextFile) && flds[i].fieldname == att[DBAttrType.TextFile].ToUpper()
						&& flds[i].type == "BLOB" && flds[i].blobtype == FBBlobType.SubType_Text){
						d.name = flds[i].fieldname;
						// An existing table named after this table, a dollar sign and the field
						// name marks the field as HTML-edited, and MainForm then stores embedded
						// images there.
						d.htmleditor = table.IFirebird.ExistTable(table.TableName+"$"+d.name);
						main = true;
					}
					else if (att.ContainsKey(DBAttrType.Categ) && flds[i].fieldname == att[DBAttrType.Categ].ToUpper()){
						if (flds[i].type == "TEXT"){
							d.catenum = false;
							// The limit is a third of the field length, so a length of 30 allows
							// 10 characters.
							d.cate_len = flds[i].length/3;
						}
						else
							d.catenum = true;
					}
					else if (att.ContainsKey(DBAttrType.FirstField) && flds[i].fieldname == att[DBAttrType.FirstField].ToUpper()){
						d.title_len = flds[i].length/3;
					}
				}
			}
			if (!main){
				MessageBox.Show(Properties.Resources.strNeedMain, Plugin.Properties.Resources.str_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (att.ContainsKey(DBAttrType.Categ)) d.cate = att[DBAttrType.Categ];
			if (att.ContainsKey(DBAttrType.FirstField)) d.title = att[DBAttrType.FirstField];

			MainForm dlg = new MainForm(table, d);
			dlg.ShowDialog();
		}

		//-----------------------------------------------------------
		// VVプラグインのメニューアイコン
		//-----------------------------------------------------------
		public Image PluginIcon
		{
			get{
				return Properties.Resources.icon;
			}
		}

		//-----------------------------------------------------------
		// VVプラグインのメニュー文字列
		//-----------------------------------------------------------
		public string PluginName
		{
			get{
				return Properties.Resources.strDocImport;
			}
		}
		//-----------------------------------------------------------
		// VVプラグインのサイドパネル
		//-----------------------------------------------------------
		public UserControl SidePanel
		{
			get{
				return null;
			}
		}

		//-----------------------------------------------------------
		// VVプラグインのユーティリティーのセット
		//-----------------------------------------------------------
		public void GetUtility(IVVUtility u)
		{
			util = u;
		}
	}
}
