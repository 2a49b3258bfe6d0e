using System;

namespace component.dbrun
{
	/// <summary>
	/// NoPKeyException の概要の説明です。
	/// </summary>
	internal class NoPKeyException:Exception
	{
		/// <summary>
		/// Default text tells the user that the update may not have been applied because the table
		/// has no primary key.
		/// </summary>
		protected const string NoPKeyMessage = "プライマリーキーが存在していないので、更新できない可能性もあります。";

		/// <summary>
		/// NoPKeyExceptionの新しいインスタンスを初期化します
		/// </summary>
		public NoPKeyException() : base(NoPKeyMessage)
		{
		}

		/// <summary>
		/// NoPKeyExceptionの新しいインスタンスを初期化します
		/// </summary>
		/// <param name="message"></param>
		public NoPKeyException(string message) : base(message)
		{
		}
	}
}
