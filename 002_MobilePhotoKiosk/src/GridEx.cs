using Xamarin.Forms;

public static class GridEx
{
    /// <summary>
    /// Adds the specified view with Top-Left position and size
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <param name="view">The view.</param>
    /// <param name="left">The left.</param>
    /// <param name="top">The top.</param>
    /// <param name="rowSpan">The row span.</param>
    /// <param name="colSpan">The col span.</param>
    public static void AddWithSpan(this Xamarin.Forms.Grid.IGridList<View> grid, View view,
        int left, int top, int rowSpan = 1, int colSpan = 1) => grid.Add(view, left, left + colSpan, top, top + rowSpan);
}
