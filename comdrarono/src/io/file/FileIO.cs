using System;
using System.Text;
using System.IO;
using System.Threading;

namespace com.drarono.io.file
{
	/// <summary>
	/// FileIO 的摘要说明。
	/// </summary>
	public class FileIO
	{
		/// <summary>
		/// Pause between write attempts in milliseconds. With the retry count below, a held file is
		/// waited on for at most about 3000 × 100 ms = 300 s.
		/// </summary>
		protected const int mintFileSleepInterval = 100;
		protected const int mintFileWriteRetryNum = 3000;

		public FileIO()
		{
		}

		/// <summary>
		/// ファイルからバイトを読み込む
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <returns>バイト列</returns>
		public byte[] IFileByte(string filePath)
		{
			// FileMode.Open throws when the file is missing. The stream is closed and the
			// exception is rethrown.
			System.IO.FileStream soFileStream = null;

			int lnLength;
			byte[] lab;

			try
			{
				//ファイルストリームを開く
				soFileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
				//ファイル長さ
				lnLength = (int) soFileStream.Length;
				//ファイル読み込みのbyte配列
				lab = new byte[lnLength];

				lock(this)
				{
					lnLength = soFileStream.Read(lab, 0, lnLength);
					soFileStream.Close();
				}

				// Zero bytes read returns null, not an empty array, so an empty file gives null.
				if(lnLength > 0)
				{
					return lab;
				}
				return null;
			}
			catch(System.Exception ex)
			{
				if(soFileStream != null)
				{
					try
					{
						soFileStream.Close();
					}
					catch
					{
						
					}
				}

				soFileStream = null;
				//例外再Throw
				throw ex;
			}
		}


		/// <summary>
		/// バイトをファイルに出力する
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="pabFile">バイト列</param>
		/// <param name="fileMode">ファイル開く方式</param>
		public void OByteFile(string filePath, Byte[] pabFile, System.IO.FileMode fileMode)
		{
			// There is no retry here, unlike the string writers, so a held file fails at once.
			// fileMode decides between overwriting (Create) and appending (Append).
			System.IO.FileStream soFileStream = null;

			try
			{
				int lnLength;

				lock(this)
				{
					//ファイルストリームを作る
					soFileStream = new System.IO.FileStream(filePath, fileMode);

					//Byte配列の長さ
					lnLength = pabFile.GetLength(0);
				    //ファイル書き込み
					soFileStream.Write(pabFile, 0, lnLength);
					soFileStream.Close();

					return;
				}
			}
			catch(System.Exception ex)
			{
				if(soFileStream != null)
				{
					soFileStream.Close();
				}
				soFileStream = null;
				//例外再Throw
				throw ex;
			}
		}



		/// <summary>
		/// テキストファイルを読み込む
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <returns>文字列</returns>
		public string IFileString(string filePath, System.Text.Encoding encoding)
		{
			// A byte order mark at the start of the file overrides the given encoding, because
			// StreamReader checks for one by default.
			System.IO.FileStream soFileStream = null;
			System.IO.StreamReader soStreamReader = null;

			try
			{
				lock(this)
				{
					//ファイルを開く
					soFileStream = new System.IO.FileStream(filePath, FileMode.Open);
					//エンコーディング指定
					soStreamReader = new System.IO.StreamReader(soFileStream, encoding);
					//Read文字列
					String lstrBuffer = soStreamReader.ReadToEnd();

					//Clear
					soStreamReader.Close();
					soFileStream.Close();
					return lstrBuffer;
				}
			}
			catch(System.Exception ex)
			{
				if(soStreamReader != null)
				{
					try
					{
						soStreamReader.Close();
					}
					catch
					{
						
					}

					soStreamReader = null;
				}

				if(soFileStream != null)
				{
					try
					{
						soFileStream.Close();
					}
					catch
					{
						
					}

					soFileStream = null;
				}


				//例外再Throw
				throw ex;
			}
		}

