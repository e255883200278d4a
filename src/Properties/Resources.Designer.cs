namespace EvreMex.Plugin.DocImport.Properties {
	/// <summary>
	///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
	/// </summary>
	// このクラスは StronglyTypedResourceBuilder クラスが ResGen
	// または Visual Studio のようなツールを使用して自動生成されました。
	// メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
	// ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   このクラスによって使用されるキャッシュされた ResourceManager インスタンスを返します。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvreMex.Plugin.DocImport.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup 操作の現在のスレッドの CurrentUICulture
		///   プロパティをオーバーライドします。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
		/// </summary>
		internal static System.Drawing.Bitmap icon {
			get {
				object obj = ResourceManager.GetObject("icon", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   登録 に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string strAction {
			get {
				return ResourceManager.GetString("strAction", resourceCulture);
			}
		}
		
		/// <summary>
		///   完了しました... に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string strComplete {
			get {
				return ResourceManager.GetString("strComplete", resourceCulture);
			}
		}
		
		/// <summary>
		///   変換中... {0} に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string strConverting {
			get {
				return ResourceManager.GetString("strConverting", resourceCulture);
			}
		}
		
		/// <summary>
		///   対象ファイルの数取得中... に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string strCountFiles {
			get {
				return ResourceManager.GetString("strCountFiles", resourceCulture);
			}
		}
		
		/// <summary>
		///   一括登録 に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string strDocImport {
			get {
				return ResourceManager.GetString("strDocImport", resourceCulture);
			}
		}
		
		/// <summary>
		///   テーブルのメインフィールド部分に見出し・HTMLエディタ・カテゴリのフィールドが属性として指定されている必要があります。 に類似しているローカライズされた文字列を検索します。
		/// </summary>
		internal static string strNeedMain {
			get {
				return ResourceManager.GetString("strNeedMain", resourceCulture);
			}
		}
	}
}
