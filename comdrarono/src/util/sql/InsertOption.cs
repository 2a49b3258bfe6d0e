/*
 * Holds insert settings as public fields: three flags, true unless the three-argument constructor
 * sets them, and DeleteWhere, which stays empty unless assigned after construction.
 */
namespace com.drarono.util.sql {

  /// <summary>
  /// INSERT OPTION
  /// </summary>
  public class InsertOption {
    public InsertOption() {}

    public InsertOption(bool truncateFlg,bool nullContentOutputFlg,bool allFieldNamesOutputFlg) {
        this.AllFieldNamesOutputFlg = allFieldNamesOutputFlg;
        this.TruncateFlg=truncateFlg;
        this.NullContentOutputFlg = nullContentOutputFlg;
    }

    public bool AllFieldNamesOutputFlg = true;

    public bool TruncateFlg = true;

    public bool NullContentOutputFlg = true;
    /// <summary>
    /// DELTE WHERE Condition 
    /// </summary>
    public string DeleteWhere = "";
  }
}
