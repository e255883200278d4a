/*
 * Finds the plug-ins exported from DocImport.dll in the program's own folder through MEF, prints
 * each plug-in's name and icon size, and hands each one a Utility. It then builds an in-memory
 * database with a DOCS table whose category type and attributes depend on the command-line
 * switches. It runs the single table plug-in on that table and prints every table's rows.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;

namespace EvreMex.Plugin.Example
{
	/// <summary>ホストの代わりにプラグインを探して実行する例</summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// ホストと同じく、自分のフォルダのDocImport.dllをMEFで探す
			var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, "DocImport.dll"));
			// Every export typed as IVVPlugin is listed here, including the one that is later
			// fetched as IVVTablePlugin.
			foreach (var p in container.GetExportedValues<IVVPlugin>()){
				Console.WriteLine("{0} ({1}x{2})", p.PluginName, p.PluginIcon.Width, p.PluginIcon.Height);
				// GetUtility comes before Exec here, the same order the tests use.
				p.GetUtility(new Utility());
			}

			var db = new MemoryFirebird();
			// "--numeric-category" makes CATEGORY an INTEGER column; the tests expect "42" to be
			// stored as 42 and "abc" to leave the column unset.
			var docs = db.Add(new MemoryTable("DOCS",
				new FBField { fieldname = "ID", type = "INTEGER" },
				new FBField { fieldname = "TITLE", type = "TEXT", length = 300 },
				args.Contains("--numeric-category") ? new FBField { fieldname = "CATEGORY", type = "INTEGER" } : new FBField { fieldname = "CATEGORY", type = "TEXT", length = 150 },
				new FBField { fieldname = "BODY", type = "BLOB", blobtype = FBBlobType.SubType_Text }));
			// Attribute values are written in mixed case, while rows built by MemoryTable use
			// case-insensitive keys, so "Title" and "TITLE" reach the same column.
			docs.Attributes[DBAttrType.FirstField] = "Title";
			docs.Attributes[DBAttrType.Categ] = "Category";
			if (!args.Contains("--no-text")) docs.Attributes[DBAttrType.TextFile] = "Body";
			// "--html" adds DOCS$BODY, the table where the HtmlEditor test finds the images that
			// imported HTML pages refer to.
			if (args.Contains("--html")) db.Add(new MemoryTable("DOCS$BODY", new FBField { fieldname = "ID", type = "INTEGER" },
				new FBField { fieldname = "PATH", type = "TEXT" }, new FBField { fieldname = "BINARY", type = "BLOB" }));

			// GetExportedValue throws unless exactly one IVVTablePlugin export exists.
			container.GetExportedValue<IVVTablePlugin>().Exec(docs);

			foreach (var t in db.Tables.Values){
				Console.WriteLine("[{0}]", t.TableName);
				// Byte arrays print as their length rather than their contents.
				foreach (var row in t.Rows)
					Console.WriteLine(string.Join(" | ", row.Select(c => c.Key + "=" + (c.Value is byte[] b ? b.Length + " bytes" : c.Value))));
			}
		}
	}
}
