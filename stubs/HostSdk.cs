// Stand-in for the host program's plug-in SDK, which can't be had here: declarations only, with
// the members that DocImport calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvreMex.Plugin
{
	/// <summary>プラグイン</summary>
	public interface IVVPlugin
	{
		Image PluginIcon { get; }
		string PluginName { get; }
		UserControl SidePanel { get; }
		void GetUtility(IVVUtility u);
	}

	/// <summary>テーブル用プラグイン</summary>
	public interface IVVTablePlugin : IVVPlugin
	{
		void Exec(IFirebirdTable table);
	}

	/// <summary>ホストのユーティリティー</summary>
	public interface IVVUtility
	{
		string ToAbsolutePath(string dir, string path);
	}

	/// <summary>データベース</summary>
	public interface IFirebird
	{
		bool ExistTable(string name);
		IFirebirdTable CreateIFirebirdTable(string name);
	}

	/// <summary>テーブル</summary>
	public interface IFirebirdTable
	{
		IFirebird IFirebird { get; }
		string TableName { get; }
		int MaxNumber { get; }
		Dictionary<DBAttrType, string> GetAttributedParts(DBAttrType types);
		FBField[] GetTableFields();
		void Merge(int id, List<DictionaryEntry> columns);
		void Insert(List<DictionaryEntry[]> rows);
	}

	/// <summary>フィールド属性</summary>
	[Flags]
	public enum DBAttrType
	{
		TextFile = 1,
		FirstField = 2,
		Categ = 4
	}

	/// <summary>BLOBサブタイプ</summary>
	public enum FBBlobType
	{
		SubType_Text = 1
	}

	/// <summary>フィールド情報</summary>
	public class FBField
	{
		public string fieldname;
		public string type;
		public FBBlobType blobtype;
		public int length;
	}
}

namespace EvreMex.Plugin.Properties
{
	/// <summary>ホスト共通の文字列</summary>
	public static class Resources
	{
		public static string str_Information { get { return "情報"; } }
		public static string str_Cancel { get { return "キャンセル"; } }
	}
}
