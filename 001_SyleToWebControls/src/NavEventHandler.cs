namespace SyleTo.WebControls
{
    /// <summary>
    /// Handler of GalsaBex.OnItemClick.
    /// </summary>
    public delegate void NavEventHandler(object sender, NavEventArgs e);
}
