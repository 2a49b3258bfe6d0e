/*
 * Produces kana or romaji readings of Japanese text by asking a window's IME for reverse
 * conversion through Imm32 calls. Kanji2Hiragana widens the text, splits it into 32-character
 * pieces and passes each to Convert, which reads the IME candidate list and decodes its first
 * candidate. Kanji2Katakana and Kanji2Roma rewrite that result with CharDef.HiraganaList. On
 * Windows Vista all three public methods skip the IME and instead return numbered placeholder
 * names per line from GetVistaFieldName. Each public method sets the static prefix mstrKashiramoji
 * first, and GetVistaFieldName builds those names from it.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using com.drarono.util.character;

namespace com.drarono.util {
	/// <summary>
	///  文字列の変換を行うメソッドを記述するクラスです。
	/// </summary>
	public class StringConverter {

		/// <summary>
		///  漢字をDLLで提供されているひらがな変換機能を使用し、ローマ字文字列に変換します。
		/// </summary>
		/// <param name="content">変換対象となる文字列。</param>
		/// <param name="handle">変換対象となる文字列が表示されているwindowsハンドル。</param>
		/// <returns>変換後のローマ字文字列</returns>
		public static string Kanji2Roma( string content , System.IntPtr handle ){
			// Set before the Vista check because GetVistaFieldName builds its names from this
			// prefix; on other systems the call to Kanji2Hiragana below overwrites it.
			mstrKashiramoji = "Field";
			
			if (OSUtil.GetOSVersion() ==  OSVersion.WindowsVista ){
				return GetVistaFieldName( content );
			}
			
			
			string ret = Kanji2Hiragana( content , handle );
			// Each table row is applied in order over the whole string: entries in column 0 and in
			// column 1 are both replaced by the column 2 entry.
			for( int i=0 ; i<CharDef.HiraganaList.GetLength( 0 ) ; i++ ){
				ret = ret.Replace( CharDef.HiraganaList[ i , 0 ] , CharDef.HiraganaList[ i , 2 ] );
				ret = ret.Replace( CharDef.HiraganaList[ i , 1 ] , CharDef.HiraganaList[ i , 2 ] );
			}
			return ret;
		}
		/// <summary>
		///  漢字をDLLで提供されているひらがな変換機能を使用し、カタカナ文字列に変換します。
		/// </summary>
		/// <param name="content">変換対象となる文字列。</param>
		/// <param name="handle">変換対象となる文字列が表示されているwindowsハンドル。</param>
		/// <returns>変換後のカタカナ文字列</returns>
		public static string Kanji2Katakana( string content , System.IntPtr handle ){
			mstrKashiramoji = "カタカナ";
			
			if (OSUtil.GetOSVersion() ==  OSVersion.WindowsVista ){
				return GetVistaFieldName( content );
			}
			string ret = Kanji2Hiragana( content , handle );
			// Only column 0 entries are swapped for column 1 entries; column 2 is not used here.
			for( int i=0 ; i<CharDef.HiraganaList.GetLength( 0 ) ; i++ ){
				ret = ret.Replace( CharDef.HiraganaList[ i , 0 ] , CharDef.HiraganaList[ i , 1 ] );
			}
			return ret;
		}

		/// <summary>
		///  漢字をDLLで提供されているひらがな変換機能を使用し、ひらがな文字列に変換します。
		/// </summary>
		/// <param name="content">変換対象となる文字列。</param>
		/// <param name="handle">変換対象となる文字列が表示されているwindowsハンドル。</param>
		/// <returns>変換後のひらがな文字列</returns>
		public static string Kanji2Hiragana( string content , System.IntPtr handle ){
			mstrKashiramoji = "ひらがな";
			
			if (OSUtil.GetOSVersion() ==  OSVersion.WindowsVista ){
				return GetVistaFieldName( content );
			}
			
			
			
			// Text goes to the IME at most 32 characters per call; for example, 70 characters are
			// sent as pieces of 32, 32 and 6.
			int nSize = 32;
			int nPos = 0;
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			// Wide turns half-width characters into full-width ones before they are sent to the
			// IME.
			content = Microsoft.VisualBasic.Strings.StrConv( content , Microsoft.VisualBasic.VbStrConv.Wide , 0 );
			// Empty input skips the loop and yields an empty string.
			for( nPos=0 ; nPos < content.Length ; nPos += nSize )
			{
				// The last piece can be shorter than 32, so Substring(nPos) takes the rest instead
				// of a fixed length that would run past the end.
				if( content.Substring( nPos ).Length < nSize )
				{
					ret.Append( Convert( content.Substring( nPos ) , handle ) );
				}
				else
				{
					ret.Append( Convert( content.Substring( nPos , nSize ) , handle ) );
				}
			}
			if( nPos != content.Length && nPos != 0 
				&& nPos < content.Length ){
				ret.Append( Convert( content.Substring( nPos ) , handle ) );
			}
			return ret.ToString();
		}

		/// <summary>
		/// Replaces every non-empty line with the prefix plus a two-digit counter, keeps empty
		/// lines empty and joins lines with CRLF; "abc\r\n\r\ndef\r\n" with prefix "Field" gives
		/// "Field01\r\n\r\nField02\r\n".
		/// </summary>
		private static string GetVistaFieldName( string content ){
			StringBuilder ret = new StringBuilder();
            StringReader reader = new StringReader( content );
            string line = reader.ReadLine();
            long lIndex = 0;
            // first keeps a CRLF from being written before the first line.
            bool first = true;
            while( line != null ){

            	// Empty lines do not advance the counter.
            	if ( StringUtil.IsNullOrZeroLengthString( line )){
            		if (first ){
            			ret.Append( line );
            			first = false;
            		} else {
            			ret.Append( "\r\n" + line );
            		}
            	} else {
 	            	lIndex ++;
	            	if( first ){
	            		ret.Append( string.Format( mstrKashiramoji +"{0}" , lIndex.ToString("00") )  );
	            		first = false;
	            	} else {
	            		ret.Append( "\r\n" + string.Format( mstrKashiramoji +"{0}" , lIndex.ToString("00") ) );            
	            	}
            	}

            	line = reader.ReadLine();
            }
            
            // ReadLine drops a final line break, so it is added back here; a text ending in a bare
            // LF does not get one.
            if( content.EndsWith( "\r\n" )){
            	ret.Append( "\r\n" );
            }
            return ret.ToString();
  			
		}
		/// <summary>
		///  handleで与えられたWindowの持っているIMEにcontentで与えられた文字列を渡し、変換を要求する。
		/// </summary>
		/// <param name="content">変換対象となる文字列。</param>
		/// <param name="handle">変換対象となる文字列が表示されているwindowsハンドル。</param>
		/// <returns>変換後の文字列。</returns>
		private static string Convert( string content , System.IntPtr handle ){
			IntPtr hIme, hKl;
			CANDIDATELIST c;
			int dwSize;
			IntPtr b;
			try{
			// The context belongs to the given window; layout 0 means the calling thread's
			// keyboard layout.
			hIme = ImmGetContext( handle );
			
			hKl = GetKeyboardLayout( 0 );
			
			c = new CANDIDATELIST();
			// With no buffer and length 0, this first call only returns the byte size the list
			// needs.
			dwSize = ImmGetConversionList(hKl,hIme, content , System.IntPtr.Zero , 0 , StringConverter.GCL_REVERSECONVERSION );
	        
	        // This throw is caught below and rethrown wrapped, with the input appended.
	        if(dwSize <= 0) {	        	
	            throw new Exception( "該当する内容の再変換がサポートしていない。" );
	        }
	        b = Marshal.AllocHGlobal(dwSize);
	        ImmGetConversionList(hKl,hIme, content , b , dwSize , StringConverter.GCL_REVERSECONVERSION );
	        // Only the fixed header is read into c; its dwOffset is the byte offset of the first
	        // candidate string.
	        Marshal.PtrToStructure(b,c);
	        byte[] d = new byte[dwSize];
	
	        // バイト配列にコピー。
	        Marshal.Copy(b,d,0,dwSize);
	        Marshal.FreeHGlobal(b);
	
	        // 変換候補主成分取得。
	        int nPos = c.dwOffset;
	        // Decoded with the ANSI code page, matching the LPStr marshalling of the input; the
	        // first NUL ends the first candidate.
	        string strRetrun = System.Text.Encoding.Default.GetString(d,nPos ,d.Length - nPos);


			ImmReleaseContext( handle , hIme );
			if( strRetrun.IndexOf('\0') > -1 )
				return strRetrun.Substring( 0 , strRetrun.IndexOf('\0') );
			return strRetrun;
			}catch( Exception ex ){
				string strAdd = "";
				if(!StringUtil.IsNullOrZeroLengthString( content )){
					strAdd = "\r\n" +"["+content +"]";
				}
				throw new Exception( "文字列変換失敗しました。(Vista以上のOSではまだサポートしていません。)" + strAdd , ex );
			}
		}


		[DllImport("Imm32.dll")]
		internal static extern IntPtr ImmGetContext( IntPtr hWnd);
		[DllImport("User32.dll")]
		internal static extern IntPtr GetKeyboardLayout( int idThread);
		[DllImport("Imm32.dll")]
		internal static extern int ImmGetConversionList( IntPtr hKL ,IntPtr hIMC,
			[MarshalAs(UnmanagedType.LPStr)]string lpSrc,IntPtr lpDst,int dwBufLen,int uFlag);
		[DllImport("Imm32.dll")]
		internal static extern bool ImmReleaseContext( IntPtr hWnd, IntPtr hIMC );

		// 変換候補の構造体。
		[StructLayout(LayoutKind.Sequential)]
		internal class CANDIDATELIST {
			/// <summary>
			/// The fields mirror, in order, the fixed header of the Win32 CANDIDATELIST; dwOffset
			/// receives the first entry of its offset array.
			/// </summary>
			internal int dwSize = 0;
			internal int dwStyle = 0;  
			internal int dwCount = 0;  
			internal int dwSelection = 0;
			internal int dwPageStart = 0;
			internal int dwPageSize = 0;
			internal int dwOffset = 0;
		}

		/// <summary>
		/// Shared prefix set by each public method before GetVistaFieldName reads it.
		/// </summary>
		private static string mstrKashiramoji = "";
		/// <summary>
		/// Asks the IME for the reading of already converted text rather than for forward
		/// conversion.
		/// </summary>
		private const int GCL_REVERSECONVERSION = 0x0002;
	}
}
