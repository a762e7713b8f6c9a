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
			// Any request that does not succeed takes this branch. An empty string is passed to the callback
			// as the result.
			if (req.result != UnityWebRequest.Result.Success) {
				cb.Invoke("");
			} else {
				cb.Invoke(TextAnalysis(req.downloadHandler.text));
			}

			req.Dispose();
		}
        

		/// <summary>
		/// Returns the translated segments of the response joined together, with escapes resolved.
		/// Returns "" when the response holds no segment.
		/// </summary>
		private static string TextAnalysis(string text)
		{
			char[] chars = text.ToCharArray();
			StringBuilder s = new StringBuilder();
			var startAdd = false;
			var depth = 0;
			var inString = false;
			var first = false;
			for (int i = 0; i < chars.Length; i++)
			{
				var c = chars[i];
				if (inString)
				{
					if (c == '\\' && i + 1 < chars.Length)
					{
						var n = chars[++i];
						if (n == 'u' && i + 4 < chars.Length)
						{
							c = (char)Convert.ToInt32(new string(chars, i + 1, 4), 16);
							i += 4;
						}
						else c = n == 'n' ? '\n' : n == 't' ? '\t' : n == 'r' ? '\r' : n;
					}
					else if (c == '"')
					{
						inString = false;
						continue;
					}

					if (startAdd)
					{
						s.Append(c);
					}
				}
				else if (c == '"')
				{
					inString = true;
					startAdd = depth == 3 && first;
					first = false;
				}
				else if (c == '[')
				{
					if (++depth == 3) first = true;
				}
				else if (c == ']')
				{
					if (--depth == 1) break;
				}
				else if (c == ',' && depth == 3)
				{
					first = false;
				}
			}

			return s.ToString();
		}

		/// <summary>
		/// Both Chinese variants need region codes and Spanish is es. Every other language sends its
		/// enum name as the code.
		/// </summary>
		private static string LangToStr(Language lang)
		{
			switch (lang)
			{
				case Language.cn: return "zh-cn";
				case Language.tw: return "zh-tw";
				case Language.sp: return "es";
			}

			return lang.ToString();
		}
	}
}
