// Stand-in for the COM interop of Windows' MLang (mlang.dll), which has no COM here: the code page
// detection that DocImport calls, handed on to the UTF.Unknown package.
using UtfUnknown;

namespace MultiLanguage
{
	/// <summary>検出されたエンコーディング</summary>
	public struct tagDetectEncodingInfo
	{
		public uint nCodePage;
	}

	/// <summary>MLangのエンコーディング検出</summary>
	public class CMultiLanguageClass
	{
		/// <summary>source から sourceSize バイトを読み、encoding に検出結果を書き、scores に件数を返す。
		/// 検出できない時はコードページ 0 のまま。</summary>
		public unsafe void DetectInputCodepage(uint flags, uint preferredCodePage, ref sbyte source, ref int sourceSize, ref tagDetectEncodingInfo encoding, ref int scores)
		{
			byte[] bytes = new byte[sourceSize];
			fixed (sbyte* p = &source){
				for (int i = 0; i < bytes.Length; ++i) bytes[i] = (byte)p[i];
			}
			var detected = CharsetDetector.DetectFromBytes(bytes).Detected;
			scores = 0;
			if (detected == null || detected.Encoding == null) return;
			encoding.nCodePage = (uint)detected.Encoding.CodePage;
			scores = 1;
		}
	}
}
