/*
 * Rearranges child elements of a Grid by rewriting their Row and Column attached values.
 * SwapPosition exchanges two elements' cells and can also exchange their row definitions.
 * MovePosition treats the cells as one sequence read row by row, left to right. It slides every
 * element between the two positions by one cell, wrapping across row ends, then places the source
 * in the target's cell. IsSourceAfterTarget picks the slide direction, and IsIncludeTargetRange
 * decides which elements lie in the slid range.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Common.WPF
{

    public static class GridReorder
    {
        public static void SwapPosition(Grid grid, UIElement source, UIElement target, GridReorderOption option = GridReorderOption.None)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (source == target)
            {
                return;
            }

            // All four positions are read before any are written, so each element receives the
            // other's original cell.
            var srcRow = Grid.GetRow(source);
            var srcColumn = Grid.GetColumn(source);
            var dstRow = Grid.GetRow(target);
            var dstColumn = Grid.GetColumn(target);

            Grid.SetRow(source, dstRow);
            Grid.SetColumn(source, dstColumn);
            Grid.SetRow(target, srcRow);
            Grid.SetColumn(target, srcColumn);

            // Row sizes are swapped by replacing both definitions with new ones that copy only
            // Height, MinHeight and MaxHeight. Both row indices must exist in RowDefinitions, so a
            // grid with no row definitions throws here. When both elements share a row, that index
            // is written twice with the same values.
            if (option == GridReorderOption.SwapRows)
            {
                var srcDefinition = grid.RowDefinitions[srcRow];
                var dstDefinition = grid.RowDefinitions[dstRow];

                grid.RowDefinitions[dstRow] = new RowDefinition
                {
                    Height = srcDefinition.Height,
                    MinHeight = srcDefinition.MinHeight,
                    MaxHeight = srcDefinition.MaxHeight
                };
                grid.RowDefinitions[srcRow] = new RowDefinition
                {
                    Height = dstDefinition.Height,
                    MinHeight = dstDefinition.MinHeight,
                    MaxHeight = dstDefinition.MaxHeight
                };
            }
        }

        public static void MovePosition(Grid grid, UIElement source, UIElement target)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (source == target)
            {
                return;
            }

            var srcRow = Grid.GetRow(source);
            var srcColumn = Grid.GetColumn(source);
            var dstRow = Grid.GetRow(target);
            var dstColumn = Grid.GetColumn(target);

            // Example with three columns, source at (1,1) and target at (0,1): (0,1) moves to
            // (0,2), and (0,2) wraps to (1,0). Then (1,0) moves to (1,1), and the source, shifted
            // along with them, is set to (0,1).
            if (IsSourceAfterTarget(srcRow, srcColumn, dstRow, dstColumn))
            {
                ShiftForward(grid, dstRow, dstColumn, srcRow, srcColumn);
                
                Grid.SetRow(source, dstRow);
                Grid.SetColumn(source, dstColumn);
            }
            else
            {
                // Source comes first, or both share a cell, so the range from source to target
                // slides back one cell. With three columns, source (0,1) and target (1,0): (0,2)
                // goes to (0,1), (1,0) wraps to (0,2), and the source ends at (1,0).
                ShiftBackward(grid, srcRow, srcColumn, dstRow, dstColumn);
                
                Grid.SetRow(source, dstRow);
                Grid.SetColumn(source, dstColumn);
            }
        }

        /// <summary>
        /// Each child is visited once, so nothing moves twice. Only a child's own Row and Column
        /// are tested, and spans are not considered.
        /// </summary>
        private static void ShiftForward(Grid grid, int fromRow, int fromColumn, int toRow, int toColumn)
        {
            var maxColumnCount = grid.ColumnDefinitions.Count;
            foreach (UIElement element in grid.Children)
            {
                var elRow = Grid.GetRow(element);
                var elColumn = Grid.GetColumn(element);
                if (IsIncludeTargetRange(elRow, elColumn, fromRow, fromColumn, toRow, toColumn))
                {
                    // Wraps from the last column to column 0 of the next row. A grid with no
                    // column definitions has one column, so its elements move down a row.
                    if (elColumn == Math.Max(maxColumnCount, 1) - 1)
                    {
                        Grid.SetRow(element, elRow + 1);
                        Grid.SetColumn(element, 0);
                    }
                    else
                    {
                        Grid.SetColumn(element, elColumn + 1);
                    }
                }
            }
        }

        private static void ShiftBackward(Grid grid, int fromRow, int fromColumn, int toRow, int toColumn)
        {
            var maxColumnCount = grid.ColumnDefinitions.Count;
            foreach (UIElement element in grid.Children)
            {
                var elRow = Grid.GetRow(element);
                var elColumn = Grid.GetColumn(element);
                if (IsIncludeTargetRange(elRow, elColumn, fromRow, fromColumn, toRow, toColumn))
                {
                    if (elColumn == 0)
                    {
                        // An element at row 0, column 0 has no earlier cell and stays where it is.
                        if (elRow > 0)
                        {
                            Grid.SetRow(element, elRow - 1);
                            Grid.SetColumn(element, Math.Max(maxColumnCount, 1) - 1);
                        }
                    }
                    else
                    {
                        Grid.SetColumn(element, elColumn - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Inclusive range test in row-by-row order. On the first row only columns at or after the
        /// start count, on the last row only columns at or before the end, and rows in between
        /// count whole. A start row after the end row matches nothing.
        /// </summary>
        private static bool IsIncludeTargetRange(int elRow, int elColumn, int srcRow, int srcColumn, int dstRow, int dstColumn)
        {
            if (elRow >= srcRow && elRow <= dstRow)
            {
                if (elRow == srcRow && elRow == dstRow)
                {
                    return (elColumn >= srcColumn && elColumn <= dstColumn);
                }
                if (elRow == srcRow)
                {
                    return elColumn >= srcColumn;
                }
                if (elRow == dstRow)
                {
                    return elColumn <= dstColumn;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares row first, then column; equal cells return false.
        /// </summary>
        private static bool IsSourceAfterTarget(int srcRow, int srcColumn, int dstRow, int dstColumn)
        {
            if (srcRow > dstRow)
            {
                return true;
            }
            if (srcRow < dstRow)
            {
                return false;
            }
            return srcColumn > dstColumn;
        }
    }
}
