using System;
using System.Globalization;

namespace com.drarono.util {
  /// <summary>
  /// Date Time utility functions 
  /// </summary>
  public class DateTimeUtil {
    /// <summary>
    /// DateTime Convert
    /// </summary>
    /// <param name="dateTime">dateTime</param>
    /// <param name="format">format such as yyyymmdd</param>
    /// <returns>convert result</returns>
    public static string convertDateTime(DateTime dateTime, string format) {
      // The format is placed inside a composite format item, so a format that contains a brace
      // changes the pattern or makes string.Format throw.
      return string.Format("{0:" + format + "}", dateTime);
    }
    /// <summary>
    /// get SystemTime
    /// </summary>
    /// <returns>call system time</returns>
    public static ulong getSystemTime() {
      // Ticks are 100 ns, so dividing by 10 and by 1000 gives milliseconds, counted from
      // 0001-01-01 in local time; 12,340,000 ticks gives 1234.
      return (ulong)(DateTime.Now.Ticks / 10 / 1000);
    }
    /// <summary>
    /// change Date time to Wareki format(mm/dd/yyyy g)
    /// </summary>
    /// <param name="dateTime">date time object</param>
    /// <returns>datetime concert Wareki</returns>
    public static string convertToWareki(DateTime dateTime) {
      // A new culture is built on every call so the shared ja-JP culture is never switched to the
      // Japanese calendar.
      System.Globalization.Calendar _JapaneseCalendar = new JapaneseCalendar();
      CultureInfo _cultureInfo = new CultureInfo("ja-JP");
      _cultureInfo.DateTimeFormat.Calendar = _JapaneseCalendar;
      // "g" is the era and "yy" the year within that era, so the year restarts at each era change.
      return dateTime.ToString("gyy/MM/dd", _cultureInfo);
    }
    /// <summary>
    /// change date time to Wareki format (suppost output format)
    /// </summary>
    /// <param name="dateTime">data time object</param>
    /// <param name="format">output format</param>
    /// <returns>datettime convert Wareki </returns>
    public static string convertToWareki(DateTime dateTime, string format) {
      System.Globalization.Calendar _JapaneseCalendar = new JapaneseCalendar();
      CultureInfo _cultureInfo = new CultureInfo("ja-JP");
      _cultureInfo.DateTimeFormat.Calendar = _JapaneseCalendar;
      // Dates before the first era JapaneseCalendar supports fall outside its range, and ToString
      // throws for them.
      return dateTime.ToString(format, _cultureInfo);
    }
  }
}
