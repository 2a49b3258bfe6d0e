namespace com.drarono.web.controls.dialog
{
    /// <summary>
    /// DialogBox起動時の情報を渡すデリゲート
    /// </summary>
    public delegate void DialogResultEventHandler( object sender, DialogResultEventArgs e );
}
