using System;
namespace com.drarono.web.controls.textbox
{
    /// <summary>
    /// Enum  AlignmentEnum
    /// </summary>
    public enum AlignmentEnum
    {
        /// <summary>
        /// Horizontal text alignment for the textbox control.
        /// </summary>
        Left,
        Center,
        Right
    }
}
