// Stand-in for the host program's Firebird access and its utility, which can't be had here: tables
// held in memory (no database engine, no SQL), enough for the example host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvreMex.Plugin
{
	/// <summary>メモリ上のデータベース</summary>
	public class MemoryFirebird : IFirebird
	{
		public Dictionary<string, MemoryTable> Tables = new Dictionary<string, MemoryTable>();

		public MemoryTable Add(MemoryTable table)
		{
			table.IFirebird = this;
			Tables[table.TableName] = table;
			return table;
		}

		public bool ExistTable(string name)
		{
			return Tables.ContainsKey(name);
		}

		public IFirebirdTable CreateIFirebirdTable(string name)
		{
			return Tables[name];
		}
	}

	/// <summary>メモリ上のテーブル (行は列名の大文字小文字を区別しない辞書)</summary>
	public class MemoryTable : IFirebirdTable
	{
		public IFirebird IFirebird { get; set; }
		public string TableName { get; private set; }
		public FBField[] Fields;
		public Dictionary<DBAttrType, string> Attributes = new Dictionary<DBAttrType, string>();
		public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();

		public MemoryTable(string name, params FBField[] fields)
		{
			TableName = name;
			Fields = fields;
		}

		public int MaxNumber
		{
			get{
				return Rows.Select(r => Convert.ToInt32(r["ID"])).DefaultIfEmpty(0).Max();
			}
		}

		public Dictionary<DBAttrType, string> GetAttributedParts(DBAttrType types)
		{
			return Attributes.Where(a => (types & a.Key) != 0).ToDictionary(a => a.Key, a => a.Value);
		}

		public FBField[] GetTableFields()
		{
			return Fields;
		}

		public void Merge(int id, List<DictionaryEntry> columns)
		{
			var row = Rows.FirstOrDefault(r => Convert.ToInt32(r["ID"]) == id);
			if (row == null){
				row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "ID", id } };
				Rows.Add(row);
			}
			foreach (var c in columns) row[(string)c.Key] = c.Value;
		}

		public void Insert(List<DictionaryEntry[]> rows)
		{
			foreach (var columns in rows){
				var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				foreach (var c in columns) row[(string)c.Key] = c.Value;
				Rows.Add(row);
			}
		}
	}

	/// <summary>ホストのユーティリティー</summary>
	public class Utility : IVVUtility
	{
		public string ToAbsolutePath(string dir, string path)
		{
			Func<string, string> norm = s => s.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			return Path.GetFullPath(Path.Combine(norm(dir), norm(path)));
		}
	}
}
