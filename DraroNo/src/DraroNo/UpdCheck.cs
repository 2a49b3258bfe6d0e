/*
 * Fetches a version string from the updatecheckurl setting and compares it with GMain.VERSION by
 * System.Version ordering. Both checks share GetNewestVersion, which turns every failure into
 * null. The startup check stays silent unless a newer version exists, while the menu check reports
 * each outcome.
 */
using System;
using System.IO;
using System.Net;
using com.drarono.util;
namespace DraroNo
{
	/// <summary>
	/// 更新チェック：setup.xml の updatecheckurl が返す最新バージョン（"2.6" のような文字列）を GMain.VERSION と比べる
	/// </summary>
	public class UpdCheck
	{
		/// <summary>
		/// Milliseconds, used both for the response wait and for the stream reads.
		/// </summary>
		private const int TIMEOUT = 3000;

		/// <summary>
		/// 起動時のチェック。新しいバージョンがある時だけ知らせる（取得できない時は何も出さない）
		/// </summary>
		public void CheckNewVersion()
		{
			Version newest = GetNewestVersion();
			// Version compares each component as a number, so 2.10 counts as newer than 2.6.
			if (newest != null && newest > new Version(GMain.VERSION))
			{
				GCom.ShowInfoMessageBox(GetNewMsg(newest));
			}
		}

		/// <summary>
		/// メニュー（ヘルプ＞更新チェック）からのチェック。結果を必ず表示する
		/// </summary>
		public void CheckNewVersionShowMsg()
		{
			Version newest = GetNewestVersion();
			if (newest == null)
			{
				GCom.ShowInfoMessageBox("更新情報を取得できませんでした。\r\n[" + SystemUtil.FindKeyValueCutNull("updatecheckurl") + "]");
			}
			else if (newest > new Version(GMain.VERSION))
			{
				GCom.ShowInfoMessageBox(GetNewMsg(newest));
			}
			else
			{
				GCom.ShowInfoMessageBox("お使いのバージョン(" + GMain.VERSION + ")は最新です。");
			}
		}

		private string GetNewMsg(Version newest)
		{
			return "新しいバージョン(" + newest.ToString() + ")があります。\r\n現在のバージョンは" + GMain.VERSION + "です。";
		}

		/// <summary>
		/// 最新バージョンを取得する。URL 未設定・接続失敗・形式不正の時は null
		/// </summary>
		private Version GetNewestVersion()
		{
			try
			{
				string url = SystemUtil.FindKeyValueCutNull("updatecheckurl");
				if (StringUtil.IsNullOrZeroLengthString(url))
				{
					return null;
				}
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
				req.Timeout = TIMEOUT;
				req.ReadWriteTimeout = TIMEOUT;
				using (WebResponse res = req.GetResponse())
				using (StreamReader sr = new StreamReader(res.GetResponseStream()))
				{
					// The whole trimmed body must parse as a Version; anything else throws and
					// becomes null below.
					return new Version(sr.ReadToEnd().Trim());
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
