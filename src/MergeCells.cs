/*
 * Paints a grid cell so it looks merged with its neighbours: it clears the cell to the window
 * colour and draws only some border lines, based on a flag on frmMaster and the cell's RightColumn
 * and RColumn settings. The base Paint is never called, so the cell's value is not drawn.
 */
using System.Windows.Forms;
using System.Drawing;

namespace iScribe
{
internal class MergeCells : DataGridViewTextBoxCell
	{
		private int m_nLeftColumn = 0;
		private int m_nRightColumn = 0;
		public bool RColumn = false;
		public bool LColumn = false;

		public int LeftColumn
		{
			get
			{
				return m_nLeftColumn;
			}
			set
			{
				m_nLeftColumn = value;
			}
		}

		public int RightColumn
		{
			get
			{
				return m_nRightColumn;
			}
			set
			{
				m_nRightColumn = value;
			}
		}

		protected override void Paint(Graphics graphics,
									  Rectangle clipBounds,
									  Rectangle cellBounds,
									  int rowIndex,
									  DataGridViewElementStates cellState,
									  object value,
									  object formattedValue,
									  string errorText,
									  DataGridViewCellStyle cellStyle,
									  DataGridViewAdvancedBorderStyle advancedBorderStyle,
									  DataGridViewPaintParts paintParts)
        {
            try
            {
                // Only PaintFlag 1 draws anything. For 2 or any other value the cell is left
                // unpainted, and any exception during painting is swallowed.
                if (frmMaster.PaintFlag == 1)
                {
                    graphics.FillRectangle(SystemBrushes.Window, cellBounds); // paint the cell back collor to window
                    // Drawing the left edge in the window colour hides the divider beside the
                    // previous column when this cell is one column before RightColumn.
                    if (ColumnIndex == m_nRightColumn - 1)
                        graphics.DrawLine(SystemPens.Window, cellBounds.Left - 1, cellBounds.Bottom, cellBounds.Left - 1, cellBounds.Top); // Left Line
                    if (RColumn)
                        graphics.DrawLine(SystemPens.ControlDark, cellBounds.Right - 1, cellBounds.Bottom, cellBounds.Right - 1, cellBounds.Top); // Right Line
                    graphics.DrawLine(SystemPens.ControlDark, cellBounds.Left - 1, cellBounds.Bottom - 1, cellBounds.Right, cellBounds.Bottom - 1); //Bottom Line
                }
                else if (frmMaster.PaintFlag == 2)
                {
                }
            }
            catch (System.Exception)
            {
            }
        }
   }
}
