/*
 * Places a grid child by start cell and span counts instead of end indices.
 */
using Xamarin.Forms;

public static class GridEx
{
  public static void AddWithSpan(this Grid.IGridList<View> grid, View view, int left, int top, int rowSpan, int colSpan)
  {
    grid.Add(view, left, left + colSpan, top, top + rowSpan);
  }
}
