using System;
using System.Text;
using UnityEngine.Networking;
using UniRx.Async;

namespace Translator{
	public static class Translator {
		/// <summary>
		/// The slots are the source code, the target code and the URL-escaped text.
		/// </summary>
		private const string k_Url = "https://translate.googleapis.com/translate_a/single?client=gtx&sl={0}&tl={1}&dt=t&q={2}";

		public static UniTask Do(Language sourceLang, Language targetLang, string text, Action<string> cb) {
			return TranslateAsync(sourceLang, targetLang, text, cb);
		}
		
		
		public static async UniTask TranslateAsync(Language sourceLang, Language targetLang, string text, Action<string> cb){
			// A null text is sent as an empty query.
			var url = string.Format(k_Url, LangToStr(sourceLang), LangToStr(targetLang), Uri.EscapeDataString(text ?? ""));
			var req = UnityWebRequest.Get(url);
			await req.SendWebRequest();
			// Only connection errors take this branch. The error message is passed to the callback
			// as the result.
			if (req.result == UnityWebRequest.Result.ConnectionError) {
				cb.Invoke(req.error);
			} else {
				cb.Invoke(TextAnalysis(req.downloadHandler.text));
			}

			req.Dispose();
		}
        

		/// <summary>
		/// Returns the characters between the first and second double quote, e.g. x"ab"c gives ab.
		/// Returns "" when there is no quote.
		/// </summary>
		private static string TextAnalysis(string text)
		{
			char[] chars = text.ToCharArray();
			StringBuilder s = new StringBuilder();
			var startAdd = false;
			for (int i = 0; i < chars.Length; i++)
			{
				if (startAdd && chars[i].Equals('"'))
				{
					break;
				}

				if (startAdd)
				{
					s.Append(chars[i]);
				}

				if (chars[i].Equals('"'))
				{
					startAdd = true;
				}
			}

			return s.ToString();
		}

		/// <summary>
		/// Both Chinese variants need region codes. Every other language sends its enum name as the
		/// code.
		/// </summary>
		private static string LangToStr(Language lang)
		{
			switch (lang)
			{
				case Language.cn: return "zh-cn";
				case Language.tw: return "zh-tw";
			}

			return lang.ToString();
		}
	}
}
