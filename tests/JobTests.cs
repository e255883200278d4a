using System;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using System.Linq;
using EvreMex.Plugin;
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

		[Fact]
		public void Discovery()
		{
			var container = Compose();
			var table = container.GetExportedValues<IVVTablePlugin>().Single();
			var plugin = container.GetExportedValues<IVVPlugin>().Single();
			Assert.Equal("一括登録", plugin.PluginName);
			Assert.IsType<Bitmap>(plugin.PluginIcon);
			Assert.Null(table.SidePanel);
		}
	}
}