		/// <summary>
		/// テキストファイルを読み込む
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <returns>文字列</returns>
		public string IFileString(string filePath)
		{
			// Encoding.Default is the system ANSI code page, so the text read depends on the
			// machine's regional settings.
			System.IO.FileStream soFileStream = null;
			System.IO.StreamReader soStreamReader = null;

			try
			{
				lock(this)
				{
					//ファイルを開く
					soFileStream = new System.IO.FileStream(filePath, FileMode.Open);
					//エンコーディング指定
					soStreamReader = new System.IO.StreamReader(soFileStream, System.Text.Encoding.Default);
					//Read文字列
					String lstrBuffer = soStreamReader.ReadToEnd();

					//Clear
					soStreamReader.Close();
					soFileStream.Close();
					return lstrBuffer;
				}
			}
			catch(System.Exception ex)
			{
				if(soStreamReader != null)
				{
					try
					{
						soStreamReader.Close();
					}
					catch
					{
						
					}

					soStreamReader = null;
				}

				if(soFileStream != null)
				{
					try
					{
						soFileStream.Close();
					}
					catch
					{
						
					}

					soFileStream = null;
				}


				//例外再Throw
				throw ex;
			}
		}

		/// <summary>
		/// Writes UTF-8 string to file
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="fileContent">ファイル内容</param>
		/// <param name="fileMode">ファイル開く方式</param>
		public void OStringFileUTF8(string filePath, string fileContent, System.IO.FileMode fileMode)
		{
			// StreamWriter without an encoding writes UTF-8 with no byte order mark.
			System.IO.FileStream soFileStream = null;
			System.IO.StreamWriter soStreamWriter = null;

			try
			{
				// FileIO locks on its own instance. Logger already holds the lock on this same
				// shared instance, which is allowed because monitors are reentrant.
				lock(this)
				{
					int i;
					// Each pass opens a new stream. A failure only loops again when it is a
					// sharing violation, as checked below.
					for(i = 0; i < mintFileWriteRetryNum; i++)
					{
						try
						{
							//ファイルストリームを作る
							soFileStream = new System.IO.FileStream(filePath, fileMode);
							//ライター
							soStreamWriter = new System.IO.StreamWriter(soFileStream);

							//文字列を書き込む
							soStreamWriter.Write(fileContent);
						
							//クリア
							soStreamWriter.Close();

						
							// Closing the writer has already flushed and closed this stream. Both
							// are set to null so the failure paths never close them again.
							soFileStream.Close();

							soStreamWriter = null;
							soFileStream = null;

							break;
						}
						catch(System.Exception ex)
						{
							//クリア
							if(soStreamWriter != null)
							{
								try
								{
									soStreamWriter.Close();
								}
								catch
								{
						
								}
							}
							soStreamWriter = null;

							if(soFileStream != null)
							{
								try
								{
									soFileStream.Close();
								}
								catch
								{
						
								}
							}

							// The sleep runs before the message check, so even an error that is
							// rethrown at once is delayed by 100 ms. Only a sharing violation, found by
							// the text below or by its error code, keeps the loop going.
							soFileStream = null;

							//Wait
							System.Threading.Thread.Sleep(mintFileSleepInterval);

							//処理しない例外の場合、処理中断
							if(ex.Message.IndexOf("このファイルは別のプロセスが使用中です") == -1 && (System.Runtime.InteropServices.Marshal.GetHRForException(ex) & 0xFFFF) != 32)
							{
								//例外再Throw
								throw ex;
							}
						}
					}

					//ファイル書き込み設定回数を超えて、失敗する場合
					if(i >= mintFileWriteRetryNum)
					{
						// Running out of retries raises nothing. The content goes to the console
						// only, and the caller returns as if the write had worked.
						CanNotWrite_LogOut(filePath, fileContent);
					}

					return;
				}
			}
			catch(System.Exception ex)
			{
				//クリア
				if(soStreamWriter != null)
				{
					try
					{
						soStreamWriter.Close();
					}
					catch
					{
						
					}
				}
				soStreamWriter = null;

				if(soFileStream != null)
				{
					try
					{
						soFileStream.Close();
					}
					catch
					{
						
					}
				}

				soFileStream = null;



				//例外再Throw
				throw ex;
			}			
		}
		
