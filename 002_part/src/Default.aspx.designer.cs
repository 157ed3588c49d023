public partial class _Default {
    
    /// <summary>
    /// Head1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    /// <summary>
    /// Image1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Image Image1;

    /// <summary>
    /// progLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label progLabel;
    
    /// <summary>
    /// TextBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    
    /// <summary>
    /// StartBtn0 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button StartBtn0;
    
    /// <summary>
    /// StartBtn control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button StartBtn;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
