using System;
using System.Web;

namespace com.drarono.web.controls.number {
		/// <summary>
    /// Enum  FillZeroEnum  用  WebText  補0アルゴリズム
		/// </summary>
    public enum FillZeroEnum {
		/// <summary>
        /// Not fill，不補0  Not fill
		/// </summary>
		FillNone,
		/// <summary>
        /// FillFront，補前Zero   Fill value 0 at the behind rightly
		/// </summary>
		FillFront,
		/// <summary>
        /// FillBack，補sequent Zero  Fill value 0 at the before rightly
		/// </summary>
		FillBack
	}
}