		/// <summary>
		/// 文字列を指定したエンコードでファイルに出力する
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="fileContent">ファイル内容</param>
		/// <param name="fileMode">ファイル開く方式</param>
		/// <param name="encoding">エンコーディング</param>
		public void OStringFile(string filePath, string fileContent, System.IO.FileMode fileMode, Encoding encoding)
		{
			System.IO.FileStream soFileStream = null;
			System.IO.StreamWriter soStreamWriter = null;

			try
			{
				lock(this)
				{
					int i;
					for(i = 0; i < mintFileWriteRetryNum; i++)
					{
						try
						{
							//ファイルストリームを作る
							soFileStream = new System.IO.FileStream(filePath, fileMode);

							//エンコーディング指定
							soStreamWriter = new StreamWriter(soFileStream, encoding);

							//文字列を書き込む
							soStreamWriter.Write(fileContent);
						
							//クリア
							soStreamWriter.Close();

						
							soFileStream.Close();
							break;
						}
						catch(System.Exception ex)
						{
							//クリア
							if(soStreamWriter != null)
							{
								try
								{
									soStreamWriter.Close();
								}
								catch
								{
						
								}
							}
							soStreamWriter = null;

							if(soFileStream != null)
							{
								try
								{
									soFileStream.Close();
								}
								catch
								{
						
								}
							}

							// Same retry rule as OStringFileUTF8: only a sharing violation is retried,
							// after the 100 ms sleep.
							soFileStream = null;




							//Wait
							System.Threading.Thread.Sleep(mintFileSleepInterval);

							//処理しない例外の場合、処理中断
							if(ex.Message.IndexOf("このファイルは別のプロセスが使用中です") == -1 && (System.Runtime.InteropServices.Marshal.GetHRForException(ex) & 0xFFFF) != 32)
							{
								//例外再Throw
								throw ex;
							}
						}
					}

					/*上記Loop において、ファイル書き込みで問題発生の場合
					 * */
					//ファイル書き込み設定回数を超えて、失敗する場合
					if(i >= mintFileWriteRetryNum)
					{
						// The content is only echoed to the console here. No exception reaches the
						// caller.
						CanNotWrite_LogOut(filePath, fileContent);
					}

					return;
				}
			}
			catch(System.Exception ex)
			{
				//クリア
				if(soStreamWriter != null)
				{
					try
					{
						soStreamWriter.Close();
					}
					catch
					{
						
					}
				}
				soStreamWriter = null;

				if(soFileStream != null)
				{
					try
					{
						soFileStream.Close();
					}
					catch
					{
						
					}
				}

				soFileStream = null;

				//例外再Throw
				throw ex;
			}			
		}
		
		/// <summary>
		/// デフォルトの文字コードで文字列をファイルに出力する
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="fileContent">ファイル内容</param>
		/// <param name="fileMode">ファイル開く方式</param>
		 public void OStringFileDefault(string filePath, string fileContent, System.IO.FileMode fileMode)
		{
			// Every Logger write goes through here, so log files are written in the system ANSI
			// code page.
			OStringFile(filePath, fileContent, fileMode, System.Text.Encoding.Default);
		}
		
		private void LogOut(string content)
		{
			//コンソールアウトプット
			Console.WriteLine(content);
		}

		/// <summary>
		/// Fallback when retries run out. It prints the path and the full content between separator
		/// lines on standard output.
		/// </summary>
		private void CanNotWrite_LogOut(string filePath, string fileContent)
		{
			string lstrCannotWriteMsg = "[" + filePath + "]は書けません。";
			string lstrFileContent = fileContent;

			string lstrSeparator = "===============================================================================";

			LogOut(lstrSeparator);
			LogOut(lstrCannotWriteMsg);
			LogOut(lstrFileContent);
			LogOut(lstrSeparator);

		}

	}
}
